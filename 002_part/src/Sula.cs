/*
 * Plays a scripted cutscene around the character in sulaP. Start freezes the player and the follow
 * camera. The action coroutine drives the timeline by setting the flags that FixedUpdate reads for
 * easing and OnGUI reads for drawing, while sub steps the subtitle text in parallel. After the
 * speech the character eases back and the follow camera returns. A dialog then waits for the
 * accept button, which gives control back and enables desLibro on the object named ins1.
 */
using UnityEngine;
using System.Collections;

public class Sula : MonoBehaviour {
	public GUISkin skin;
	private string chat;
	public string[] text;
	public Transform sulaP;
	public Transform cam;
	public Transform sulaPos1,sulaPos2;
	private GameObject player;
	private bool show=false,show2=false,move=false,move2=false;
	public float smooth=3.0F;
	public string text2;
	public GUIStyle aceptar;



	void Start(){
		player=GameObject.FindWithTag ("Player");
		// Speed and direction are zeroed as well, so the animator does not keep the last movement
		// values while control is off.
		player.GetComponent<BotControlScript>().enabled=false;
		player.GetComponent<Animator> ().SetFloat ("Speed",0.0f);
		player.GetComponent<Animator> ().SetFloat ("Direction",0.0f);
		cam.GetComponent<ThirdPersonCameraP> ().enabled = false;
		StartCoroutine (action ());
	}//Start


	void FixedUpdate(){
		// Lerp covers a fraction Time.deltaTime * smooth of the remaining gap each step, e.g. 0.02
		// s * 3 = 6%, so the motion slows as it nears the target.
		if(move) sulaP.position=Vector3.Lerp(sulaP.position, sulaPos1.position , Time.deltaTime * smooth);
		if(move2) sulaP.position=Vector3.Lerp(sulaP.position, sulaPos2.position , Time.deltaTime * smooth);
	}//FixedUpdate

	void OnGUI () {
		GUI.skin = skin;
		// Integer division: a 1920x1080 screen gives 3000 / 110 = 27. These writes change the
		// shared skin, so they run on every call to undo the sizes that speak and dialogGo set.
		GUI.skin.label.fontSize=(Screen.width+Screen.height)/110;
		GUI.skin.label.normal.textColor=Color.white;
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
		cam.GetComponent<ThirdPersonCameraP> ().enabled = false;
		cam.GetComponent<cameraRot> ().enabled = true;
		show = true;
		audio.Play ();
		StartCoroutine (sub ());
		// At 7.543 s per entry, about nine subtitle entries fit in this wait; after it, show is
		// false, so any later entries are never drawn.
		yield return new WaitForSeconds (67.892f);
		show = false;
		move = false;
		move2 = true;
		yield return new WaitForSeconds (2.0f);
		move2 = false;
		Camera.main.GetComponent<ThirdPersonCameraP> ().enabled = true;
		Camera.main.GetComponent<cameraRot> ().enabled = false;
		show2 = true;
	}

	void dialogGo(){
		
		//Dialog Box
		GUI.skin.label.fontSize=(Screen.width+Screen.height)/120;
		GUI.Box(new Rect(Screen.width/2-Screen.width/4.260F,Screen.height/1.225F,Screen.width/2.13F,Screen.height/5.4F),string.Empty);
		GUI.Label(new Rect(Screen.width/2-Screen.width/5,Screen.height/1.29F,Screen.width/2.5F,Screen.height/5),text2);

		if(GUI.Button(new Rect(Screen.width/2-Screen.width/15.56F,Screen.height/1.08F,Screen.width/7.78F,Screen.height/18.94F),string.Empty,aceptar)){
			//Return to the game
			player.GetComponent<BotControlScript>().enabled=true;
			show2=false;
			GameObject.Find("ins1").GetComponent<desLibro> ().enabled = true;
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
			yield return new WaitForSeconds(7.543f);

		}

	}
}
