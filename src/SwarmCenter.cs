/*
 * Spins its object about the vertical axis at speed degrees per second, starting from a random
 * heading.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwarmCenter : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () {
		transform.Rotate (new Vector3 (0, Random.Range (0f, 360f), 0));
	}
	
	void Update () {	
		transform.Rotate(new Vector3(0,speed * Time.deltaTime,0));
	}

}
