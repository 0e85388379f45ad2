using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CraneScript : MonoBehaviour {
	
	private Animator animm; // animator variable
	public GameObject crane;

	
	// Use this for initialization
	void Start () {
		// The Animator sits on the second child of the crane's first child, and its state names
		// must match craneUp and craneDown.
		animm = crane.gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.GetComponent<Animator>();
	}
	public void upCrane()
	{
		animm.Play("craneUp");
	}
	public void downCrane()
	{
		animm.Play("craneDown");
	}

}
