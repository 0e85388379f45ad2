using UnityEngine;

public class Barrels : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.layer == 10)
		{
			// Invoke runs on scaled time; hits while a game over is pending schedule no other, so
			// none is left to fire after a revive.
			if (!IsInvoking ("GameOverDelay"))
				Invoke ("GameOverDelay", 1.0f);
		}
	}
	
	void GameOverDelay () {
		GameManagerScript.Instance.GameOverFunc ();
	}
}
