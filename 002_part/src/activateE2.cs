/*
 * When the player enters this trigger, it stops the player and the walk sound, swaps from CamP to
 * CamC, hides the map and shows a text panel from OnGUI. Pressing the panel's accept button closes
 * it and enables Ejercicio1 on cuadro.
 */
using UnityEngine;

public class activateE2 : MonoBehaviour {

    public GameObject cuadro;

    public GameObject CamP;
    public GameObject CamC;

    public GameObject mapa;

    bool show = false;

    public string text;

    public GUIStyle aceptar;
    public Texture2D fondo;

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") {
            // Turning off this trigger's collider keeps the sequence from running again.
            collider.enabled = false;

            CamP.SetActive(false);
            CamC.SetActive(true);
            GameObject.Find("Walk").audio.Stop();

            other.GetComponent<BotControlScript>().enabled = false;

            // Zeroing Speed and Direction stops the walk animation while the control script is
            // off.
            other.GetComponent<Animator>().SetFloat("Speed", 0);
            other.GetComponent<Animator>().SetFloat("Direction", 0);

            desActive();

            show = true;
        }
    }

    void desActive() {
        mapa.SetActive(false);
    }

    void OnGUI() {
        if (show) {
            info();
        }
    }

    void info() {
        // Font sizes scale with screen size using integer division, e.g. 1920x1080 gives 3000/90 =
        // 33 for labels and 3000/100 = 30 for buttons.
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 6, Screen.width / 3, Screen.height / 3), fondo);

        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 7, Screen.height / 2.4f, Screen.width / 3.5f, Screen.height / 6), text);

        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.7f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty, aceptar)) {
            show = false;
            cuadro.GetComponent<Ejercicio1>().enabled = true;
        }
    }
}
