/*
 * When a collider tagged "jeck" enters this trigger and jeckContainer is hidden, shows
 * jeckContainer and stop, removes this object and plays "JeckUp" on the forklift.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ContainerScript : MonoBehaviour {

	public GameObject jeckContainer;
	private Animator animator;
	public GameObject forkLift;
	private bool jeckDown;
	public GameObject stop;
	
	// Use this for initialization
	void Start () {
		animator = forkLift.transform.GetChild(0).GetChild(5).GetComponent<Animator>();
	}
	void OnTriggerEnter(Collider col)
	{
		
		if(col.tag == "jeck")
		{
			if(!jeckContainer.activeSelf)
			{
				jeckContainer.SetActive (true);
				stop.SetActive(true);
				// Destroy takes effect at the end of the frame, so the animator call below still
				// runs.
				Destroy (gameObject);
				animator.Play("JeckUp");
			}
		}
		
		else
		{
		}
	}
}
