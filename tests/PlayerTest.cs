using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, like the engine, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a new engine with empty PlayerPrefs, and catches what the game prints; a
/// script error printed during a test fails it.
/// </summary>
public abstract class PlayerTest : IDisposable
{
	readonly TextWriter stdout = Console.Out;
	readonly TextWriter stderr = Console.Error;
	protected readonly StringWriter Output = new StringWriter();
	protected readonly StringWriter Errors = new StringWriter();

	static PlayerTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "drift-tests-playerprefs.txt"));
	}

	protected PlayerTest()
	{
		Console.SetOut(Output);
		Console.SetError(Errors);
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		MainMenuScript.LevelPanelOn = false;
		RCC_CarControllerV3.driftAngle = 0;
		RCC_CarControllerV3.carDamage = 0;
		RCC_Settings.instance = new RCC_Settings();
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Player.Execute(command);
	}

	/// <summary>
	/// Chooses the level in the menu and waits for the loading bar to load it.
	/// </summary>
	protected static void StartLevel(int level)
	{
		Player.Start();
		Run("click MainMenuScript StartLevelNo " + level, "wait 2");
		Assert.Equal("Levels_Scene", Engine.SceneName);
	}

	/// <summary>
	/// The buttons that both game managers have, from a stored near-silent volume: Music unmutes to
	/// 0.5 and mutes again, Pause and Resume, Rate Us and Camera.
	/// </summary>
	protected void ManagerButtons()
	{
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("SoundOff", Get<Image>("MusicButton").sprite.name);
		Run("click GameManager Music");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volume"));
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal(0.5f, Get<AudioSource>("Music").volume);
		Assert.Equal("SoundOn", Get<Image>("MusicButton").sprite.name);
		Run("click GameManager Music");
		Assert.Equal(0f, AudioListener.volume);

		Run("click GameManager Pause");
		Assert.Equal(0.00001f, Time.timeScale);
		Assert.True(Active("Pause"));
		Run("click GameManager Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("Pause"));

		Run("click GameManager RateUs", "click GameManager Camera");
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.car.racing.illegal.underground.street.racing3D.simulator", Output.ToString());
		Assert.Contains("Camera", Output.ToString());
	}

	protected static GameObject Obj(string path)
	{
		return Engine.Find(path, true);
	}

	protected static bool Active(string path)
	{
		return Obj(path).activeInHierarchy;
	}

	protected static T Get<T>(string path)
	{
		return Obj(path).GetComponent<T>();
	}

	protected int Count(string text)
	{
		return Output.ToString().Split(text).Length - 1;
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
		Console.SetError(stderr);
		Assert.Equal("", Errors.ToString());
	}
}
