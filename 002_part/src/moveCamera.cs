/*
 * Rocks the object about its x axis. A coroutine steps change through 0 to 3 every 0.3 seconds,
 * and FixedUpdate tilts one way in phases 3 and 0 and back in phases 1 and 2.
 */
using UnityEngine;
using System.Collections;

public class moveCamera : MonoBehaviour {
	private bool loop;
	private int change;

	IEnumerator Start(){
		while (!loop) {
			yield return new WaitForSeconds (.3f);
			if (change == 0) {
				change = 1;
			} else if (change == 1) {
				change = 2;
			} else if (change == 2) {
				change = 3;
			} else if (change == 3) {
				change = 0;
			}
		}
	}

	void FixedUpdate(){
		if (change == 0) {
			transform.Rotate(Time.deltaTime*0.5f, 0, 0);
		} else if (change == 1) {
			transform.Rotate(-Time.deltaTime*0.5f, 0, 0);
		}else if (change == 2) {
			transform.Rotate(-Time.deltaTime*0.5f, 0, 0);
		} else if(change == 3){
			transform.Rotate(Time.deltaTime*0.5f, 0, 0);
		}
	}
}
