/*
 * Each frame, moves this object to the world point under the mouse at its current depth from the
 * main camera.
 */
using UnityEngine;

public class followMouse : MonoBehaviour {

    void Update() {
        Vector3 objectActPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, objectActPos.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);

        transform.position = curPosition;
    }
}
