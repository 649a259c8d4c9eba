/*
 * Lets the user drag this object with the mouse while X is held, and makes the player's
 * lookAtPiece aim at it. Update caches the Player-tagged object and reads the X key each frame.
 * OnMouseDown stores the object's screen depth and grab offset, OnMouseDrag moves the object at
 * that depth and turns IK on, and OnMouseUp turns it off.
 */
using UnityEngine;

public class GizmosController : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject player;

    bool presetX = false;

    void Update() {
        // Searches again each frame until a Player-tagged object exists, so the player may appear
        // after this component starts.
        if (!player) {
            if (GameObject.FindWithTag("Player")) {
                player = GameObject.FindWithTag("Player");
            }
        }

        if (Input.GetKey(KeyCode.X)) {
            presetX = true;
        } else {
            presetX = false;
        }
    }

    void OnMouseDown() {
        if (presetX) {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// The offset keeps the grabbed point under the cursor while dragging.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		}
	}

	void OnMouseDrag() {
        if (presetX) {
			Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = curPosition;
            player.GetComponent<lookAtPiece>().SetLook(transform);
            player.GetComponent<lookAtPiece>().ikActive = true;
        } else {
            player.GetComponent<lookAtPiece>().ikActive = false;
        }
    }

    void OnMouseUp() {
        player.GetComponent<lookAtPiece>().ikActive = false;
    }
}
