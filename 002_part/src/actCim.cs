/*
 * Activates the cimarrona object on player entry, then removes this trigger.
 */
using UnityEngine;

public class actCim : MonoBehaviour {
	public GameObject cimarrona;

	void OnTriggerEnter (Collider other) {
		if(other.tag == "Player"){
			cimarrona.SetActive(true);
			Destroy(gameObject);
		}
	}
}
