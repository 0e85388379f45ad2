/*
 * Plays the "craneUp" or "craneDown" state on the animator at the crane's child 0, then its child
 * 1, which Start caches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CraneScript : MonoBehaviour {
	
	private Animator animator;
	public GameObject crane;

	
	// Use this for initialization
	void Start () {
		animator = crane.transform.GetChild(0).GetChild(1).GetComponent<Animator>();
	}
	public void upCrane()
	{
		animator.Play("craneUp");
	}
	public void downCrane()
	{
		animator.Play("craneDown");
	}

}
