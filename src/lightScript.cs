using UnityEngine;

public class lightScript : MonoBehaviour {

	// Use this for initialization
	private bool Impact;
	public float Sqr;
	void Start () 
	{
		Impact = true;
		gameObject.GetComponent<Light>().intensity = (7);
		// Sqr is intensity squared with its sign kept, so 7 gives 49.
		Sqr = gameObject.GetComponent<Light> ().intensity * gameObject.GetComponent<Light> ().intensity * (gameObject.GetComponent<Light> ().intensity < 0 ? -1 : 1);
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(Impact)
		{
			// The step grows with frame rate. At 60 fps it is 60 × 49 × 0.0001 ≈ 0.29, so
			// intensity fades from 7 to 0 in about 24 frames.
			gameObject.GetComponent<Light>().intensity -= (1 / Time.deltaTime) * Sqr * 0.0001f;
			if(gameObject.GetComponent<Light>().intensity <= 0)
				Destroy(gameObject);
		}

	}
}
