/*
 * Runs the same timed cutscene as Sula, with ThirdPersonCamera in place of ThirdPersonCameraP and
 * a 9.482 s speech phase. After the character eases back to sulaPos2, murcielago is snapped to
 * murPos. The closing dialog shows a fixed message, and its button only returns control to the
 * player. The flags set by action are read by FixedUpdate for the easing and by OnGUI for drawing.
 */
using UnityEngine;
using System.Collections;

public class SulaBien : MonoBehaviour {
	public GUISkin skin;
	private string chat;
	public string[] text;
	public Transform sulaP;
	public Transform cam;
	public Transform sulaPos1,sulaPos2;
	private GameObject player;
	private bool show=false,show2=false,move=false,move2=false;
	public float smooth=3.0F;
	public Transform murcielago,murPos;

	void Start(){
		player=GameObject.FindWithTag ("Player");
		player.GetComponent<BotControlScript>().enabled=false;
		player.GetComponent<Animator> ().SetFloat ("Speed",0.0f);
		player.GetComponent<Animator> ().SetFloat ("Direction",0.0f);
		cam.GetComponent<ThirdPersonCamera> ().enabled = false;
		StartCoroutine (action ());
	}//Start


	void FixedUpdate(){
		// action never sets both flags at once, since it clears move before setting move2, so only
		// one target pulls at a time.
		if(move) sulaP.position=Vector3.Lerp(sulaP.position, sulaPos1.position , Time.deltaTime * smooth);
		if(move2) sulaP.position=Vector3.Lerp(sulaP.position, sulaPos2.position , Time.deltaTime * smooth);
	}//FixedUpdate

	void OnGUI () {
		GUI.skin = skin;
		GUI.skin.label.fontSize=(Screen.width+Screen.height)/110;
		GUI.skin.button.fontSize=(Screen.width+Screen.height)/110;

		if (show) speak ();
		if(show2) dialogGo();
	}//OnGUI

	IEnumerator action(){

		sulaP.position = sulaPos2.position;
		sulaP.rotation = sulaPos2.rotation;
		move = true;
		Transform pos=GameObject.Find ("CamPos").transform;
		Vector3 ini = pos.position;
		pos.localPosition = new Vector3 (pos.localPosition.x, pos.localPosition.y, pos.localPosition.z - 10.0F);
		pos.position = ini;
		yield return new WaitForSeconds (1.0f);
		sulaP.GetComponent<Animator> ().SetBool ("ademan", true);
		cam.GetComponent<ThirdPersonCamera> ().enabled = false;
		cam.GetComponent<cameraRot> ().enabled = true;
		show = true;
		audio.Play ();
		StartCoroutine (sub ());
		// The subtitle interval in sub equals this wait, so in practice only the first entry is
		// seen before show is cleared.
		yield return new WaitForSeconds (9.482f);
		show = false;
		move = false;
		move2 = true;
		yield return new WaitForSeconds (2.0f);
		move2 = false;
		// Runs only after the character has finished returning; both position and rotation are
		// copied from murPos.
		murcielago.position = murPos.position;
		murcielago.rotation = murPos.rotation;
		Camera.main.GetComponent<ThirdPersonCamera> ().enabled = true;
		Camera.main.GetComponent<cameraRot> ().enabled = false;
		show2 = true;
	}

	void dialogGo(){

		//Dialog Box
		GUI.Box(new Rect(Screen.width/2-Screen.width/4.260F,Screen.height/1.225F,Screen.width/2.13F,Screen.height/5.4F),string.Empty);
		GUI.Label(new Rect(Screen.width/2-Screen.width/5,Screen.height/1.3F,Screen.width/2.5F,Screen.height/5),"Tome el Simbolo del Muercielago ");
		// The button is centred: its width is width/16, so its left edge is width/32 left of the
		// middle.
		if(GUI.Button(new Rect(Screen.width/2-Screen.width/32,Screen.height/1.08F,Screen.width/16,Screen.height/20),"Aceptar")){
			//Return to the game
			player.GetComponent<BotControlScript>().enabled=true;
			show2=false;
		}
	}

	void speak(){

		//Dialog Box
		GUI.skin=null;
		GUI.Box(new Rect(0,Screen.height-Screen.height/6,Screen.width,Screen.height/6.0F),string.Empty);

		//Dialog Box
		GUI.skin = skin;
		GUI.skin.label.fontSize=(Screen.width+Screen.height)/90;
		GUI.skin.label.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width/2-Screen.width/2.06F,Screen.height-Screen.height/6,Screen.width/1.03F,Screen.height/6),chat);

	}//speak


	IEnumerator sub(){
		for (int a=0;a<text.Length;a++){
			chat=text[a];
			yield return new WaitForSeconds(9.482f);

		}

	}
}
