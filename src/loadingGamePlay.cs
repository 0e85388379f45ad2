/*
 * Fills a loading slider by loadTime per second. Once it reaches 0.95, it loads the scene chosen
 * by the saved SceneVal (Forest, Desert, City, or LevelScene when the key is missing).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadingGamePlay : MonoBehaviour {



	public Slider loadSlider;
	public float loadTime;
	string sVal;
	
	bool once;
	
	void Start ()
	{
		loadSlider.value = 0;
		once = false;

		sVal = PlayerPrefs.GetString ("SceneVal", "LevelScene");
	}
	
	void Update ()
	{
		loadSlider.value += Time.deltaTime * loadTime;
		
		// For example, with loadTime 0.5 the slider passes 0.95 after about 1.9 s. A SceneVal
		// matching none of the four names keeps the slider full without loading anything.
		if(loadSlider.value >= .95f)
		{
			if(sVal == "Forest")
			{
				
				SceneManager.LoadScene("Forest_Scene");
			
			}
			else if(sVal == "Desert")
			{
				SceneManager.LoadScene("Desert_Scene");
			
			}
			else if(sVal == "City")
			{
				SceneManager.LoadScene("City_Scene");
			
			}
			else if(sVal == "LevelScene")
			{
				SceneManager.LoadScene("Levels_Scene");
			
			}
			
			
		}
		
		else if(loadSlider.value >= .6f && !once)
		{
			
			once  = true;
			
		}
		
		
	}
}
