/*
 * The first cuboH entry increments lever.L.index, then this collider is disabled.
 */
using UnityEngine;

public class wControl : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		
		
		if (other.tag == "cuboH")
		{
			collider.enabled = false;
			lever.L.index ++;
		}
	}
}
