/*
 * Checks level play. Each test starts a numbered level with StartLevel, then drives time, drift,
 * damage, triggers and hits through Run. It asserts on active objects, widgets, Time.timeScale,
 * PlayerPrefs and counted console lines. An ended game shows GameOver or LevelComplete with time
 * slowed to 0.00001 and one interstitial printed. Coins and jeepLevelCompleted carry across
 * StartLevel calls within a test, because PlayerPrefs keeps its values.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests : PlayerTest
{
	[Fact]
	public void ChosenLevelIsSetUpFromTheMenu()
	{
		PlayerPrefs.SetInt("Car", 2);
		PlayerPrefs.SetString("Controls", "Tilt");
		// Level 7 places Car2 at (700, 0, 0), turned 180 degrees about y. The saved Tilt controls
		// switch on accelerometer steering.
		StartLevel(7);
		Assert.True(Active("Level7"));
		Assert.False(Active("Level6") || Active("Level8") || Active("Car1"));
		Assert.Equal("(700, 0, 0)", Obj("Car2").transform.position.ToString());
		Assert.Equal(180f, Obj("Car2").transform.rotation.eulerAngles.y);
		Assert.Same(Obj("Car2").transform, Get<RCC_Camera>("MainCamera").playerCar);
		Assert.True(Active("Rain"));
		// The timer starts at 1:30, and its seconds may already be just below 30 when read.
		Assert.Equal(1f, Get<Timer>("Timer").minutes);
		Assert.InRange(Get<Timer>("Timer").seconds, 29f, 30f);
		Assert.Equal(RCC_Settings.ControllerType.Mobile, RCC_Settings.instance.controllerType);
		Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
		Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);

		// The level's instructions appear only after 7.5 s and hide half a second later. The
		// double trailing space is part of the expected text.
		Run("wait 7.5");
		Assert.Equal("Clear 7 checkpoints with drifts within time to complete the level.  ", Get<Text>("NotificationText").text);
		Assert.True(Active("Notification"));
		Run("wait 0.5");
		Assert.False(Active("Notification"));
	}

	[Fact]
	public void TimerCountsDownAndEndsTheGameOnce()
	{
		StartLevel(1);
		Run("wait 1");
		Assert.Equal("01:29", Get<Text>("Timer").text);
		// At 88 s the game still runs. The next two waits take it to 91 s, past the 90 s limit,
		// and the display stops at 00:00 rather than going negative.
		Run("wait 87");
		Assert.False(Active("GameOver"));
		Run("wait 2", "wait 1");
		Assert.Equal("00:00", Get<Text>("Timer").text);
		Assert.True(Active("GameOver"));
		// A count of one shows the game ended once, even with time passing beyond the limit.
		Assert.Equal(0.00001f, Time.timeScale);
		Assert.Equal(1, Count("Interstitial shown"));
	}

	[Fact]
	public void FullDriftBarCompletesTheLevel()
	{
		StartLevel(1);
		// Drifting at 20 for one second fills the bar to between 2 and 3. With drift at 0 the bar
		// holds its value instead of draining.
		Run("drift 20", "wait 1", "drift 0");
		float half = Get<Slider>("DriftBar").value;
		Assert.InRange(half, 2f, 3f);
		Run("wait 1");
		Assert.Equal(half, Get<Slider>("DriftBar").value);

		Run("drift 20", "wait 1");
		// A second second of drift reaches the maximum of 5, and the level completes one second
		// after that.
		Assert.Equal(5f, Get<Slider>("DriftBar").value);
		Assert.False(Active("LevelComplete"));
		Run("wait 1");
		Assert.True(Active("LevelComplete"));
		Assert.Equal(0.00001f, Time.timeScale);
		// Finishing level 1 unlocks level 2 and pays 500 coins.
		Assert.Equal(2, PlayerPrefs.GetInt("jeepLevelCompleted"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, Count("Interstitial shown"));
	}

	[Fact]
	public void NextLevelUnlocksOnlyFromTheHighestOnceButCoinsEachTime()
	{
		// Level 3 is the highest unlocked, so completing it twice raises the unlock to 4 only
		// once. Each completion still pays 500, giving 1000.
		PlayerPrefs.SetInt("jeepLevelCompleted", 3);
		StartLevel(3);
		Run("click GameManager LevelCompleteFunc", "click GameManager LevelCompleteFunc");
		Assert.Equal(4, PlayerPrefs.GetInt("jeepLevelCompleted"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));

		// Completing a lower level leaves the unlock at 4.
		StartLevel(1);
		Run("click GameManager LevelCompleteFunc");
		Assert.Equal(4, PlayerPrefs.GetInt("jeepLevelCompleted"));
	}

	[Fact]
	public void HeavyDamageEndsTheGameAndTheGaugeFollows()
	{
		StartLevel(4);
		// Damage of 42.6 must show as a fill of 0.43, not 0.426, to four places.
		Run("damage 42.6");
		Assert.Equal(0.43f, Get<Image>("Damage").fillAmount, 4);
		// Past the damage limit, game over follows between 1.9 and 2.1 s later.
		Run("damage 150", "wait 1.9");
		Assert.False(Active("GameOver"));
		Run("wait 0.2");
		Assert.True(Active("GameOver"));
	}

	[Fact]
	public void CheckpointsCountOnlyDriftsAndTheLastCompletes()
	{
		// Level 6 counts checkpoints instead of filling a drift bar, so the bar is hidden and the
		// count starts at 5.
		StartLevel(6);
		Assert.False(Active("DriftBar"));
		Assert.Equal("5", Get<Text>("Count").text);
		Run("wait 9");
		Assert.True(Active("Notification"));
		Run("wait 1");
		Assert.False(Active("Notification"));

		// Entering a checkpoint without drifting counts nothing, and the checkpoint stays up.
		Run("enter Checkpoint1 Car1", "wait 2");
		Assert.Equal("5", Get<Text>("Count").text);
		Assert.True(Active("Checkpoint1"));

		// While drifting at 15, each checkpoint counts once even when entered twice. Two seconds
		// later the next checkpoint shows, or the finish after the fifth.
		Run("drift 15");
		for (int i = 1; i <= 5; i++)
		{
			Run("enter Checkpoint" + i + " Car1", "enter Checkpoint" + i + " Car1");
			Assert.Equal((5 - i).ToString(), Get<Text>("Count").text);
			Run("wait 2");
			Assert.True(Active(i < 5 ? "Checkpoint" + (i + 1) : "Finish"));
			Assert.False(Active("Checkpoint" + i));
		}
		Assert.True(Active("LevelComplete"));
	}

	[Fact]
	public void DestinationCompletesOnlyWithAFullBar()
	{
		StartLevel(9);
		// Reaching the destination without a full bar ends the game instead of completing it.
		Run("enter Destination Car1", "enter Destination Car1", "wait 2");
		Assert.True(Active("GameOver"));
		Assert.False(Active("LevelComplete"));
		Run("click GameManager SpendCoins", "wait 0.1");
		Assert.False(Active("GameOver"));

		// Coins are reset so that the 500 below comes from this completion alone.
		PlayerPrefs.SetInt("Coins", 0);
		StartLevel(10);
		Run("drift 30", "wait 2.1");
		// Two of the truck's colliders enter in the same frame.
		Obj("Destination").SendMessage("OnTriggerEnter", Get<Collider>("Car1"));
		Obj("Destination").SendMessage("OnTriggerEnter", Get<Collider>("Car1"));
		// Both entries in one frame make a single arrival: one completion and 500 coins. The
		// interstitial count of two covers level 9's game over and this completion.
		Run("wait 2");
		Assert.True(Active("LevelComplete"));
		Assert.False(Active("GameOver"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(2, Count("Interstitial shown"));
	}

	[Fact]
	public void GameOverOffersARevivalForCoins()
	{
		PlayerPrefs.SetInt("Coins", 100);
		StartLevel(2);
		// With only 100 coins no revival offer appears.
		Run("click GameManager GameOverFunc");
		Assert.True(Active("GameOver"));
		Assert.False(Active("CoinOffer"));
		Assert.Equal(1, Count("Interstitial shown"));

		PlayerPrefs.SetInt("Coins", 600);
		// MakeReady readies one Unity ad with a Finished result, and Show uses it up, so exactly
		// one Unity ad line is printed.
		Advertisement.MakeReady(ShowResult.Finished);
		StartLevel(1);
		// 89 + 1.1 s passes the 90 s limit. The damage that follows must not add a second game
		// over or interstitial.
		Run("wait 89", "wait 1.1", "damage 50");
		Assert.True(Active("GameOver") && Active("CoinOffer"));
		Assert.Equal(1, Count("Unity ad shown"));
		Assert.Equal(1, Count("Interstitial shown"));

		// Reviving costs 500 (600 to 100) and clears the car's damage. It restores the timer to
		// 01:02 and runs time at 0.9999.
		Run("click GameManager SpendCoins");
		Assert.False(Active("GameOver") || Active("CoinOffer"));
		Assert.Equal(0f, RCC_CarControllerV3.carDamage);
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("100", Get<Text>("Coins").text);
		Assert.Equal("01:02", Get<Text>("Timer").text);
		Assert.Equal(0.9999f, Time.timeScale);
		Assert.False(DriftScript.driftScript.once);

		// Sixty-three seconds outlast the restored 62, so the game ends again.
		Run("wait 63");
		Assert.True(Active("GameOver"));
	}

	[Fact]
	public void InLevelButtons()
	{
		PlayerPrefs.SetFloat("Volume", 0.005f);
		StartLevel(1);
		ManagerButtons();
		Run("click GameManager NotificationCloseButton");
		Assert.False(Active("Notification"));

		// Restart reloads Levels_Scene with level 1 and its notification, and time runs at 0.9999.
		Run("click GameManager Pause", "click GameManager Restart");
		Assert.Equal("Levels_Scene", Engine.SceneName);
		Assert.Equal(0.9999f, Time.timeScale);
		Assert.True(Active("Level1") && Active("Notification"));
		Assert.False(Active("Pause"));

		// Next returns to the menu with level select open, while MainMenu opens the main panel.
		Run("click GameManager Next", "wait 0.02");
		Assert.Equal("MainMenu", Engine.SceneName);
		Assert.True(Active("LevelSelect"));
		Assert.False(Active("MainMenuPanel"));

		StartLevel(1);
		Run("click GameManager MainMenu", "wait 0.02");
		Assert.True(Active("MainMenuPanel"));
		Assert.False(Active("LevelSelect"));
	}

	[Fact]
	public void Obstacles()
	{
		StartLevel(5);
		// Jack entering the trigger shows the container and the stop sign and plays JeckUp on the
		// fork. The trigger object is then gone.
		Run("enter ContainerTrigger Jack");
		Assert.True(Active("JackContainer") && Active("Stop"));
		Assert.Equal("JeckUp", Get<Animator>("ForkLift/Frame/Fork").state);
		Assert.Null(Obj("Level5/ContainerTrigger"));

		Run("click Crane upCrane");
		Assert.Equal("craneUp", Get<Animator>("Crane/Arm/Hook").state);
		Run("click Crane downCrane");
		Assert.Equal("craneDown", Get<Animator>("Crane/Arm/Hook").state);

		Run("click Fence OpenAnimation");
		Assert.Equal("FenceOpen", Get<Animation>("Fence").played.name);
		Run("click Fence CloseAnimation");
		Assert.Equal("FenceClose", Get<Animation>("Fence").played.name);

		Run("enter WallTrigger Car1/Body");
		Assert.True(Get<Animator>("Wall").enabled);
		// The wall is lifted to y 3. After 4.4 s its animator is disabled, and leaving the trigger
		// puts the wall back at y 0.
		Obj("Wall").transform.position = new Vector3(0, 3, 50);
		Run("wait 4.4");
		Assert.False(Get<Animator>("Wall").enabled);
		Run("exit WallTrigger Car1/Body");
		Assert.Equal("(0, 0, 50)", Obj("Wall").transform.position.ToString());

		// A barrel hit by Jack ends nothing. Hits by Car1 bring game over within a second.
		Run("hit Barrel Jack", "wait 1.1");
		Assert.False(Active("GameOver"));
		Run("hit Barrel Car1", "hit Barrel Car1", "wait 1");
		Assert.True(Active("GameOver"));
		Run("click GameManager SpendCoins", "wait 0.1");
		Assert.False(Active("GameOver"));
	}
}
