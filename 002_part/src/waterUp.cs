/*
 * Raises this object toward newPos. The Lerp fraction (Time.time - StartTime)/3 reaches 1 after
 * three seconds, and movement stops once the heights match.
 */
using UnityEngine;

public class waterUp : MonoBehaviour {
	
	float StartTime;
	bool up;
	
	public Transform newPos;

	// Use this for initialization
	void Start () {
		
		up = true;
		StartTime = Time.time;
	}
	
	void FixedUpdate () {
		
		if(up)
			{
				transform.position = Vector3.Lerp(transform.position, newPos.position,(Time.time - StartTime)/3);
				if(Mathf.Approximately(transform.position.y, newPos.position.y))
					up = false;
				
			}
	}
}
