/*
 * Halts a Car entering the trigger, disables its moveW, raises eCinetica.EC.show, then deactivates
 * itself.
 */
using UnityEngine;

public class stop : MonoBehaviour {


	void OnTriggerEnter (Collider other) {
		
		
		if (other.tag == "Car")
		{
			other.rigidbody.velocity = Vector3.zero;
			
			
			eCinetica.EC.show = true;
			other.GetComponent<moveW>().enabled = false;
			gameObject.SetActive(false);
		}
	}
}
