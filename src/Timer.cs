/*
 * Counts a minutes:seconds timer down each frame. Once minutes drop below zero, it holds the
 * display at 00:00 and uses the Once flag to call GameOverFunc a single time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public Text CounterText;

	public float seconds;
	public float minutes;

	public bool timeOver;

	bool Once;

	void Start () {


		CounterText = GetComponent<Text> ();
		Once = true;

	}
	
	void Update () {
		if (!timeOver) {
			seconds -= Time.deltaTime;

			if (seconds <= 0) {
				minutes--;
				seconds = 59;
			}
				
			// For example, with minutes at 0, seconds running out make minutes -1, so timeOver is
			// set in that same frame.
			if (minutes < 0) {
				timeOver = true;
				Once = true;
			}

		} else if (timeOver) {
			minutes = 0;
			seconds = 0;

            if (Once)
            {
                GameManagerScript.Instance.GameOverFunc();
                Once = false;
            }

			print ("Game Over");
		}

		CounterText.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");
	}
}
