/*
 * Animates a lever and an ice cube after MPalanca is called. The lever rotation eases toward
 * newPosP, and the cube moves toward newPosC[index] at smooth*20 units per second. L exposes the
 * most recently awakened instance.
 */
using UnityEngine;

public class lever : MonoBehaviour {

	public static lever L;
	public Transform palanca;
	public Transform cuboHielo;
	public Transform newPosP;
	public Transform[] newPosC;
	private  bool moveP;
	public bool moveC;
	public int index;

	public GameObject cToCar;
	
	public float smooth=3;

	private void Awake() {
		L = this;
	}
	
	private void FixedUpdate () {
		if(moveP){
			palanca.rotation = Quaternion.Lerp(palanca.rotation, newPosP.rotation, Time.deltaTime * smooth);
		}	

		if(moveC){
			// With smooth 3 the cube moves 60 units per second. index picks which target it heads
			// for.
			cuboHielo.position = Vector3.MoveTowards(cuboHielo.position, newPosC[this.index].position, Time.deltaTime * smooth * 20);
		}
	}

	public void MPalanca(){
		moveP = true;
		moveC = true;
	}
}
