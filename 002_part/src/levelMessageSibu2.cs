/*
 * Plays the same sibuP speech sequence at level start, with two differences. It first places the
 * player at newPosPlayer. Instead of ending with a prompt, it fades the screen to the fade texture
 * and loads the scene named by level. Start waits for the player, action sets the movement flags
 * read by FixedUpdate and the display flags read by OnGUI, and StartTime, stamped when action
 * ends, drives the fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class levelMessageSibu2 : MonoBehaviour {
	
	public GUISkin skin;
	public Transform sibuP, cam, sibuPos1, sibuPos2, newPosPlayer;
	private GameObject player;
	private bool show, show2, move, move2;
	public string text2;
	public GUIStyle aceptar;
	public float smooth = 3f;
	private string chat;
	public string[] text;
	public float t1 = 1.5f;
	public float t2 = 10f;
	/// <summary>
	/// Time.time when the fade begins; it is set only at the end of action.
	/// </summary>
	float StartTime;
	public Texture2D fade;
	public string level;
	
	IEnumerator Start () {
		while (!GameObject.FindWithTag("Player")){
			yield return 0;
		}
		yield return new WaitForSeconds(0.5f);
		player = GameObject.FindWithTag("Player");
		player.GetComponent<BotControlScript>().enabled = false;
		player.GetComponent<Animator>().SetFloat("Speed", 0);
		player.GetComponent<Animator>().SetFloat("Direction", 0);
		// The player is placed before the camera switch, so the speech always starts with the
		// player at newPosPlayer.
		player.transform.position = newPosPlayer.position;
		player.transform.rotation = newPosPlayer.rotation;
		cam.GetComponent<ThirdPersonCameraP>().enabled = false;
		StartCoroutine(action());
	}
	
	void FixedUpdate () {
		if (move){
			sibuP.position = Vector3.Lerp(sibuP.position, sibuPos1.position, Time.deltaTime * smooth);
		}
		if (move2){
			sibuP.position = Vector3.Lerp(sibuP.position, sibuPos2.position, Time.deltaTime * smooth);
		}
	}
	
	void OnGUI(){
		GUI.skin = skin;
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 110;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) / 110;
		if (show){speak();}
		if (show2){dialogGo();}
	}
	
	IEnumerator action (){
		sibuP.position = sibuPos2.position;
		sibuP.rotation = sibuPos2.rotation;
		move = true;
		Transform pos = GameObject.Find("CamPos").transform;
		Vector3 ini = pos.position;
		pos.localPosition = new Vector3 (pos.localPosition.x, pos.localPosition.y, pos.localPosition.z - 10);
		pos.position = ini;
		sibuP.GetComponent<Animator>().SetBool("ademan", true);
		cam.GetComponent<ThirdPersonCameraP>().enabled = false;
		cam.GetComponent<cameraRot>().enabled = true;
		show = true;
		audio.Play();
		StartCoroutine(sub());
		// The speech lasts t2 × text.Length; four lines at 10 s give 40 s, with the first line
		// appearing after t1.
		yield return new WaitForSeconds(t2 * text.Length);
		show = false;
		move = false;
		move2 = true;		
		yield return new WaitForSeconds(2);
		move2 = false;
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
		Camera.main.GetComponent<cameraRot>().enabled = false;
		show2 = true;
		// This is set in the same coroutine step as show2, so the first fade pass sees alpha near
		// 0.
		StartTime = Time.time;
	}
	
	void dialogGo(){
		Color col = GUI.color;
		// Mathf.Lerp clamps its third argument to 0..1, so alpha rises linearly from 0 to 1 over
		// one second; 0.25 s after StartTime gives 0.25.
		col.a = Mathf.Lerp(0f, 1f, Time.time - StartTime);
		GUI.color = col;
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), fade);
		// The exact comparison holds because the clamped Lerp returns exactly 1 once a full second
		// has passed. The level loads on the first GUI pass after that.
		if (col.a == 1){
			Application.LoadLevel(level);
		}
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
		yield return new WaitForSeconds(t1);
		for (int i = 0; i < text.Length ; i++){
			chat = text[i];
			yield return new WaitForSeconds(t2);
		}		
	}
}
