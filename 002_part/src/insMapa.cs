/*
 * After a delay of t seconds, freezes the Player-tagged object and shows a centred panel with text
 * and an accept button. Start's coroutine disables BotControlScript and zeroes the Animator's
 * Speed and Direction, then sets show, which OnGUI checks on every GUI pass before calling info.
 * Pressing the button restores BotControlScript and destroys this object.
 */
using System.Collections;
using UnityEngine;

public class insMapa : MonoBehaviour
{
	private IEnumerator Start()
	{
		yield return new WaitForSeconds(t);
		this.player = GameObject.FindWithTag("Player");
		this.player.GetComponent<BotControlScript>().enabled = false;
		this.player.GetComponent<Animator>().SetFloat("Speed", 0f);
	    this.player.GetComponent<Animator>().SetFloat("Direction", 0f);
		this.show = true;
		yield break;
	}

	private void OnGUI()
	{
		if (this.show)
		{
			this.info();
		}
	}

	private void info()
	{
        // Font size scales with the screen: 1920 by 1080 gives 3000 / 100 = 30, using integer
        // division.
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 6, Screen.width / 3, Screen.height / 3), this.fondo);
		GUI.Label(new Rect(Screen.width / 2 - Screen.width / 7, Screen.height / 2.4f, Screen.width / 3.5f, Screen.height / 15), this.text);
		if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.7f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty, this.aceptar)){
		    show = false;
		    this.player.GetComponent<BotControlScript>().enabled = true;
		    Destroy(gameObject);
		}
	}

	public string text;

	public Texture2D fondo;

	public GUIStyle aceptar;

	private bool show;

	private GameObject player;
	
	public float t = 5f;
}
