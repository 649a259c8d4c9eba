/*
 * Each frame, shows the parent's rounded height above the "Agua" object's y plus 12.5, with a
 * screen-scaled font.
 */
using UnityEngine;

public class distance : MonoBehaviour {

    public Transform water;
    float waterPos;

    void Start() {
        water = GameObject.Find("Agua").transform;
    }

    void Update() {
        waterPos = water.position.y + 12.5f;
        GetComponent<TextMesh>().text = Mathf.Round(transform.parent.position.y - waterPos) + "";
        GetComponent<TextMesh>().fontSize = (Screen.width + Screen.height) / 100;
    }
}
