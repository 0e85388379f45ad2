using UnityEngine;
using System.Collections;

public class WallAnimation : MonoBehaviour {

	public GameObject wall;

	Vector3 startingPosition;


	Animator anim;

	void Start () {
		
		startingPosition = wall.transform.position;
		anim = wall.GetComponent<Animator> ();

	}

	void Update () {
	
	}



	void OnTriggerEnter(Collider col)
	{
	
		if (col.gameObject.tag == "Player") {
		
			anim.enabled = true;
			// The wall animation runs for 4.4 s after the latest entry and then its Animator is
			// switched off; an earlier entry's wait is dropped.
			StopAllCoroutines ();
			StartCoroutine (Wait (4.4f));
		}
	}


	void OnTriggerExit(Collider col)
	{

		if (col.gameObject.tag == "Player") {
		
			anim.enabled = false;

			// Snaps the wall back so the next entry plays from the same starting place.
			wall.transform.position = startingPosition;
		}
	}


	IEnumerator Wait(float time)
	{
		yield return new WaitForSeconds (time);

		anim.enabled = false;

	}
}
