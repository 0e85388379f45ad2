using UnityEngine;

public class lightScript : MonoBehaviour {

	// Use this for initialization
	private bool Impact;
	public float Sqr;
	void Start () 
	{
		Impact = true;
		gameObject.GetComponent<Light>().intensity = 7;
		// Sqr is intensity squared with its sign kept, so 7 gives 49.
		Sqr = gameObject.GetComponent<Light> ().intensity * gameObject.GetComponent<Light> ().intensity * (gameObject.GetComponent<Light> ().intensity < 0 ? -1 : 1);
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(Impact)
		{
			// The step follows scaled time: 3600 × 49 × 0.0001 ≈ 17.6 a second, so intensity fades
			// from 7 to 0 in about 0.4 s (24 frames at 60 fps) and holds while paused.
			gameObject.GetComponent<Light>().intensity -= Time.deltaTime * 3600f * Sqr * 0.0001f;
			if(gameObject.GetComponent<Light>().intensity <= 0)
				Destroy(gameObject);
		}

	}
}
