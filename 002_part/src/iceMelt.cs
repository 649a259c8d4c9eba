/*
 * Shrinks the object from scale 6 to 0 over three seconds while lowering it, then calls
 * end6.E6.act to continue the sequence.
 */
using UnityEngine;

public class iceMelt : MonoBehaviour {
	private bool melt;
	private float StartTime;
	private Vector3 pos;
	// Use this for initialization
	void Start () {
		melt = true;
		StartTime = Time.time;
		pos = transform.position;
	}
	
	void FixedUpdate () {
		if(melt){
			float size = Mathf.Lerp(6,0,(Time.time-StartTime)/3);	
			transform.localScale = new Vector3(size,size,size);
			// The drop is 3 - size/2: 0 at size 6, 2 at size 2 and 3 at size 0.
			transform.position = new Vector3(pos.x,pos.y - (3 - (size/2)),pos.z);
			// Lerp clamps at three seconds, so size reaches exactly 0 and act runs once.
			if(size == 0){
				melt = false;
				end6.E6.act();
			}
		}
	}
}
