/*
 * Each physics step moves this object a fraction toward moveTo, if set.
 */
using UnityEngine;

public class moveClouds : MonoBehaviour {

	public Transform moveTo;
	
	public float smooth = 3;
	
	private void FixedUpdate () {
		if(moveTo){
			transform.position = Vector3.Lerp(transform.position, moveTo.position, Time.deltaTime * smooth);
		}	
	}
}
