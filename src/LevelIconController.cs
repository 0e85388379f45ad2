using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelIconController : MonoBehaviour {
	public int level;
	private int unlockedLevel;
	
	void Start () {
		unlockedLevel = PlayerPrefs.GetInt ("jeepLevelCompleted", 1);
	}
	
	void Update () {
		// Unlock state is read once in Start. Levels up to unlockedLevel get an enabled button and
		// have their first child hidden.
		if (level <= unlockedLevel) {
			if (GetComponent<Button>().enabled == false)
				GetComponent<Button> ().enabled = true;
			if (transform.childCount > 0)
				transform.GetChild (0).gameObject.SetActive (false);
		} else {
			if (GetComponent<Button>().enabled == true)
				GetComponent<Button> ().enabled = false;
		}
	}
}
