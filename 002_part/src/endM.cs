/*
 * As soon as it starts, it shows a text panel and resets the camPos pivot to ini's local position
 * and rotation. Pressing accept re-enables the player's BotControlScript and destroys this object.
 */
using UnityEngine;

public class endM : MonoBehaviour {

    public string text;
    public Texture2D fondo;
    public GUIStyle aceptar;

    bool show = false;

    GameObject player;
    public Transform camPos, ini;

    void Start() {
        // The player is looked up only once here, so a Player-tagged object must already exist
        // when this starts.
        player = GameObject.FindWithTag("Player");

        show = true;

        camPos.localPosition = ini.localPosition;
        camPos.localRotation = ini.localRotation;
    }

    void OnGUI() {
        if (show) {
            info();
        }
    }

    void info() {
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 6, Screen.width / 3, Screen.height / 3), fondo);

        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 7, Screen.height / 2.4f, Screen.width / 3.5f, Screen.height / 20), text);

        // The accept button is centered: its width is Screen.width/7.78 and its left edge sits
        // half that width left of center.
        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.7f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty, aceptar)) {
            show = false;
            player.GetComponent<BotControlScript>().enabled = true;
            Destroy(gameObject);
        }
    }

}
