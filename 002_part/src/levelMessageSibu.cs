/*
 * Stages a speech by sibuP when the level starts. Half a second after a Player-tagged object
 * appears, player control and ThirdPersonCameraP are turned off and cameraRot takes over. sibuP
 * then glides from sibuPos2 toward sibuPos1 while audio plays and subtitles cycle. After t2
 * seconds per subtitle line, sibuP glides back toward sibuPos2 for two seconds, the usual camera
 * returns, and a prompt showing text2 appears. Its button restores control and deactivates this
 * object, which ends the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class levelMessageSibu : MonoBehaviour {
	
	public GUISkin skin;
	public Transform sibuP, cam, sibuPos1, sibuPos2;
	private GameObject player;
	private bool show, show2, move, move2;
	public string text2;
	public GUIStyle aceptar;
	/// <summary>
	/// Each physics step covers Time.deltaTime × smooth of the remaining distance. With a 0.02 s
	/// step and smooth 3 that is 6%, so sibuP eases in and slows as it nears the target.
	/// </summary>
	public float smooth = 3f;
	private string chat;
	public string[] text;
	/// <summary>
	/// t1 delays the first subtitle. t2 is how long each line shows, and t2 times the line count
	/// also sets how long action waits for the speech.
	/// </summary>
	public float t1 = 1.5f;
	public float t2 = 10f;
	
	IEnumerator Start () {
		while (!GameObject.FindWithTag("Player")){
			yield return 0;
		}
		yield return new WaitForSeconds(0.5f);
		player = GameObject.FindWithTag("Player");
		player.GetComponent<BotControlScript>().enabled = false;
		player.GetComponent<Animator>().SetFloat("Speed", 0);
		player.GetComponent<Animator>().SetFloat("Direction", 0);
		// Camera follow is switched off before action starts, so the camera does not track the
		// player during setup.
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
		// sibuP starts at sibuPos2 and, while move is set, drifts toward sibuPos1.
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
		// With the defaults, three lines give a 30 s wait. Because sub first waits t1, the last
		// line is visible for only t2 − t1 = 8.5 s before the bar hides.
		yield return new WaitForSeconds(t2 * text.Length);
		show = false;
		move = false;
		move2 = true;		
		// move is cleared before move2 is set, so FixedUpdate lerps toward only one target during
		// these two seconds.
		yield return new WaitForSeconds(2);
		move2 = false;
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
		Camera.main.GetComponent<cameraRot>().enabled = false;	
		show2 = true;
	}
	
	void dialogGo(){
		GUI.Box(new Rect (Screen.width / 2 - Screen.width / 4.26f , Screen.height / 1.225f , Screen.width / 2.13f , Screen.height / 5.4f), string.Empty);	
		GUI.Label(new Rect (Screen.width / 2 - Screen.width / 5, Screen.height / 1.3f , Screen.width / 2.5f , Screen.height / 5), text2);						
		if(GUI.Button(new Rect (Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.08f , Screen.width / 7.78f , Screen.height / 18.94f) , string.Empty, aceptar )){
			player.GetComponent<BotControlScript>().enabled = true;
			show2 = false;
			// Deactivating the object stops OnGUI, FixedUpdate and its coroutines, so the prompt
			// does not return.
			gameObject.SetActive(false);
		}
	}
	
	void speak(){
		// The bar uses the default skin, and the custom skin is restored for the larger /90 label.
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
