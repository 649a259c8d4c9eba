/*
 * Plays a two-part scripted speech once a Player-tagged object exists. Player input is switched
 * off, the player is moved to newPos, and two audio clips play while the sub and sub2 coroutines
 * change the subtitle text. OnGUI draws the subtitle bar while show is set and, after the speech,
 * a prompt while show2 is set. The prompt's button hands control back. Timing is fixed at 38 s for
 * the first clip and 12.878 s for the second, whatever the clip lengths or subtitle counts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class desAgain : MonoBehaviour {
	public GUISkin skin;
	private string chat;
	public string[] text, text2;
	public Transform cam, sacerdotiza, newPos;
	private GameObject player;
	private bool show, show2;
	public AudioClip audio1, audio2;
	public GUIStyle aceptar;
	
	IEnumerator Start () {
		// Polls once per frame until the player has spawned, then looks it up again to keep a
		// reference.
		while (!GameObject.FindWithTag("Player")){
			yield return 0;
		}
		player = GameObject.FindWithTag("Player");
		player.GetComponent<BotControlScript>().enabled = false;
		player.GetComponent<Animator>().SetFloat("Speed", 0);
		player.GetComponent<Animator>().SetFloat("Direction", 0);
		StartCoroutine(action());
	}
	
	void OnGUI(){
		GUI.skin = skin;
		// Font size scales with the screen; for example 1920 + 1080 = 3000, and integer division
		// by 110 gives 27.
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 110;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) / 110;
		if (show){speak();}
		if (show2){dialogGo();}
	}
	
	IEnumerator action(){
		sacerdotiza.GetComponent<Animator>().SetBool("ademan", true);				
		Transform cpos = GameObject.Find("CamPos").transform;
		// Pushes the camera anchor 5 units forward in local space; the end of the scene moves it
		// back along the same local axis.
		cpos.transform.localPosition = new Vector3 (cpos.localPosition.x, cpos.localPosition.y, cpos.localPosition.z + 5);
		player.transform.position = newPos.transform.position;
		player.transform.rotation = newPos.transform.rotation;
		yield return new WaitForSeconds (1);
		show = true;
		audio.clip = audio1;
		audio.Play();
		StartCoroutine(sub());	
		// sub runs alongside this wait. At 7.6 s per line, five lines of text span the 38 s (5 ×
		// 7.6 = 38).
		yield return new WaitForSeconds (38);
		audio.Stop();
		show = false;
		yield return new WaitForSeconds (0.5f);
		show = true;
		audio.clip = audio2;
		audio.Play();
		StartCoroutine(sub2());
		// At 6.439 s per line, two lines of text2 fill this wait exactly (2 × 6.439 = 12.878).
		yield return new WaitForSeconds (12.878f);
		audio.Stop();
		show = false;
		sacerdotiza.GetComponent<Animator>().SetBool("ademan", false);				
		// Moves the camera anchor back by the same 5 units it was pushed forward, restoring its
		// local z.
		cpos.transform.localPosition = new Vector3 (cpos.localPosition.x, cpos.localPosition.y, cpos.localPosition.z - 5);
		show2 = true;
	} 
	
	void dialogGo(){
		GUI.Box(new Rect (Screen.width / 2 - Screen.width / 4.26f , Screen.height / 1.225f , Screen.width / 2.13f , Screen.height / 5.4f), string.Empty);	
		GUI.Label(new Rect (Screen.width / 2 - Screen.width / 5, Screen.height / 1.3f , Screen.width / 2.5f , Screen.height / 5), "Ahora regresa al altar");						
		// Only this click re-enables BotControlScript. show2 is never set again afterwards, so the
		// prompt appears once.
		if(GUI.Button(new Rect (Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.08f , Screen.width / 7.78f , Screen.height / 18.94f) , string.Empty, aceptar )){
			player.GetComponent<BotControlScript>().enabled = true;
			show2 = false;
		}
	}
	
	void speak(){
		// The bar is drawn with the default skin. The custom skin is then restored for the label,
		// whose font uses the larger /90 scale instead of OnGUI's /110.
		GUI.skin = null;
		GUI.Box (new Rect(0,Screen.height - Screen.height / 6,Screen.width, Screen.height / 6f), "");
		GUI.skin = skin;
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width/2 - Screen.width / 2.06f, Screen.height - Screen.height / 6, Screen.width / 1.03f, Screen.height / 6 ),chat );
	}
	
	IEnumerator sub(){
		for (int i = 0; i < text.Length ; i++){
			chat = text[i];
			yield return new WaitForSeconds(7.6f);
		}		
	}
	
	IEnumerator sub2(){
		for (int i = 0; i < text2.Length ; i++){
			chat = text2[i];
			yield return new WaitForSeconds(6.439f);
		}
	}
}
