using UnityEngine;

public class showEnun : MonoBehaviour {
	public string enumeracion;
	public GameObject pos;

	void OnMouseDown(){
		// Clicking this object hands its text, itself and the linked position to the ladder
		// singleton.
		ladder.L.setEnun (enumeracion, gameObject, pos);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
