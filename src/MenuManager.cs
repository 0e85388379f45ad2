/*
 * Runs the main menu and garage. Start loads the saved control scheme, quality level and music
 * volume into the settings UI, and the toggle handlers write new choices back to PlayerPrefs under
 * "Controls" and "Quality". The panel methods switch which objects are active as the player moves
 * between the menu, the garage walk-around, vehicle browsing, settings and loading. BuyWeapon
 * spends "Coins" and saves the vehicle's parent name as "Unlocked", which UnlockWeapons checks on
 * its Start, and a finished rewarded video adds 200 coins. PlayLevel and FreeMode store
 * "SceneVal", which loadingGamePlay reads to choose the scene to load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


using UnityEngine.Advertisements;


public class MenuManager : MonoBehaviour {

	public GameObject person;					
	public GameObject personCamera;
	public GameObject rccCamera;
	public GameObject Grage;
	public GameObject cf2Canvas;
	/// <summary>
	/// Indexed by CarScript.carNo in CloseVehiclePanel, so it needs an entry for every value carNo
	/// can take.
	/// </summary>
	public GameObject[] innerPanels;
	public GameObject mainMenuPanel;
	public GameObject vehiclesPanel;
	public GameObject levelSelectionPanel;
	public GameObject settingsPanel;
	public GameObject BonusPanel;
	public GameObject LoadingPanel;
    public Text coins;
    public Text UnsuffiecentBalance;
   public Text PurchaseSuccesfully;
	public Button selectbutton;
    /// <summary>
    /// Vehicle models, indexed by a button's numeric name minus one: a button named "3" maps to
    /// vehicles[2].
    /// </summary>
    public GameObject[] vehicles;
    public GameObject VehcilesParents;
   
    public GameObject notAvailableTxt;


	public GameObject gameMode;


	//Settings

	public Slider Music;

	public AudioSource MusicMain;
	public Toggle Fasest_Toogle;
	public Toggle Fast_Toogle;
	public Toggle Good_Toogle;
	public Toggle Beautiful_Toogle;
	public Toggle Fantastic_Toogle;

	public Toggle Steering_Toggle;
	public Toggle Tilt_Toggle;
	public Toggle Arrow_Toggle;
	/// <summary>
	/// Recorded in Start and restored in CloseVehiclePanel, so the person always returns to the
	/// same garage spot.
	/// </summary>
	Vector3 personStartPosition;
	bool music;
    bool corutine;


    //Settings

    int qualityLevel;

    public static int setSceneVal;

    public GameObject rewardedCoins;

   
   
    CarScript carScriptTemp;

    void Start() {

        GoogleMobileAdsScript.Instance.RequestInterstitial();


        personStartPosition = person.transform.position;

        // A missing "Coins" key shows 0.
        coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();


			// Restores normal time on entering the menu, because Invoke and WaitForSeconds use
			// scaled time and a time scale of 0 left over from another scene would stall them.
			Time.timeScale = 1;
		music = true;
        corutine = false;


		// GetString returns an empty string for a missing key, so on first run the scheme defaults
		// to "Arrows".
		if (PlayerPrefs.GetString ("Controls") == string.Empty) {
			PlayerPrefs.SetString ("Controls", "Arrows");
		}



		// Only the toggle matching the saved string is switched on; any other value leaves all
		// three as set in the scene.
		if (PlayerPrefs.GetString ("Controls") == "Arrows") {
			
			Arrow_Toggle.isOn = true;
		} else if (PlayerPrefs.GetString ("Controls") == "Steering") {
			
			Steering_Toggle.isOn = true;
		} else if (PlayerPrefs.GetString ("Controls") == "Tilt") {
			
			Tilt_Toggle.isOn = true;
		}

        // The quality names map to levels 0, 1, 3, 4 and 5. A missing or unknown value falls
        // through to "Good" (level 3). Passing true applies expensive changes such as
        // anti-aliasing at once.
        if (PlayerPrefs.GetString("Quality") == "Fastest")
        {
            
            Fasest_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (0, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Fast")
        {
			
            Fast_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (1, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Beautiful")
        {
			
			Beautiful_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (4, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Fantastic")
        {
			
			Fantastic_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (5, true);
        }
		else
		{

			Good_Toogle.isOn = true;
			QualitySettings.SetQualityLevel (3, true);
		}
			

			// The slider's range is capped at 1 to match AudioSource volume. A missing "Volume"
			// key starts it at 0.5.
			Music.maxValue = 1;
		Music.value = PlayerPrefs.GetFloat("Volume", .5f);
		
		}

		
	void Update () {
		// On Android the back button arrives as Escape, so pressing back quits from the menu.
		if (Input.GetKeyDown (KeyCode.Escape)) {



			Application.Quit();
			
		}



		// Music volume follows the slider every frame but is saved only in CloseSettingPanel.
		MusicMain.volume = Music.value;
	}

	/// <summary>
	/// Toggle callback: the handler acts only when value is true, so a toggle turning off is
	/// ignored and only the newly chosen one writes its setting.
	/// </summary>
	public void fastet(bool value)
	{
		if (value) {
			
			PlayerPrefs.SetString ("Quality", "Fastest");
			QualitySettings.SetQualityLevel (0, true);
		
		}
	}

	public void Fast(bool value)
	{
		if (value) {
			
			PlayerPrefs.SetString ("Quality", "Fast");
			QualitySettings.SetQualityLevel (1, true);
		
		}
	}
	public void Good(bool value)
	{
		if (value) {
		
			PlayerPrefs.SetString ("Quality", "Good");
			QualitySettings.SetQualityLevel (3, true);
		
		}
	}
	public void Beautiful(bool value)
	{
		if (value) {
		
			PlayerPrefs.SetString ("Quality", "Beautiful");
			QualitySettings.SetQualityLevel (4, true);
		
		}
	}
	public void Fantastic(bool value)
	{
		if (value) {
			
			PlayerPrefs.SetString ("Quality", "Fantastic");
			QualitySettings.SetQualityLevel (5, true);
		
		}
	}


	/// <summary>
	/// Same pattern for the control scheme; Start reads this string back.
	/// </summary>
	public void TiltA(bool value)
	{
		if (value) {
		
			PlayerPrefs.SetString ("Controls", "Tilt");
		
		}
	}
	public void Steering(bool value)
	{
		if (value) {
			
			PlayerPrefs.SetString ("Controls", "Steering");
			
		}
	}
	public void Arrows(bool value)
	{
		if (value) {
		
			PlayerPrefs.SetString ("Controls", "Arrows");
		
		}
	}


	/// <summary>
	/// Leaves the menu for the garage walk-around by swapping the menu camera for the person, its
	/// camera and the cf2 canvas. TPScript's G key reverses this.
	/// </summary>
	public void Play()
	{
		
		mainMenuPanel.SetActive (false);
		rccCamera.SetActive (false);
        Grage.SetActive(true);
        personCamera.SetActive (true);
		person.SetActive (true);
		cf2Canvas.SetActive (true);
		levelSelectionPanel.SetActive (false);
		settingsPanel.SetActive (false);
		LoadingPanel.SetActive (false);
	}


	public void Settings() {

		settingsPanel.SetActive (true);
		mainMenuPanel.SetActive (false);
	}

    /// <summary>
    /// The button's name must parse as an integer from 1 to vehicles.Length; a non-numeric name
    /// throws FormatException.
    /// </summary>
    public void NextWeapon(GameObject next) {
        vehicles[int.Parse(next.name) - 1].SetActive(true);
        next.SetActive(true);

    } 

    /// <summary>
    /// Reverse of NextWeapon: hides the given button and its vehicle model.
    /// </summary>
    public void thisWeapon(GameObject th) {
        vehicles[int.Parse(th.name)-1].SetActive(false);
        th.SetActive(false);
    }

    public void PrevWeapon(GameObject prev) {
        vehicles[int.Parse(prev.name) - 1].SetActive(true);
        prev.SetActive(true);
    }

    public void SelectWeapon(GameObject thisButton) {
        // The car number comes from the parent object's name, so a parent named "4" stores Car =
        // 4.
        PlayerPrefs.SetInt("Car", int.Parse(thisButton.transform.parent.gameObject.name));
        mainMenuPanel.SetActive(false);
		vehiclesPanel.SetActive (false);
		gameMode.SetActive (true);
		settingsPanel.SetActive (false);
        Grage.SetActive(false);
        LoadingPanel.SetActive (false);
        // Hides every vehicle model so that none stays visible behind the game-mode panel.
        foreach (GameObject o in vehicles )
        {
            o.SetActive(false);
        }
        
    }

    public void DeactivateMenu(GameObject thisPanel)
    {
        foreach (GameObject g in vehicles)
        {
            g.SetActive(false);
        }
        thisPanel.SetActive(false);
    }

	public void ActivateMenu(GameObject thisPanel)
	{
        VehcilesParents.SetActive(true);
        thisPanel.SetActive(true);
        // Only the panel named "Vehicles" restores models. A child whose name is a single
        // character and is active shows vehicles[i], where i is the child's position among all
        // children; for example, active child 0 named "1" shows vehicles[0].
        if(thisPanel.transform.name == "Vehicles")
        {
            for (int i = 0; i < vehiclesPanel.transform.childCount; i++)
            {
                if(vehiclesPanel.transform.GetChild(i).name.ToCharArray().Length == 1 && vehiclesPanel.transform.GetChild(i).gameObject.activeSelf)
                {
                    vehicles[i].SetActive(true);
                }
            }
        }
	}




	/// <summary>
	/// Stores "LevelScene" and the level number n. loadingGamePlay maps "LevelScene" to
	/// Levels_Scene.
	/// </summary>
	public void PlayLevel(int n)
	{
		levelSelectionPanel.SetActive (false);

		PlayerPrefs.SetString ("SceneVal", "LevelScene");
		
		LoadingPanel.SetActive (true);

		PlayerPrefs.SetInt ("Level", n);
	}



	public void CloseSettings()
	{
		// Closing is left to the Animator parameter; unlike CloseSettingPanel, this does not
		// deactivate the panel object.
		settingsPanel.GetComponent<Animator>().SetBool("PauseMenuOff",true);
	}



	public void CloseBonusPanel()
	{
		BonusPanel.GetComponent<Animator>().SetBool("PauseMenuOff",true);
        // Brings back the vehicle models that BonusButton hid.
        VehcilesParents.SetActive(true);
        corutine = false;
	}

	public void MoreGames()
	{

		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}


	public void RateUs()
	{

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
	}


	public void militaryAdd()
	{
		
	}



	void OffText1()
	{
		UnsuffiecentBalance.gameObject.SetActive (false);
	}

	void OffText2()
	{
		PurchaseSuccesfully.gameObject.SetActive (false);
	}

    /// <summary>
    /// The price is read from the first Text under the object named "VehiclePrice". GameObject.Find
    /// sees only active objects, so the price must be showing. If the text is not numeric, Parse
    /// throws before any coins change. For example, with 500 coins and a price of 300, 200 are
    /// saved and the parent's name key becomes "Unlocked".
    /// </summary>
    public void BuyWeapon(GameObject buyButton)
    {
        
		int vehiclePrice = int.Parse (GameObject.Find ("VehiclePrice").GetComponentInChildren<Text> ().text);
        if ( PlayerPrefs.GetInt("Coins", 0) < vehiclePrice)
        {
			UnsuffiecentBalance.gameObject.SetActive (true);
			// The method name is looked up by string, so it must match OffText1 exactly; the
			// message hides after 2 s.
			Invoke ("OffText1", 2f);
        }
        else
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) - vehiclePrice);
            PlayerPrefs.SetString(buyButton.transform.parent.gameObject.name, "Unlocked");
            coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
			PurchaseSuccesfully.gameObject.SetActive (true);
			Invoke ("OffText2", 2f);
            buyButton.gameObject.SetActive(false);
			GameObject.Find ("VehiclePrice").SetActive (false);
			// Shows the select image, which is the same change UnlockWeapons makes for vehicles
			// already unlocked.
			GameObject.Find ("Select").GetComponent<Image> ().enabled = true;
        }
        
       
    }


    /// <summary>
    /// Hides the vehicle models behind the bonus panel and clears PauseMenuOff so the Animator
    /// shows the panel.
    /// </summary>
    public void BonusButton()
    {
        VehcilesParents.SetActive(false);
        BonusPanel.SetActive(true);
        BonusPanel.GetComponent<Animator>().SetBool("PauseMenuOff", false);
    }

    public void ShowRewardedAd()
    {

        // Does nothing if no ad is ready. Coins are granted only through HandleShowResult.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    public void CloseVehiclePanel()
    {
        vehiclesPanel.SetActive(false);
        person.SetActive (true);
        
        // Hides the inner panel for the current car and moves the person back to the position
        // recorded in Start.
        innerPanels[CarScript.carNo].SetActive(false); 
        person.transform.position = personStartPosition;
        personCamera.SetActive (true);
        cf2Canvas.SetActive (true);
    }

    void OffRewardedText()
    {
        rewardedCoins.SetActive(false);
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view pays out; for example, 150 coins become 350. A skipped or
            // failed view gives nothing.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GiveReward();
                rewardedCoins.SetActive(true);
                Invoke("OffRewardedText", 2f);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    void GiveReward()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + 200);
        coins.text = PlayerPrefs.GetInt("Coins", 0).ToString();
    }


    /// <summary>
    /// Blinks the text four times, each time 1 s on and 0.5 s off, about 5.5 s in all, and leaves
    /// it hidden.
    /// </summary>
    IEnumerator NotAvailAbleText()
	{
		notAvailableTxt.SetActive (true);
		yield return new WaitForSeconds (1);
		notAvailableTxt.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		notAvailableTxt.SetActive (true);
		yield return new WaitForSeconds (1);
		notAvailableTxt.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		notAvailableTxt.SetActive (true);
		yield return new WaitForSeconds (1);
		notAvailableTxt.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		notAvailableTxt.SetActive (true);
		yield return new WaitForSeconds (1);
		notAvailableTxt.SetActive (false);
	}




	public void CloseSettingPanel()
	{
		settingsPanel.SetActive (false);
		mainMenuPanel.SetActive (true);
		// Saves the AudioSource volume, which Update keeps equal to the slider value.
		PlayerPrefs.SetFloat("Volume", MusicMain.volume);
        // Shows the loaded interstitial, then requests the next one for later use.
        GoogleMobileAdsScript.Instance.ShowInterstitial();
        GoogleMobileAdsScript.Instance.RequestInterstitial();
    }


	public void Quit()
	{
        GoogleMobileAdsScript.Instance.ShowInterstitial();
        GoogleMobileAdsScript.Instance.RequestInterstitial();
		Application.Quit ();


    }


	/// <summary>
	/// 0, 1 and 2 select Forest, Desert and City; any other value keeps the previously saved
	/// SceneVal.
	/// </summary>
	public void FreeMode(int val)
	{
		if (val == 0) {
			
			PlayerPrefs.SetString ("SceneVal", "Forest");
		
		} else if (val == 1) {
			
			PlayerPrefs.SetString ("SceneVal", "Desert");
		
		} else if (val == 2) {
			
			PlayerPrefs.SetString ("SceneVal", "City");
		
		}

	}
}
