using UnityEngine;

public class delay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// The attached audio source begins playing two seconds after this object starts.
		audio.PlayDelayed(2);
		
	}
	

}
