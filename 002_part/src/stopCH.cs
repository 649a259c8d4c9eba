/*
 * Snaps an entering cuboH object onto this transform, makes it a trigger and clears lever.L.moveC.
 */
using UnityEngine;

public class stopCH : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		
			
		if (other.tag == "cuboH")
		{
			other.collider.isTrigger = true;
			lever.L.moveC = false;
			other.transform.position = transform.position;
			other.transform.rotation = transform.rotation;
		}
	}

}
