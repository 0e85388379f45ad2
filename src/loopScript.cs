/*
 * Repeatedly spawns chosenEffect at this object's position and rotation, destroys it after
 * loopTimeLimit scaled seconds, then spawns the next.
 */
using UnityEngine;
using System.Collections;

public class loopScript : MonoBehaviour {

	public GameObject chosenEffect;
	public float loopTimeLimit = 2.0f;


	void Start () {

		PlayEffect ();

	}
	
	public void PlayEffect ()
	{
		StartCoroutine ("EffectLoop");
	}

	IEnumerator EffectLoop ()
	{
		GameObject effectPlayer = Instantiate (chosenEffect, transform.position, transform.rotation);
		yield return new WaitForSeconds (loopTimeLimit);
		Destroy (effectPlayer);
		// Each pass ends by starting a new coroutine. An extra public call to PlayEffect adds a
		// second loop running in parallel.
		PlayEffect ();
	}
}
