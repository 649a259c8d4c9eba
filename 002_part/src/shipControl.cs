/*
 * Moves this object from input every frame in one of two modes. Without totalControl, Horizontal
 * slides it along its local right axis. With totalControl, Vertical and Horizontal pitch and yaw
 * it at angle degrees/second, and Space pushes it forward at speed.
 */
using UnityEngine;

public class shipControl : MonoBehaviour {

	public bool totalControl;
	public float speed = 3;
    public float angle = 10;

	private void Update () {
		if(!totalControl){
	        transform.Translate(Input.GetAxis ("Horizontal") * Vector3.right * speed * Time.deltaTime);

			// World z is clamped to 128..136 after moving, e.g. z 140 is set back to 136.
			if(transform.position.z <= 128){
				transform.position = new Vector3(transform.position.x,transform.position.y,128);
			}else if(transform.position.z >= 136){
				transform.position = new Vector3(transform.position.x,transform.position.y,136);
			}
		}else{
			transform.Rotate(Input.GetAxis("Vertical") * Vector3.right * angle * Time.deltaTime);
			transform.Rotate(Input.GetAxis("Horizontal") * Vector3.up * angle * Time.deltaTime);
			if(Input.GetKey(KeyCode.Space)){
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
			}
		}
	}
	
	private void OnTriggerEnter (Collider other) {
		
		// A meteor that touches the ship is removed, and the shakeShip component on this object is
		// shaken.
		if(other.tag == "meteor"){
			Destroy(other.gameObject);
			this.GetComponent<shakeShip>().Shake();
		}
	}
	
}
