/*
 * When a Car enters, disables this collider so it fires once and freezes the car as kinematic. It
 * then passes the ans flags and the bloqueo object to eCinetica.EC; finish also activates end.
 */
using UnityEngine;

public class stopPoints : MonoBehaviour {

	public GameObject car;
	public GameObject bloqueo;
	public GameObject end;
	public bool ans2;
	public bool ans3;
	public bool ans4;
	public bool finish;
	
	void OnTriggerEnter (Collider other) {
		
		
		if (other.tag == "Car")
		{
			Vector3 position = new Vector3(car.transform.position.x ,car.transform.position.y + 0.3f,car.transform.position.z);
			collider.enabled = false;
			eCinetica.EC.desActivateAll();
			car.rigidbody.velocity = Vector3.zero;
			car.rigidbody.isKinematic = true;
			eCinetica.EC.show3 = ans2;
			eCinetica.EC.show4 = ans3;
			eCinetica.EC.show5 = ans4;
			eCinetica.EC.setBloqueo(bloqueo);
			
			if(finish)
				end.SetActive(true);
		}
	}
}
