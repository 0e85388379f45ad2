/*
 * Sets up a level scene around one of Vehicles. Awake activates the stored car, points the
 * RCC_Camera at it, moves RCC_CarControllerV3.Instance to Pos[0] and applies the stored steering
 * mode. Start restores the saved volume and requests an interstitial. The public methods handle
 * pause, resume, mute, restart and menu buttons. They freeze play with a near-zero Time.timeScale
 * and set it back to 1 on resume or scene load.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManagerFree : MonoBehaviour {

	public GameObject PausePanel;
	public GameObject music;
	public static GameManagerFree Instance;
	public GameObject Cameramain;
	private int MusicCounter;

	public Sprite s1, s2;
	public Button Music_btn;
	private int unlockedLevel;
	private int playedLevel;
	private bool soundMute;
	private bool once;
	private RCC_Demo temp;
	public Transform[] Pos;
	public GameObject[] Vehicles;


	void Awake(){
		// "Car" is stored 1-based with a default of 1, and decrementing gives the array index, so
		// Car 3 activates Vehicles[2].
		int vehicle = PlayerPrefs.GetInt ("Car", 1);
		vehicle--;
		Vehicles[vehicle].SetActive(true);
		RCC_Settings.instance.controllerType = RCC_Settings.ControllerType.Mobile;
		Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
		RCC_CarControllerV3.Instance.transform.position=Pos[0].transform.position;
		RCC_CarControllerV3.Instance.transform.rotation=Pos[0].transform.rotation;
		// Any other or missing "Controls" value leaves both steering flags as they were.
		if(PlayerPrefs.GetString("Controls")=="Arrows")
		{
			RCC_Settings .instance.useSteeringWheelForSteering=false;
			RCC_Settings .instance.useAccelerometerForSteering=false;
		}
		else if(PlayerPrefs.GetString("Controls")=="Steering")
		{
			RCC_Settings .instance.useSteeringWheelForSteering=true;
			RCC_Settings .instance.useAccelerometerForSteering=false;
		}
		else if(PlayerPrefs.GetString("Controls")=="Tilt")
		{
			RCC_Settings .instance.useSteeringWheelForSteering=false;
			RCC_Settings .instance.useAccelerometerForSteering=true;
		}

	}

	void OnApplicationPause (bool pauseStatus){
	}
	// Use this for initialization
	void Start () {
		RCC_Settings.instance.behaviorType = RCC_Settings.BehaviorType.Drift;
		Instance = this;
		// A stored volume at or below 0.01 counts as muted, so the button shows s2 and the
		// listener is silenced.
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
	

	void Update () {

	}
	public void Restart()
	{
		print ("Inside Restart");
		Time.timeScale = 1.0f;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		
	}
	public void MainMenu()
	{
		Time.timeScale = 1.0f;
		MainMenuScript.LevelPanelOn = false;
		SceneManager.LoadScene("MainMenu");
	}
	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.car.racing.illegal.underground.street.racing3D.simulator");
	}
	
	public void Pause()
	{
		// A near-zero scale stops scaled motion, and Resume restores 1.
		Time.timeScale = 0.00001f;
		PausePanel.gameObject.SetActive (true);
		// Pause shows an ad only when Advertisement reports one ready, and has no interstitial
		// fallback.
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
			// Unmuting from a stored volume of 0.01 or less resets it to 0.5, so the listener and
			// the music become audible again.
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
}
