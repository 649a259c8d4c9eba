/*
 * Freezes the Player behind a centred panel once an object tagged Player exists. Start disables
 * BotControlScript and zeroes the Animator Speed and Direction before show is set, so the panel
 * never appears without the freeze. Pressing accept re-enables player control. It also starts the
 * message sequence on d4, activates rockP and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class insPalanca : MonoBehaviour {
	
	public string text;
	public Texture2D fondo;
	public GUIStyle aceptar;
	private bool show;
	public GameObject player;
	public GameObject rockP;
	
	private IEnumerator Start () {
		// Polls once per frame, so the panel waits for a Player spawned later.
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
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/110;
		GUI.skin.button.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		GUI.DrawTexture( new Rect(Screen.width/2 - Screen.width/6, Screen.height/2 - Screen.height/6, Screen.width/3, Screen.height/3), fondo );
		GUI.Label( new Rect( Screen.width/2 - Screen.width/7, Screen.height/2 - Screen.height/12, Screen.width/3.5f, Screen.height/6 ), text );
		
		if( GUI.Button( new Rect( Screen.width/2 - Screen.width/15.56f, Screen.height/1.7f, Screen.width/7.78f, Screen.height/18.94f), string.Empty, aceptar ) ){
			player.GetComponent<BotControlScript>().enabled = true;
			show = false;
			GameObject.Find("d4").GetComponent<messageC>().enabled = true;
			// rockP stays inactive until the instructions are dismissed.
			rockP.SetActive(true);
			Destroy(this.gameObject);
		}
	}
}
