/*
 * Spins each wheel about its local down axis at 75 degrees/second.
 */
using UnityEngine;

public class moveW : MonoBehaviour {

    public Transform[] wheels;

    private void FixedUpdate () {
        for (int i = 0; i < wheels.Length; i++) {
            wheels[i].Rotate(Vector3.down * Time.deltaTime * 75);
        }
    }
}
