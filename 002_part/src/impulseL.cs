/*
 * On start, enables moveW on car, closes eCinetica's first panel and pushes car forward with a
 * force of 5 each physics step for impT seconds.
 */
using UnityEngine;
using System.Collections;

public class impulseL : MonoBehaviour {
	private bool move;
	public Rigidbody car;
	public float impT;
	
	IEnumerator Start () {
		move = true;
		car.GetComponent<moveW>().enabled = true;
		eCinetica.EC.show = false;
		yield return new WaitForSeconds(impT);
		move = false;
	}
	
	void FixedUpdate () {
		if(move){
			car.AddForce(car.transform.forward * 5);
		}
	}
}
