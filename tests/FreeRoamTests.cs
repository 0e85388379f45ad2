/*
 * Drives free-roam play through the command runner and checks PlayerPrefs, the loaded scene and
 * the live objects afterwards. StartFreeRoam reaches a scene by choosing a mode in the menu,
 * opening the loading panel and letting two seconds pass. Settings a test needs at start-up are
 * written to PlayerPrefs before Player.Start reads them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FreeRoamTests : PlayerTest
{
	/// <summary>
	/// Choosing a mode alone loads nothing. The loading panel must be switched on as well, and two
	/// seconds let the load finish. Mode 0 gives Forest_Scene, mode 1 Desert_Scene and mode 2
	/// City_Scene.
	/// </summary>
	static void StartFreeRoam(int mode)
	{
		Player.Start();
		Run("click MenuManager FreeMode " + mode, "click LoadingPanel SetActive true", "wait 2");
	}

	[Fact]
	public void FreeModePicksTheSceneThatLoads()
	{
		Player.Start();
		// Mode 5 stores no scene name, so SceneVal is still unset.
		Run("click MenuManager FreeMode 5");
		Assert.Equal("", PlayerPrefs.GetString("SceneVal"));
		Run("click MenuManager FreeMode 0");
		Assert.Equal("Forest", PlayerPrefs.GetString("SceneVal"));
		Run("click MenuManager FreeMode 2");
		Assert.Equal("City", PlayerPrefs.GetString("SceneVal"));

		Run("click MenuManager FreeMode 1", "click LoadingPanel SetActive true", "wait 2");
		Assert.Equal("Desert_Scene", Engine.SceneName);
	}

	[Fact]
	public void UnknownSceneValueLoadsNothing()
	{
		// A SceneVal that names no scene leaves MainMenu loaded, yet the bar still ends at 1, the
		// Slider's default maxValue.
		PlayerPrefs.SetString("SceneVal", "Moon");
		Player.Start();
		Run("click LoadingPanel SetActive true", "wait 3");
		Assert.Equal("MainMenu", Engine.SceneName);
		Assert.Equal(1f, Get<Slider>("LoadingBar").value);
	}

	[Fact]
	public void ChosenCarAndSettingsAreApplied()
	{
		PlayerPrefs.SetInt("Car", 3);
		PlayerPrefs.SetString("Controls", "Steering");
		PlayerPrefs.SetFloat("Volume", 0.8f);
		Player.Start();
		// This interstitial is asked for before the output is cleared below, so the final count of
		// one belongs to the second call alone.
		GoogleMobileAdsScript.Instance.ShowInterstitial();
		StartFreeRoam(2);
		Assert.Equal("City_Scene", Engine.SceneName);
		Assert.True(Active("Car3"));
		Assert.False(Active("Car1"));
		// Vector3.ToString prints at most two decimals in the invariant culture, so whole
		// coordinates show with no point.
		Assert.Equal("(100, 0, 0)", Obj("Car3").transform.position.ToString());
		Assert.Same(Obj("Car3").transform, Get<RCC_Camera>("MainCamera").playerCar);
		// Saved Steering controls give the Mobile controller with wheel steering on and tilt off.
		// LevelTests shows Tilt giving the opposite pair.
		Assert.Equal(RCC_Settings.ControllerType.Mobile, RCC_Settings.instance.controllerType);
		Assert.Equal(RCC_Settings.BehaviorType.Drift, RCC_Settings.instance.behaviorType);
		Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
		Assert.False(RCC_Settings.instance.useAccelerometerForSteering);
		Assert.Equal(0.8f, AudioListener.volume);
		Assert.Equal(0.8f, Get<AudioSource>("Music").volume);
		Assert.Equal("SoundOn", Get<Image>("MusicButton").sprite.name);
		Output.GetStringBuilder().Clear();
		GoogleMobileAdsScript.Instance.ShowInterstitial();
		Assert.Equal(1, Count("Interstitial shown"));
	}

	[Fact]
	public void FreeRoamButtons()
	{
		PlayerPrefs.SetFloat("Volume", 0.01f);
		StartFreeRoam(0);
		ManagerButtons();

		// Restarting from pause reloads the same scene with time back at scale 1, where a level
		// restart gives 0.9999.
		Run("click GameManager Pause", "click GameManager Restart");
		Assert.Equal("Forest_Scene", Engine.SceneName);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("Pause"));

		// The short wait is needed because SceneManager.LoadScene only takes effect at the end of
		// a frame.
		Run("click GameManager MainMenu", "wait 0.02");
		Assert.Equal("MainMenu", Engine.SceneName);
		Assert.True(Active("MainMenuPanel"));
		Assert.False(Active("LevelSelect"));
	}

	[Fact]
	public void EffectsTurnFadeAndLoop()
	{
		StartFreeRoam(1);
		float kunai = Obj("Kunai").transform.rotation.eulerAngles.y;
		float swarm = Obj("Swarm").transform.rotation.eulerAngles.y;
		GameObject effect = Obj("Effect(Clone)");
		Assert.InRange(Get<Light>("Light").intensity, 0.1f, 7f);
		Run("wait 0.5");
		// Over 0.5 s Kunai turns 45 degrees and Swarm 22.5. The modulo matches Quaternion.Euler's
		// wrap, so 340 + 45 = 385 reads back as 25.
		Assert.Equal((kunai + 45) % 360, Obj("Kunai").transform.rotation.eulerAngles.y, 2);
		Assert.Equal((swarm + 22.5f) % 360, Obj("Swarm").transform.rotation.eulerAngles.y, 2);
		Assert.Null(Obj("Light"));
		float intensity = Get<Light>("LightLong").intensity;
		Assert.InRange(intensity, 0.1f, 5f);
		Assert.Same(effect, Obj("Effect(Clone)"));
		// A second of pause leaves LightLong's intensity unchanged to two decimals.
		Run("click GameManager Pause", "wait 1");
		Assert.Equal(intensity, Get<Light>("LightLong").intensity, 2);
		Run("click GameManager Resume", "wait 1.5");
		Assert.Null(Obj("LightLong"));
		// The first effect object has been destroyed and so converts to false. A single
		// Effect(Clone) still exists, which means a fresh copy has taken its place.
		Assert.False(effect);
		Assert.Single(Engine.Walk(), g => g.name == "Effect(Clone)");
	}
}
