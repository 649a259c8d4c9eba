/*
 * While X is held, it hides the system cursor and draws its own: the grab texture while the left
 * button is down, the normal one otherwise.
 */
using UnityEngine;

public class cursor : MonoBehaviour {
    public Texture grab;
    public Texture normal;
    public float sizeX;
    public float sizeY;

    bool presetX = false;

    void Update() {
        if (Input.GetKey(KeyCode.X)) {
            presetX = true;
            Screen.showCursor = false;
        } else {
            presetX = false;
            Screen.showCursor = true;
        }
    }

    void OnGUI() {
        if (presetX && Input.GetMouseButton(0)) {
            // GUI y runs downward, so the mouse y is flipped against the screen height.
            GUI.DrawTexture(new Rect(Input.mousePosition.x - sizeX / 3.8f, Screen.height - Input.mousePosition.y - sizeY / 8f, sizeX, sizeY), grab);
        } else if (presetX) {
            GUI.DrawTexture(new Rect(Input.mousePosition.x - sizeX / 3.8f, Screen.height - Input.mousePosition.y - sizeY / 8f, sizeX, sizeY), normal);
        }
    }
}
