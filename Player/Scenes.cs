// The scenes, built in code by the Player: just the objects that the scripts' fields name, wired as
// the scenes would hold them. Values such as prices, timers and bar lengths are the scenes' data.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and wires every script field that the src/ scripts read. The
/// Player calls Register once, and Engine.Load later runs one of these builders while
/// Engine.Building is set.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Five names map to three builders. Forest_Scene, Desert_Scene and City_Scene share
		// FreeRoam, so loading any of them rebuilds the same set of objects from scratch.
		Engine.Register("MainMenu", MainMenu);
		Engine.Register("Levels_Scene", Levels);
		Engine.Register("Forest_Scene", FreeRoam);
		Engine.Register("Desert_Scene", FreeRoam);
		Engine.Register("City_Scene", FreeRoam);
	}

	/// <summary>
	/// The parent is set before SetActive. An object made with active true under an inactive parent
	/// therefore stays out of activeInHierarchy. A null parent leaves the object a root of the
	/// scene.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Returns the new component rather than its object, so callers reach the object through
	/// gameObject. T needs a parameterless constructor for AddComponent.
	/// </summary>
	static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static Button MakeButton(string name, GameObject parent, bool imageEnabled = true)
	{
		GameObject g = Make(name, parent);
		// The Image is added before the Button. With imageEnabled false the image stays disabled,
		// and Player.Describe then prints it as "image disabled".
		g.AddComponent<Image>().enabled = imageEnabled;
		return g.AddComponent<Button>();
	}

	/// <summary>
	/// Of the canvas's children, only MainMenuPanel and the Coins text start active. Every other
	/// panel starts hidden, as do the Person, Garage and touch-canvas roots. Those are the objects
	/// the menu scripts switch on and off.
	/// </summary>
	static void MainMenu()
	{
		GameObject canvas = Make("Canvas");
		GameObject mainMenuPanel = Make("MainMenuPanel", canvas);
		GameObject settingsPanel = Make("SettingsPanel", canvas, false);
		settingsPanel.AddComponent<Animator>();
		Slider music = Make<Slider>("Music", settingsPanel);
		GameObject levelPanel = Make("LevelSelect", canvas, false);
		// Twelve level buttons named Level1 to Level12. Each one carries its own number i and a
		// Lock child, so a path such as LevelSelect/Level3/Lock finds a single object.
		for (int i = 1; i <= 12; i++)
		{
			Button level = MakeButton("Level" + i, levelPanel);
			level.gameObject.AddComponent<LevelIconController>().level = i;
			Make("Lock", level.gameObject);
		}
		GameObject loadingPanel = Make("LoadingPanel", canvas, false);
		loadingGamePlay loading = loadingPanel.AddComponent<loadingGamePlay>();
		loading.loadSlider = Make<Slider>("LoadingBar", loadingPanel);
		// 0.5 seconds of scaled time, which is 25 of the Player's 0.02 s frames at timeScale 1.
		loading.loadTime = 0.5f;

		GameObject vehiclesPanel = Make("Vehicles", canvas, false);
		GameObject vehiclesParent = Make("VehiclesParent");
		GameObject[] vehicles = new GameObject[3];
		GameObject[] innerPanels = new GameObject[3];
		Button firstSelect = null;
		for (int i = 1; i <= 3; i++)
		{
			// The cards are named "1", "2" and "3", and only card 1 starts active. Their prices
			// come from (i - 1) * 1000, giving 0, 1000 and 2000.
			GameObject card = Make(i.ToString(), vehiclesPanel, i == 1);
			Text price = Make<Text>("VehiclePrice", card);
			price.text = ((i - 1) * 1000).ToString();
			// Only card 1's Select button keeps its image enabled.
			Button select = MakeButton("Select", card, i == 1);
			// The null-coalescing assignment keeps the first Select made, which is card 1's. That
			// button becomes MenuManager.selectbutton.
			firstSelect = firstSelect ?? select;
			// Only cards 2 and 3 get a Buy button. Each one points at its own price text and its
			// own Select button.
			if (i > 1)
			{
				UnlockWeapons buy = MakeButton("Buy", card).gameObject.AddComponent<UnlockWeapons>();
				buy.weaponMoney = price.gameObject;
				buy.select = select.gameObject;
			}
			// Index i - 1 pairs Car1 with InnerPanel1. In the same way, index 0 of innerPanels is
			// the panel CarScript.carNo 0 refers to.
			vehicles[i - 1] = Make("Car" + i, vehiclesParent, false);
			innerPanels[i - 1] = Make("InnerPanel" + i, canvas, false);
		}
		GameObject bonusPanel = Make("BonusPanel", canvas, false);
		bonusPanel.AddComponent<Animator>();
		Text coins = Make<Text>("Coins", canvas);
		Text insufficient = Make<Text>("InsufficientBalance", canvas, false);
		Text purchased = Make<Text>("PurchaseSuccessful", canvas, false);
		GameObject rewarded = Make("RewardedCoins", canvas, false);
		GameObject gameMode = Make("GameMode", canvas, false);
		GameObject notAvailable = Make("NotAvailable", canvas, false);
		AudioSource musicSource = Make<AudioSource>("MenuMusic");

		GameObject person = Make("Person", null, false);
		// The Person root starts inactive, and so does its PersonCamera child. Both stay asleep
		// until something activates them.
		person.transform.position = new Vector3(0, 1, -5);
		GameObject personCamera = Make<MouseLook>("PersonCamera", person, false).gameObject;
		GameObject rccCamera = Make<RCC_Camera>("RCCCamera").gameObject;
		GameObject garage = Make("Garage", null, false);
		TPScript touch = Make<TPScript>("TouchCanvas", null, false);
		// cf2 refers to the touch canvas's own object.
		touch.cf2 = touch.gameObject;
		touch.person = person;
		touch.person_Camera = personCamera;
		touch.mainMenuPanel = mainMenuPanel;
		touch.rrCanvas = canvas;
		touch.rrCamera = rccCamera;
		touch.grage = garage;

		// These ten toggles are single instances handed to both MainMenuScript and MenuManager. A
		// toggle changed through one script is the same object the other script reads.
		Toggle steering = Make<Toggle>("Steering", settingsPanel);
		Toggle tilt = Make<Toggle>("Tilt", settingsPanel);
		Toggle arrows = Make<Toggle>("Arrows", settingsPanel);
		Toggle automatic = Make<Toggle>("Automatic", settingsPanel);
		Toggle manual = Make<Toggle>("Manual", settingsPanel);
		Toggle fastest = Make<Toggle>("Fastest", settingsPanel);
		Toggle fast = Make<Toggle>("Fast", settingsPanel);
		Toggle good = Make<Toggle>("Good", settingsPanel);
		Toggle beautiful = Make<Toggle>("Beautiful", settingsPanel);
		Toggle fantastic = Make<Toggle>("Fantastic", settingsPanel);

		// MainMenuScript and MenuManager are separate roots, but they share the same panels, music
		// slider and audio source.
		MainMenuScript menu = Make<MainMenuScript>("MainMenuScript");
		menu.SettingPanel = settingsPanel;
		menu.LevelPanel = levelPanel;
		menu.MainMenuPanel = mainMenuPanel;
		menu.loadingPanel = loadingPanel;
		menu.Music = music;
		menu.MusicMain = musicSource;
		menu.Steering_Toggle = steering;
		menu.Tilt_Toggle = tilt;
		menu.Arrow_Toggle = arrows;
		menu.Automatic_Toggle = automatic;
		menu.manual_Toggle = manual;
		menu.Fasest_Toogle = fastest;
		menu.Fast_Toogle = fast;
		menu.Good_Toogle = good;
		menu.Beautiful_Toogle = beautiful;
		menu.Fantastic_Toogle = fantastic;

		MenuManager manager = Make<MenuManager>("MenuManager");
		manager.person = person;
		manager.personCamera = personCamera;
		manager.rccCamera = rccCamera;
		manager.Grage = garage;
		manager.cf2Canvas = touch.gameObject;
		manager.innerPanels = innerPanels;
		manager.mainMenuPanel = mainMenuPanel;
		manager.vehiclesPanel = vehiclesPanel;
		manager.levelSelectionPanel = levelPanel;
		manager.settingsPanel = settingsPanel;
		manager.BonusPanel = bonusPanel;
		manager.LoadingPanel = loadingPanel;
		manager.coins = coins;
		manager.UnsuffiecentBalance = insufficient;
		manager.PurchaseSuccesfully = purchased;
		manager.selectbutton = firstSelect;
		manager.vehicles = vehicles;
		manager.VehcilesParents = vehiclesParent;
		manager.notAvailableTxt = notAvailable;
		manager.gameMode = gameMode;
		manager.Music = music;
		manager.MusicMain = musicSource;
		manager.Fasest_Toogle = fastest;
		manager.Fast_Toogle = fast;
		manager.Good_Toogle = good;
		manager.Beautiful_Toogle = beautiful;
		manager.Fantastic_Toogle = fantastic;
		manager.Steering_Toggle = steering;
		manager.Tilt_Toggle = tilt;
		manager.Arrow_Toggle = arrows;
		manager.rewardedCoins = rewarded;
	}

	/// <summary>
	/// Three cars, inactive: tag "Truck", layer 10, a collider, and a body tagged "Player".
	/// </summary>
	static GameObject[] Cars()
	{
		GameObject[] cars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Each car has a collider on its root and a second one on a Body child tagged
			// "Player". A Player command such as "enter Checkpoint1 Car1/Body" resolves that child
			// even though the car is inactive.
			cars[i] = Make<RCC_CarControllerV3>("Car" + (i + 1), null, false).gameObject;
			cars[i].tag = "Truck";
			cars[i].layer = 10;
			cars[i].AddComponent<Collider>();
			GameObject body = Make<Collider>("Body", cars[i]).gameObject;
			body.tag = "Player";
		}
		return cars;
	}

	static Transform[] Points(string name, int count)
	{
		// Point i, counted from 0, sits at x = 100 * (i + 1) with a yaw of 30 * i degrees. For 12
		// points, Start1 is at (100, 0, 0) with yaw 0 and Start12 is at (1200, 0, 0) with yaw 330.
		Transform[] points = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			points[i] = Make(name + (i + 1)).transform;
			points[i].position = new Vector3(100 * (i + 1), 0, 0);
			points[i].rotation = Quaternion.Euler(new Vector3(0, 30 * i, 0));
		}
		return points;
	}

	static void MusicButton(GameObject canvas, out Button button, out Sprite on, out Sprite off)
	{
		// The button's image starts with no sprite, so Player.Describe shows "sprite none". Once a
		// script assigns one of these two sprites, their names SoundOn and SoundOff appear there
		// instead.
		button = MakeButton("MusicButton", canvas);
		on = new Sprite { name = "SoundOn" };
		off = new Sprite { name = "SoundOff" };
	}

	static void Levels()
	{
		LevelManager levelManager = Make<LevelManager>("LevelManager");
		levelManager.gameObject.AddComponent<TypeWriterEffect>();
		RCC_Camera camera = Make<RCC_Camera>("MainCamera");
		levelManager.Cameramain = camera.gameObject;
		levelManager.Vehicles = Cars();
		levelManager.Rain = Make("Rain", null, false);
		levelManager.Pos = Points("Start", 12);
		levelManager.timer = new Vector2[12];
		// The x component cycles through 1, 2 and 3, and y is always 30. For example, levels 1, 4,
		// 7 and 10 get (1, 30), and level 3 gets (3, 30).
		for (int i = 0; i < 12; i++)
			levelManager.timer[i] = new Vector2(1 + i % 3, 30);

		GameObject canvas = Make("Canvas");
		levelManager.notifyImage = Make<Image>("Notification", canvas).gameObject;
		// The notification text is a child of the notification image, so the pair shows and hides
		// together.
		levelManager.nText = Make<Text>("NotificationText", levelManager.notifyImage).gameObject;
		// The Timer component and the Text it writes to share one object.
		Make<Timer>("Timer", canvas).gameObject.AddComponent<Text>();
		Slider bar = Make<Slider>("DriftBar", canvas);
		Image damage = Make<Image>("Damage", canvas);
		// The damage bar starts empty.
		damage.fillAmount = 0;
		GameObject checkpointBox = Make("CheckpointBox", canvas, false);
		Text count = Make<Text>("Count", checkpointBox);

		GameManagerScript manager = Make<GameManagerScript>("GameManager");
		manager.notificationPanel = levelManager.notifyImage;
		manager.GameOver = Make("GameOver", canvas, false);
		manager.coinOffer = Make("CoinOffer", manager.GameOver, false);
		manager.LevelComplete = Make("LevelComplete", canvas, false);
		manager.PausePanel = Make("Pause", canvas, false);
		manager.music = Make<AudioSource>("Music").gameObject;
		MusicButton(canvas, out manager.Music_btn, out manager.s1, out manager.s2);
		manager.coinsText = Make<Text>("Coins", canvas);

		levelManager.Levels = new GameObject[12];
		// Levels 1 to 5 use DriftScript, and only levels 4 and 5 add damage and obstacles. Levels
		// 6 to 8 use checkpoints, and levels 9 to 12 use a destination trigger. All of them share
		// one drift bar and one damage image.
		for (int i = 1; i <= 12; i++)
		{
			GameObject level = levelManager.Levels[i - 1] = Make("Level" + i, null, false);
			if (i <= 5)
			{
				DriftScript drift = level.AddComponent<DriftScript>();
				drift.slider = bar;
				drift.maxval = 5;
				drift.damageImage = damage;
				drift.damage = i >= 4;
				if (i >= 4)
					Obstacles(level);
			}
			else if (i <= 8)
			{
				DriftScriptForCheckpoint checkpoints = level.AddComponent<DriftScriptForCheckpoint>();
				checkpoints.slider = bar.gameObject;
				checkpoints.damageImage = damage;
				checkpoints.checkpointBox = checkpointBox;
				checkpoints.checkpointCount = count;
				// Level 6 gets 5 checkpoints, level 7 gets 7 and level 8 gets 10.
				checkpoints.chkpointval = i == 6 ? 5 : i == 7 ? 7 : 10;
				Checkpoints(level, count, checkpoints.chkpointval);
			}
			else
			{
				DestinationScript destination = Make<DestinationScript>("Destination", level);
				destination.gameObject.AddComponent<Collider>();
				destination.slider = bar;
				destination.maxval = 5;
				destination.damageImage = damage;
				destination.damage = true;
			}
		}
	}

	/// <summary>
	/// A chain of checkpoints sharing the count text: the first active, each naming the next, the
	/// last naming the finish marker.
	/// </summary>
	static void Checkpoints(GameObject level, Text count, int number)
	{
		// The chain is built from the finish backwards, so each checkpoint's next object already
		// exists when it is made. With number 5, Checkpoint5 points to Finish and Checkpoint1
		// points to Checkpoint2.
		GameObject next = Make("Finish", level, false);
		for (int i = number; i >= 1; i--)
		{
			// Only Checkpoint1 starts active.
			CheckpointScript checkpoint = Make<CheckpointScript>("Checkpoint" + i, level, i == 1);
			checkpoint.gameObject.AddComponent<Collider>();
			checkpoint.checkboxCount = count;
			checkpoint.nextCheckpoint = next;
			next = checkpoint.gameObject;
		}
	}

	static void Obstacles(GameObject level)
	{
		Make<Barrels>("Barrel", level).gameObject.AddComponent<Collider>();

		GameObject fence = Make("Fence", level);
		fence.AddComponent<Animation>();
		// The two clips exist only for their names, FenceOpen and FenceClose.
		fence.AddComponent<FenceAnimation>().fenceAnimation = new[] { new AnimationClip { name = "FenceOpen" }, new AnimationClip { name = "FenceClose" } };

		Animator wall = Make<Animator>("Wall", level);
		// The wall's Animator starts disabled, 50 units down the z axis, apart from its trigger.
		wall.enabled = false;
		wall.transform.position = new Vector3(0, 0, 50);
		WallAnimation wallTrigger = Make<WallAnimation>("WallTrigger", level);
		wallTrigger.gameObject.AddComponent<Collider>();
		wallTrigger.wall = wall.gameObject;

		GameObject forkLift = Make("ForkLift", level);
		GameObject frame = Make("Frame", forkLift);
		for (int i = 1; i <= 5; i++)
			Make("Part" + i, frame);
		Make<Animator>("Fork", frame);
		GameObject jack = Make<Collider>("Jack", forkLift).gameObject;
		// The tag is spelled "jeck", exactly as the scripts compare it.
		jack.tag = "jeck";
		ContainerScript container = Make<ContainerScript>("ContainerTrigger", level);
		container.gameObject.AddComponent<Collider>();
		container.jeckContainer = Make("JackContainer", level, false);
		container.stop = Make("Stop", level, false);
		container.forkLift = forkLift;

		CraneScript crane = Make<CraneScript>("Crane", level);
		// The crane field refers to the crane's own object.
		crane.crane = crane.gameObject;
		GameObject arm = Make("Arm", crane.gameObject);
		Make("Cable", arm);
		Make<Animator>("Hook", arm);
	}

	static void FreeRoam()
	{
		GameManagerFree manager = Make<GameManagerFree>("GameManager");
		manager.Cameramain = Make<RCC_Camera>("MainCamera").gameObject;
		manager.Vehicles = Cars();
		// Two spawn points: Spawn1 at (100, 0, 0) and Spawn2 at (200, 0, 0) with a yaw of 30.
		manager.Pos = Points("Spawn", 2);
		GameObject canvas = Make("Canvas");
		manager.PausePanel = Make("Pause", canvas, false);
		manager.music = Make<AudioSource>("Music").gameObject;
		MusicButton(canvas, out manager.Music_btn, out manager.s1, out manager.s2);

		Make<KunaiRotation>("Kunai").ySpeed = 90;
		Make<SwarmCenter>("Swarm").speed = 45;
		Make<Light>("Light").gameObject.AddComponent<lightScript>();
		Make<Light>("LightLong").gameObject.AddComponent<lightScriptLong>();
		GameObject effect = Make("Effect");
		// Asset takes Effect and its children out of the scene list. Walk, Find and Show then skip
		// it, and Load's wake pass never reaches it. It stays as the original that Instantiate
		// copies.
		Engine.Asset(effect);
		loopScript loop = Make<loopScript>("EffectLoop");
		loop.chosenEffect = effect;
		// 2 seconds of scaled time, which is 100 of the Player's 0.02 s frames at timeScale 1.
		loop.loopTimeLimit = 2;
	}
}
