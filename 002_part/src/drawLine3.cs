/*
 * Draws a black editor gizmo line from this object to next.
 */
using UnityEngine;

public class drawLine3 : MonoBehaviour {

	public Transform next;

	void OnDrawGizmos(){
		Gizmos.color = Color.black;
		Gizmos.DrawLine (transform.position, next.position);
	}
}
