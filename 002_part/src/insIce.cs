/*
 * Holds the Player still behind a centred panel until the accept button is pressed. Start waits
 * each frame until an object tagged Player exists. It then disables that object's BotControlScript
 * and zeroes the Animator Speed and Direction so the character stops in place, and sets show.
 * OnGUI draws the panel only while show is set. The button gives control back and destroys this
 * object.
 */
using UnityEngine;
using System.Collections;

public class insIce : MonoBehaviour {

	public string text;
	public Texture2D fondo;
	public GUIStyle aceptar;
	private bool show;
	public GameObject player;

	private IEnumerator Start () {
		while(!GameObject.FindWithTag("Player"))
			yield return 0;
		
		player = GameObject.FindWithTag("Player");
		player.GetComponent<BotControlScript>().enabled = false;
		player.GetComponent<Animator>().SetFloat("Speed", 0);
		player.GetComponent<Animator>().SetFloat("Direction", 0);
		show = true;
	}

	private void OnGUI(){
		if(show){
			info();
		}
	}

	private void info(){
		// Font sizes scale with screen size using integer division, e.g. 1920x1080 gives
		// (1920+1080)/110 = 27 for labels.
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/110;
		GUI.skin.button.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		GUI.DrawTexture( new Rect(Screen.width/2 - Screen.width/6, Screen.height/2 - Screen.height/6, Screen.width/3, Screen.height/3), fondo );
		GUI.Label( new Rect( Screen.width/2 - Screen.width/7, Screen.height/2 - Screen.height/12, Screen.width/3.5f, Screen.height/6 ), text );
	
		if( GUI.Button( new Rect( Screen.width/2 - Screen.width/15.56f, Screen.height/1.7f, Screen.width/7.78f, Screen.height/18.94f), string.Empty, aceptar ) ){
			player.GetComponent<BotControlScript>().enabled = true;
			show = false;
			Destroy(this.gameObject);
		}
	}
}
