using UnityEngine;

public class lightScriptLong : MonoBehaviour {

	// Use this for initialization
	private bool Impact;
	public float Sqr;
	void Start () 
	{
		Impact = true;
		gameObject.GetComponent<Light>().intensity = 5;
		Sqr = gameObject.GetComponent<Light> ().intensity * gameObject.GetComponent<Light> ().intensity * (gameObject.GetComponent<Light> ().intensity < 0 ? -1 : 1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(Impact)
		{
			// The step follows scaled time: 3600 × 25 × 0.00005 = 4.5 a second, so intensity 5
			// reaches 0 in about 1.1 s (67 frames at 60 fps) and holds while paused.
			gameObject.GetComponent<Light>().intensity -= Time.deltaTime * 3600f * Sqr * 0.00005f;
			if(gameObject.GetComponent<Light>().intensity <= 0)
				Destroy(gameObject);
		}
		
	}
}
