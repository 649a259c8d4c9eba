/*
 * Draws three image buttons sized to the screen: two save a character index and load the story
 * scene, the third opens another menu.
 */
using System;
using UnityEngine;

[Serializable]
public class select_character : MonoBehaviour
{
    public GUISkin skin;
    public GUIStyle button1;
    public GUIStyle button2;
    public GUIStyle button3;

    public virtual void OnGUI()
    {
        GUI.skin = skin;
        // On a 1000-pixel-wide screen this button starts 20 pixels in and is about 247 wide.
        if (GUI.Button(new Rect(Screen.width / 50, Screen.height / 6.8f, Screen.width / 4.04f, Screen.height / 1.12f), string.Empty, button1))
        {
            PlayerPrefs.SetInt("Personaje", 0);
            Application.LoadLevel("story");
        }

        if (GUI.Button(new Rect(Screen.width / 1.4f, Screen.height / 6.8f, Screen.width / 4.04f, Screen.height / 1.12f), string.Empty, button2))
        {
            PlayerPrefs.SetInt("Personaje", 1);
            Application.LoadLevel("story");
        }

        // Half of Screen.width / 3.7 is Screen.width / 7.4, so this button is centered
        // horizontally.
        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 7.4f, Screen.height / 1.15f, Screen.width / 3.7f, Screen.height / 9.4f), string.Empty, button3))
        {
            Application.LoadLevel("history_menu");
        }
    }
}
