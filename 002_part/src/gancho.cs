/*
 * Each press of X while perm is true toggles this object between growing from zero to (1, 0.3, 1)
 * and shrinking back, each over one second, and plays one of the two audio sources. granRoca
 * clears perm once a rock is caught.
 */
using UnityEngine;

public class gancho : MonoBehaviour {
	private float startTime;
	private bool grow;
	private bool shrink;
	public bool perm;
	public AudioSource sale;
	public AudioSource entra;


	void Update () {
		// The first press grows, since grow starts false; a press midway restarts from the far
		// end, not from the current size.
		if(Input.GetKeyDown(KeyCode.X) && perm){
			if(grow){
				grow = false;
				shrink = true;
				startTime = Time.time;
				sale.Play();
			}
			else{
				shrink = false;
				grow = true;
				startTime = Time.time;
				entra.Play();
			}
		}
			
	}

	void FixedUpdate () {
		if(grow){
			// Lerp clamps time, so after one second the scale holds at its end value while the
			// flag keeps rewriting it each physics step.
			float growX = Mathf.Lerp(0,1, Time.time-startTime);
			float growY = Mathf.Lerp(0,0.3f, Time.time-startTime);
			float growZ = Mathf.Lerp(0,1, Time.time-startTime);
			transform.localScale = new Vector3(growX,growY,growZ);
		}
		if(shrink){
			float growX = Mathf.Lerp(1,0, Time.time-startTime);
			float growY = Mathf.Lerp(0.3f,0, Time.time-startTime);
			float growZ = Mathf.Lerp(1,0, Time.time-startTime);
			transform.localScale = new Vector3(growX,growY,growZ);
		}
	}
}
