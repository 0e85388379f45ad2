/*
 * Runs a level scene's end states. Barrels calls GameOverFunc after a hit. GameOverFunc and
 * LevelCompleteFunc freeze play with a near-zero Time.timeScale, show their panel and show an ad.
 * LevelCompleteFunc also raises the saved "jeepLevelCompleted" count that LevelIconController
 * reads, and it awards 500 coins. SpendCoins revives the player from game over for 500 coins.
 * Restart, MainMenu and Next load scenes at a time scale of 0.9999.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManagerScript : MonoBehaviour {
	public GameObject notificationPanel;
	public GameObject GameOver;
	public GameObject LevelComplete;
	public GameObject PausePanel;
	public GameObject music;
	public static GameManagerScript Instance;
	private int MusicCounter;
	
	public Sprite s1, s2;
	public Button Music_btn;
	private int unlockedLevel;
	private int playedLevel;
	private bool soundMute;
	private bool once;
	private RCC_Demo temp;
	public Text coinsText;
	public GameObject coinOffer;
	private int lvl;

	
	void Awake(){
	}
	void OnApplicationPause (bool pauseStatus){
	}
	// Use this for initialization
	void Start () {
		// lvl decides which objective script SpendCoins resets.
		lvl=PlayerPrefs.GetInt("Level",1);
		coinsText.text = PlayerPrefs.GetInt ("Coins", 0).ToString();
		RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Drift;
		Instance = this;
		// unlockedLevel is the highest unlocked level and playedLevel the one being played. Both
		// are 1-based and read once per scene.
		unlockedLevel = PlayerPrefs.GetInt ("jeepLevelCompleted", 1);
		playedLevel = PlayerPrefs.GetInt ("Level", 1);
		if (PlayerPrefs.GetFloat ("Volume", 0.5f) <= 0.01f)
		{
			Music_btn.image.sprite = s2;
			AudioListener.volume = 0;
			soundMute = true;
		} else {
			Music_btn.image.sprite = s1;
			AudioListener.volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
			music.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
			soundMute = false;
		}
		once = false;
		GoogleMobileAdsScript.Instance.RequestInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void GameOverFunc()
	{
		Time.timeScale = 0.00001f;
		GameOver.gameObject.SetActive (true);
		// The revive offer appears only with at least 500 saved coins, which is the amount
		// SpendCoins takes.
		if (PlayerPrefs.GetInt ("Coins") >= 500)
			coinOffer.SetActive (true);
		else
		{
		}
		// If no Advertisement ad is ready, an interstitial is shown and another is requested for
		// the next call.
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		} else {
			GoogleMobileAdsScript.Instance.ShowInterstitial();
			GoogleMobileAdsScript.Instance.RequestInterstitial();
		}
	}
	
	public void LevelCompleteFunc()
	{
		
		Time.timeScale = 0.00001f;
		// A level unlocks only when the highest unlocked level is beaten, once per scene. With
		// unlocked 3, finishing level 3 saves 4, and replaying level 2 changes nothing. The ++
		// also advances playedLevel.
		if (unlockedLevel <= playedLevel && !once) {
			PlayerPrefs.SetInt ("jeepLevelCompleted", ++playedLevel);
			once = true;
		}
		LevelComplete.gameObject.SetActive (true);
		// Coins are added on every call, outside the once guard.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 500);
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		} else {
			GoogleMobileAdsScript.Instance.ShowInterstitial();
			GoogleMobileAdsScript.Instance.RequestInterstitial();
		}
	}
	
	public void Restart()
	{
		Time.timeScale = 0.9999f;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		
	}
	public void MainMenu()
	{
		Time.timeScale = 0.9999f;
		MainMenuScript.LevelPanelOn = false;
		SceneManager.LoadScene ("MainMenu");
	}
	public void Next()
	{
		Time.timeScale = 0.9999f;
		// Next differs from MainMenu only in setting LevelPanelOn to true.
		MainMenuScript.LevelPanelOn = true;
		SceneManager.LoadScene ("MainMenu");
	}
	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.car.racing.illegal.underground.street.racing3D.simulator");
	}
	
	public void Pause()
	{
		Time.timeScale = 0.00001f;
		PausePanel.gameObject.SetActive (true);
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		
	} 
	public void Music()
	{
		soundMute = !soundMute;
		if (soundMute)
		{
			Music_btn.image.sprite = s2;
			AudioListener.volume = 0;
			
		} else{
			Music_btn.image.sprite = s1; 
			if (PlayerPrefs.GetFloat ("Volume", 0.5f) <= 0.01f)
			{
				PlayerPrefs.SetFloat ("Volume", 0.5f);
			}
			AudioListener.volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
			music.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("Volume", 0.5f);
		}
	}
	public void Camera()
	{
		print ("Camera");
	}
	
	public void Resume()
	{ 
		Time.timeScale = 1f;
		PausePanel.gameObject.SetActive (false);
	}
	public void NotificationCloseButton()
	{
		notificationPanel.SetActive(false);

	}
	public void SpendCoins(){
	
		// Reviving clears car damage. If less than a minute remains, it also sets the Timer to
		// 1:02 and clears timeOver.
		RCC_CarControllerV3.carDamage = 0;
		if(FindObjectOfType<Timer> ().minutes < 1)
		{
			FindObjectOfType<Timer> ().minutes = 1;
			FindObjectOfType<Timer> ().seconds = 2;
			FindObjectOfType<Timer> ().timeOver = false;
		}
		GameOver.SetActive (false);
		Time.timeScale = 0.9999f;
		coinOffer.SetActive (false);
		// Takes the same 500 that GameOverFunc required before it showed coinOffer.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 500);
		coinsText.text = PlayerPrefs.GetInt ("Coins", 0).ToString();
		// Levels 1–5 clear DriftScript's once flag, 6–8 clear DriftScriptForCheckpoint's and 9–12
		// clear DestinationScript's. Any other level resets none.
		if(lvl==1 || lvl==2 || lvl==3 || lvl==4 || lvl==5)
		{
			DriftScript.driftScript.once = false;
		}
		else if(lvl==6 || lvl==7 || lvl==8)
		{
			DriftScriptForCheckpoint.driftScriptForCheckpoint.once = false;
		}
		else if(lvl==9 || lvl==10 || lvl==11 || lvl==12)
		{
			DestinationScript.destinationScript.once = false;
		}
	}
}
