using UnityEngine;

public class Barrels : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.layer == 10)
		{
			// Invoke runs on scaled time, and every hit from layer 10 schedules another game over.
			Invoke ("GameOverDelay", 1.0f);
		}
	}
	
	void GameOverDelay () {
		GameManagerScript.Instance.GameOverFunc ();
	}
}
