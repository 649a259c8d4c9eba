/*
 * Each physics step predicts the body's up axis from its angular velocity and pushes it back
 * toward world up with torque.
 */
using UnityEngine;

public class Estabilizar : MonoBehaviour {

	public float stability = 0.3f;
	public float speed = 2;
	
	void FixedUpdate () {

		Vector3 predictedUp = Quaternion.AngleAxis(
		    rigidbody.angularVelocity.magnitude * Mathf.Rad2Deg * stability / speed,
		    rigidbody.angularVelocity
		    ) * transform.up;
 
		Vector3 torqueVector = Vector3.Cross(predictedUp, Vector3.up);
 
		rigidbody.AddTorque(torqueVector * speed * speed);
	}
}
