/*
 * Halts an entering Car and disables its moveW and this collider; raises eCinetica.EC.show unless
 * last is set.
 */
using UnityEngine;

public class stop2 : MonoBehaviour {

	public bool last;
	
	void OnTriggerEnter (Collider other) {
		
		
		if (other.tag == "Car")
		{
			other.rigidbody.velocity = Vector3.zero;
			other.GetComponent<moveW>().enabled = false;
			collider.enabled = false;
			if(last)
				{}
			else
				eCinetica.EC.show = true;
		}
	}
}
