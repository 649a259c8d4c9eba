/*
 * When a Car-tagged collider enters, it turns car about its down axis at rot degrees/second for
 * rotT seconds, hiding eCinetica's display meanwhile. It then sleeps the car's rigidbody, enables
 * any impulseL here, deactivates this object if c, and disables itself.
 */
using UnityEngine;
using System.Collections;

public class rotateCar : MonoBehaviour {

	public float rot;
	public float rotT;
	private bool move;
	public bool c;
	public Transform car;
	
	private void FixedUpdate () {
		if(move){
			car.Rotate(Vector3.down * Time.deltaTime * this.rot);
		}	
	}
	
	private void OnTriggerEnter (Collider other) {
		if(other.tag =="Car"){
			StartCoroutine(startR());
		}
	}
	
	private IEnumerator startR(){
		move = true;
		eCinetica.EC.show = false;

		yield return new WaitForSeconds(rotT);
		eCinetica.EC.show = true;
		move = false;
		car.rigidbody.Sleep();
		if(this.GetComponent<impulseL>()){
			this.GetComponent<impulseL>().enabled = true;
		}
		if(c){
			this.collider.enabled = true;
			this.gameObject.SetActive(false);
		}
		
		this.enabled = false;
	}
	

}
