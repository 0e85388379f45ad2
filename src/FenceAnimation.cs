/*
 * Sets the Animation component's clip to fenceAnimation[0] to open or fenceAnimation[1] to close,
 * then plays it, so the array needs both entries.
 */
using UnityEngine;

public class FenceAnimation : MonoBehaviour {
	
	public AnimationClip[] fenceAnimation;

	// Use this for initialization
	void Start () {
	
	}
	public void OpenAnimation()
	{
		GetComponent<Animation>().clip = fenceAnimation[0];
		GetComponent<Animation>().Play();
	}
	public void CloseAnimation()
	{
		GetComponent<Animation>().clip = fenceAnimation[1];
		GetComponent<Animation>().Play();
	}
}
