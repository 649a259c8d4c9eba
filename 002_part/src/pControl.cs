/*
 * Calls lever.L.MPalanca when hit by a rocaP-tagged object.
 */
using UnityEngine;

public class pControl : MonoBehaviour {

	private void OnCollisionEnter (Collision other) {
		Debug.Log("coll");
		if(other.gameObject.tag == "rocaP"){
			lever.L.MPalanca();
		}
	}
}
