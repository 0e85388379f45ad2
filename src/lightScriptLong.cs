using UnityEngine;

public class lightScriptLong : MonoBehaviour {

	// Use this for initialization
	private bool Impact;
	public float Sqr;
	void Start () 
	{
		Impact = true;
		gameObject.GetComponent<Light>().intensity = (5);
		Sqr = gameObject.GetComponent<Light> ().intensity * gameObject.GetComponent<Light> ().intensity * (gameObject.GetComponent<Light> ().intensity < 0 ? -1 : 1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(Impact)
		{
			// At 60 fps the step is 60 × 25 × 0.00005 = 0.075, so intensity 5 reaches 0 in about
			// 67 frames.
			gameObject.GetComponent<Light>().intensity -= (1 / Time.deltaTime) * Sqr * 0.00005f;
			if(gameObject.GetComponent<Light>().intensity <= 0)
				Destroy(gameObject);
		}
		
	}
}
