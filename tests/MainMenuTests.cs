/*
 * Exercises the main menu: settings and their persistence, level locks and loading, the garage
 * walk, the vehicle carousel, buying and selecting cars, the rewarded-ad bonus, links, exit, and
 * the errors for bad commands. Each test starts the Player, drives it with Run and reads back
 * objects, widgets, PlayerPrefs and printed output. PlayerPrefs writes its file on every Set, so
 * Engine.Reset followed by Player.Start restores what was saved.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : PlayerTest
{
	[Fact]
	public void SettingsAreSavedAndRestored()
	{
		// With nothing saved, the defaults are Arrows, Automatic, Good at quality level 3, and
		// music at 0.5.
		Player.Start();
		Assert.Equal("Arrows", PlayerPrefs.GetString("Controls"));
		Assert.True(Get<Toggle>("Arrows").isOn);
		Assert.True(Get<Toggle>("Automatic").isOn);
		Assert.True(Get<Toggle>("Good").isOn);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.Equal(0.5f, Get<Slider>("SettingsPanel/Music").value);

		// Fantastic maps to quality level 5. The slider's 0.3 is stored as the float Volume, so
		// GetFloat reads it back, while GetInt would give 0.
		Run("click MainMenuScript Settings", "click MainMenuScript TiltA true", "click MainMenuScript ManualGear true",
			"click MainMenuScript Fantastic true", "click SettingsPanel/Music value 0.3", "click MainMenuScript CloseSettingPanel");
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		Assert.Equal("Tilt", PlayerPrefs.GetString("Controls"));
		Assert.Equal("Manual", PlayerPrefs.GetString("Gearbox"));
		Assert.Equal("Fantastic", PlayerPrefs.GetString("Quality"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume"));
		Assert.True(Active("MainMenuPanel"));
		Assert.False(Active("SettingsPanel"));

		// After the restart the toggles, quality level, slider and menu music volume all come back
		// from PlayerPrefs.
		Engine.Reset();
		Player.Start();
		Assert.True(Get<Toggle>("Tilt").isOn);
		Assert.True(Get<Toggle>("Manual").isOn);
		Assert.True(Get<Toggle>("Fantastic").isOn);
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		Assert.Equal(0.3f, Get<Slider>("SettingsPanel/Music").value);
		Assert.Equal(0.3f, Get<AudioSource>("MenuMusic").volume);
	}

	[Fact]
	public void LevelSelectUnlocksAndStartsLoading()
	{
		PlayerPrefs.SetInt("jeepLevelCompleted", 3);
		Player.Start();
		// With 3 levels completed, level 3's button is enabled and unlocked, and level 4's is
		// disabled and locked.
		Run("click MainMenuScript Play");
		Assert.False(Active("MainMenuPanel"));
		Assert.True(Get<Button>("Level3").enabled);
		Assert.False(Active("Level3/Lock"));
		Assert.False(Get<Button>("Level4").enabled);
		Assert.True(Active("Level4/Lock"));

		Run("click MainMenuScript Back");
		Assert.False(Active("LevelSelect"));
		Assert.True(Active("MainMenuPanel"));

		// StartLevelNo saves the level and opens the loading panel. PlayLevel also saves SceneVal
		// as LevelScene, and one second in, the bar reads about 0.5.
		Run("click MainMenuScript Play", "click MainMenuScript StartLevelNo 3");
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.False(Active("LevelSelect"));
		Assert.True(Active("LoadingPanel"));

		Run("click MenuManager PlayLevel 2", "wait 1");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal("LevelScene", PlayerPrefs.GetString("SceneVal"));
		Assert.InRange(Get<Slider>("LoadingBar").value, 0.4f, 0.6f);
	}

	[Fact]
	public void GarageWalkTurnsTheCameraAndLeavesWithG()
	{
		Player.Start();
		Run("click MenuManager Play");
		Assert.True(Active("Person") && Active("PersonCamera") && Active("TouchCanvas") && Active("Garage"));
		Assert.False(Active("MainMenuPanel") || Active("RCCCamera"));

		// Angles read back within 0 to 360, so a pitch of -60 shows as 300.
		Run("mouse 2 100");
		Vector3 angles = Obj("PersonCamera").transform.localEulerAngles;
		Assert.Equal(300f, angles.x, 3);
		Assert.Equal(30f, angles.y, 3);

		// G leaves the walk: the person, touch canvas and garage go, and the menu panel and car
		// camera return.
		Run("key G");
		Assert.False(Active("Person") || Active("TouchCanvas") || Active("Garage"));
		Assert.True(Active("MainMenuPanel") && Active("RCCCamera"));
	}

	[Fact]
	public void VehiclesPanelStepsBetweenCars()
	{
		Player.Start();
		Run("click MenuManager Play", "click MenuManager ActivateMenu Vehicles");
		Assert.True(Active("Vehicles/1") && Active("VehiclesParent/Car1"));
		Assert.False(Active("Vehicles/2") || Active("VehiclesParent/Car2"));

		// thisWeapon names the entry shown now, and NextWeapon or PrevWeapon names the one to
		// show. Each step swaps both the panel entry and its car under VehiclesParent.
		Run("click MenuManager thisWeapon Vehicles/1", "click MenuManager NextWeapon Vehicles/2");
		Assert.True(Active("Vehicles/2") && Active("VehiclesParent/Car2"));
		Assert.False(Active("Vehicles/1") || Active("VehiclesParent/Car1"));

		Run("click MenuManager thisWeapon Vehicles/2", "click MenuManager PrevWeapon Vehicles/1");
		Assert.True(Active("Vehicles/1") && Active("VehiclesParent/Car1"));
		Assert.False(Active("VehiclesParent/Car2"));

		// Closing the panel returns the person to (0, 1, -5) from wherever it stands.
		Obj("Person").transform.position = new Vector3(4, 1, 9);
		Run("click MenuManager CloseVehiclePanel");
		Assert.False(Active("Vehicles"));
		Assert.Equal("(0, 1, -5)", Obj("Person").transform.position.ToString());
		Assert.True(Active("PersonCamera") && Active("TouchCanvas"));
	}

	[Fact]
	public void BuyingACarNeedsTheCoinsAndLasts()
	{
		PlayerPrefs.SetInt("Coins", 500);
		Player.Start();
		string[] showCar2 = { "click MenuManager ActivateMenu Vehicles", "click MenuManager thisWeapon Vehicles/1", "click MenuManager NextWeapon Vehicles/2" };
		Run(showCar2);
		// Car 2 costs 1000. With 500 coins the purchase fails and nothing changes. With 1500 it
		// succeeds and leaves 500.
		Run("click MenuManager BuyWeapon Vehicles/2/Buy");
		Assert.True(Active("InsufficientBalance"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		// Ownership is kept as the string Unlocked under the car's number, the key 2.
		Assert.Equal("", PlayerPrefs.GetString("2"));
		Run("wait 2");
		Assert.False(Active("InsufficientBalance"));

		PlayerPrefs.SetInt("Coins", 1500);
		Run("click MenuManager BuyWeapon Vehicles/2/Buy");
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("500", Get<Text>("Coins").text);
		Assert.Equal("Unlocked", PlayerPrefs.GetString("2"));
		Assert.True(Active("PurchaseSuccessful"));
		Assert.True(Get<Image>("Vehicles/2/Select").enabled);
		Assert.False(Active("Vehicles/2/Buy"));

		// After a restart the bought car has no Buy button at all, and its Select image stays
		// enabled.
		Player.Start();
		Run(showCar2);
		Assert.Null(Obj("Vehicles/2/Buy"));
		Assert.True(Get<Image>("Vehicles/2/Select").enabled);
	}

	[Fact]
	public void SelectingACarSavesItAndShowsGameMode()
	{
		// Car 2 is unlocked beforehand so that Select works. Choosing it saves Car as 2 and moves
		// on to the game mode panel.
		PlayerPrefs.SetString("2", "Unlocked");
		Player.Start();
		Run("click MenuManager ActivateMenu Vehicles", "click MenuManager thisWeapon Vehicles/1", "click MenuManager NextWeapon Vehicles/2",
			"click MenuManager SelectWeapon Vehicles/2/Select");
		Assert.Equal(2, PlayerPrefs.GetInt("Car"));
		Assert.True(Active("GameMode"));
		Assert.False(Active("VehiclesParent/Car2") || Active("Vehicles") || Active("Garage"));
	}

	[Fact]
	public void BonusPanelGivesCoinsOnlyForAFinishedAd()
	{
		PlayerPrefs.SetInt("Coins", 150);
		Player.Start();
		Run("click MenuManager BonusButton");
		Assert.False(Active("VehiclesParent"));
		Assert.True(Active("BonusPanel"));

		// With no ad ready the first click does nothing, and a Skipped ad pays nothing. Only a
		// Finished ad adds 200, taking 150 to 350, and RewardedCoins then shows for under two
		// seconds.
		Run("click MenuManager ShowRewardedAd");
		Advertisement.MakeReady(ShowResult.Skipped);
		Run("click MenuManager ShowRewardedAd");
		Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
		Assert.False(Active("RewardedCoins"));

		Advertisement.MakeReady(ShowResult.Finished);
		Run("click MenuManager ShowRewardedAd");
		Assert.Equal(350, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("350", Get<Text>("Coins").text);
		Assert.True(Active("RewardedCoins"));
		Run("wait 2");
		Assert.False(Active("RewardedCoins"));

		Run("click MenuManager CloseBonusPanel");
		// Closing the bonus panel sets PauseMenuOff on its animator and shows the cars again.
		Assert.True(Get<Animator>("BonusPanel").bools["PauseMenuOff"]);
		Assert.True(Active("VehiclesParent"));
	}

	[Fact]
	public void LinksPanelsAndExit()
	{
		Player.Start();
		// Application.OpenURL only prints its URL, so the links are checked in the captured
		// output.
		Run("click MenuManager RateUs", "click MenuManager MoreGames", "click MenuManager Settings", "click MenuManager CloseSettings");
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.racinggame", Output.ToString());
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Output.ToString());
		Assert.True(Get<Animator>("SettingsPanel").bools["PauseMenuOff"]);

		// Closing the settings panel shows one interstitial.
		Run("click MenuManager CloseSettingPanel");
		Assert.Equal(1, Count("Interstitial shown"));
		Assert.False(Active("SettingsPanel"));

		// The coroutine shows NotAvailable, hides it after a second and shows it again half a
		// second later.
		Run("click MenuManager StartCoroutine NotAvailAbleText");
		Assert.True(Active("NotAvailable"));
		Run("wait 1");
		Assert.False(Active("NotAvailable"));
		Run("wait 0.5");
		Assert.True(Active("NotAvailable"));

		// Escape calls Application.Quit, which sets Quitting.
		Run("key Escape");
		Assert.True(Application.Quitting);

		Engine.Reset();
		// Commands fed through standard input drive Player.Main. The Player ends after Quit, so
		// the later show prints no scene line.
		Console.SetIn(new StringReader("click MainMenuScript Quit\nshow\n"));
		Player.Main();
		Assert.DoesNotContain("scene MainMenu", Output.ToString());
	}

	[Fact]
	public void UnknownCommandsAndObjectsPrintAnError()
	{
		Player.Start();
		// Each bad command prints its own error line without stopping the ones after it, so the
		// final Play still opens level select.
		Run("fly", "click Nowhere Play", "click MainMenuScript Fly", "click MainMenuScript Play");
		Assert.Equal("error: unknown command fly\nerror: no object Nowhere\nerror: MainMenuScript has no method Fly\n", Errors.ToString().Replace("\r", ""));
		Assert.True(Active("LevelSelect"));
		Errors.GetStringBuilder().Clear();
	}
}
