/*
 * While G is held through ControlFreak2 input, returns from the garage walk-around to the menu by
 * hiding the person, its camera, the garage and the cf2 canvas and showing the menu camera and
 * canvas, which undoes MenuManager.Play.
 */
using UnityEngine;

public class TPScript : MonoBehaviour {

	public GameObject cf2;
	public GameObject person;
	public GameObject person_Camera;
	public GameObject mainMenuPanel;
	public GameObject rrCanvas;
	public GameObject rrCamera;
	public GameObject grage;

	void Start () {
	
	}

	void Update () {
		if (ControlFreak2.CF2Input.GetKey (KeyCode.G)) {
			cf2.SetActive (false);
			person.SetActive (false);
			person_Camera.SetActive (false);
			grage.SetActive (false);
			mainMenuPanel.SetActive (true);
			rrCamera.SetActive (true);
			rrCanvas.SetActive (true);

		}
	}
}
