using UnityEngine;

public class atmosfera : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Turns the object slowly backward about its x axis, 2 degrees per second.
		transform.Rotate(Vector3.right * Time.deltaTime*-2);
	}
}
