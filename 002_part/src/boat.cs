using UnityEngine;

/// <summary>
/// The boat's control: the arrow keys steer it while it rides the water's surface, the level that
/// distance measures each key's label from.
/// </summary>
public class boat : MonoBehaviour {

	public float speed = 3;
	public float angle = 45;

	void Update () {
		transform.Translate(Input.GetAxis("Vertical") * Vector3.forward * speed * Time.deltaTime);
		transform.Rotate(Input.GetAxis("Horizontal") * Vector3.up * angle * Time.deltaTime);
		Transform water = waterControl.WC.transform;
		transform.position = new Vector3(transform.position.x, water.position.y + 12.5f, transform.position.z);
	}
}
