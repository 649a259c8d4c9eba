/*
 * Runs a trigger where the player can return the medallion. When a Player-tagged collider enters,
 * the player is frozen and moved to playerPos, the trigger is disabled, and a yes/no dialog opens.
 * "Si" starts up: Medallon and room activate, tlaloc glides toward tlalocPos while audio and timed
 * subtitles run, then glides toward tlalocPos2. The camera is then restored and a closing message
 * appears, whose button returns control. "No" returns control at once. Awake publishes the
 * instance through the static M.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class medallon2 : MonoBehaviour {

	/// <summary>
	/// Set in Awake. If several instances exist, it holds whichever woke last.
	/// </summary>
	public static medallon2 M;
	public GameObject Medallon, room;
	public GUISkin skin;
	private bool show, show2, go;
	public Transform tlaloc, tlalocPos, tlalocPos2, playerPos;
	private GameObject player;
	private bool move, move2;
	public string[] text;
	private string chat;
	public GUIStyle button, aceptar;
	public float smooth = 3f;
	
	void Awake () {
		M = this;
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player"){	
			other.GetComponent<BotControlScript>().enabled = false;
			other.GetComponent<Animator>().SetFloat("Speed", 0);
			other.GetComponent<Animator>().SetFloat("Direction", 0);
			other.transform.position = playerPos.position;
			other.transform.rotation = playerPos.rotation;
			player = other.gameObject;
			// The collider is disabled, so the dialog cannot start again from this trigger, even
			// after answering "No".
			collider.enabled = false;
			show = true;
		}
	}	

	void OnGUI(){
		GUI.skin = skin;
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 110;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) / 110;
		// The button style scales like the skin; 1280 + 720 = 2000, and integer division by 110
		// gives 18.
		button.fontSize = (Screen.width + Screen.height) / 110;
		if (show){dialog();}
		if (go){dialogGo();}
		if (show2){speak();}
	}
	
	void FixedUpdate () {
		if (move){
			// Each physics step covers Time.deltaTime × smooth of the remaining distance. With a
			// 0.02 s step and smooth 3 that is 6%, so tlaloc slows as it nears the target.
			tlaloc.position = Vector3.Lerp(tlaloc.position, tlalocPos.position, Time.deltaTime * smooth);
		}
		if (move2){
			tlaloc.position = Vector3.Lerp(tlaloc.position, tlalocPos2.position, Time.deltaTime * smooth);
		}
	}
	
	void dialog(){
		GUI.Box(new Rect (Screen.width / 2 - Screen.width / 4.26f , Screen.height / 1.225f , Screen.width / 2.13f , Screen.height / 5.4f), string.Empty);	
		GUI.Label(new Rect (Screen.width / 2 - Screen.width / 5, Screen.height / 1.3f , Screen.width / 2.5f , Screen.height / 5), "Deseas devolver el Medallon a su lugar?");						
		// up clears show on its first step, so the dialog is not drawn again and cannot start up a
		// second time.
		if(GUI.Button(new Rect (Screen.width/2.6f,Screen.height / 1.08f, Screen.width / 16, Screen.height / 20),"Si",button)){
			StartCoroutine(up());
		}
		// Answering "No" hides the dialog and restores control; with the trigger already disabled,
		// it does not reopen.
		if(GUI.Button(new Rect (Screen.width/1.8f,Screen.height / 1.08f, Screen.width / 16, Screen.height / 20),"No",button)){
			player.GetComponent<BotControlScript>().enabled = true;
			show = false;
		}		
	}
	
	void dialogGo(){
		GUI.Box(new Rect (Screen.width / 2 - Screen.width / 4.26f , Screen.height / 1.225f , Screen.width / 2.13f , Screen.height / 5.4f), string.Empty);	
		GUI.Label(new Rect (Screen.width / 2 - Screen.width / 5, Screen.height / 1.3f , Screen.width / 2.5f , Screen.height / 5), "Ahora que has devuelto el medallon debes regresar a la ciudad y buscar a tu decendiente");						
		if(GUI.Button(new Rect (Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.08f , Screen.width / 7.78f , Screen.height / 18.94f) , string.Empty, aceptar )){
			player.GetComponent<BotControlScript>().enabled = true;
			go = false;
		}
	}
	
	IEnumerator up (){
		move = true;
		show = false;
		tlaloc.GetComponent<Animator>().SetBool("ademan", true);
		Medallon.SetActive(true);
		room.SetActive(true);
		Transform pos = GameObject.Find("CamPos").transform;
		Vector3 ini = pos.position;
		pos.localPosition = new Vector3 (pos.localPosition.x, pos.localPosition.y, pos.localPosition.z - 10);
		pos.position = ini;
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = false;
		Camera.main.GetComponent<cameraRot>().enabled = true;
		show2 = true;
		audio.Play();
		StartCoroutine(sub());
		// sub shows each line for 8.16325 s, so four lines fill this wait exactly (4 × 8.16325 =
		// 32.653).
		yield return new WaitForSeconds(32.653f);
		show2 = false;
		move = false;		
		// move is cleared before move2 is set, so FixedUpdate pulls tlaloc toward one target at a
		// time.
		move2 = true;
		yield return new WaitForSeconds(2);
		move2 = false;
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
		Camera.main.GetComponent<cameraRot>().enabled = false;
		// The closing message appears only after the return glide and the camera handoff back to
		// ThirdPersonCameraP.
		go = true;
	}
	
	void speak(){
		GUI.skin = null;
		GUI.Box (new Rect(0,Screen.height - Screen.height / 6 ,Screen.width, Screen.height / 6f), "");
		GUI.skin = skin;
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width/2 - Screen.width / 2.06f, Screen.height - Screen.height / 6, Screen.width / 1.03f, Screen.height / 6 ),chat );
	}
	
	IEnumerator sub(){
		for (int i = 0; i < text.Length ; i++){
			chat = text[i];
			yield return new WaitForSeconds(8.16325f);
		}		
	}
}
