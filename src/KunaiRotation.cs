/*
 * Spins the object each frame by the per-axis speeds in degrees per second, scaled by frame time.
 */
using UnityEngine;

public class KunaiRotation : MonoBehaviour {

	public float xSpeed,  ySpeed, zSpeed;

	void Start () {
	
	}
	
	void Update () {
		transform.Rotate(xSpeed*Time.deltaTime, ySpeed*Time.deltaTime, zSpeed*Time.deltaTime);
	}
}
