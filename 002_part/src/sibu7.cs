/*
 * Intro cutscene, enabled by start7 once the player exists. Start freezes the player and the
 * follow camera. action places sibuP at sibuPos2, eases it toward sibuPos1, switches to cameraRot
 * and plays the audio. Meanwhile sub cycles subtitles from text. After 45.871 s the subtitles hide
 * and sibuP eases back toward sibuPos2 for 2 s. Then the follow camera returns and a dialog is
 * shown, whose button gives control back.
 */
using UnityEngine;
using System.Collections;

public class sibu7 : MonoBehaviour {

	public GUISkin skin;
	string chat;
	public string[] text;
	public Transform sibuP;
	public Transform cam;
	public Transform sibuPos1;
	public Transform sibuPos2;
	GameObject player;
	public float smooth = 3f;
	bool show;
	public Texture2D fondo;
	public GUIStyle aceptar;
	bool show2;
	bool move;
	bool move2;
	public string text2;
	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindWithTag("Player");
		player.GetComponent<BotControlScript>().enabled = false;
		player.GetComponent<Animator>().SetFloat("Speed", 0f);
		player.GetComponent<Animator>().SetFloat("Direction", 0f);
		cam.GetComponent<ThirdPersonCameraP>().enabled = false;
		StartCoroutine(action());
	}
	
	void FixedUpdate()
	{
		if(move == true)
		{
			// Each step moves smooth·deltaTime of the remaining distance. With smooth 3 and a 0.02
			// s step that is 6%, so motion slows as it nears the target.
			sibuP.position = Vector3.Lerp(sibuP.position, sibuPos1.position, Time.deltaTime * smooth);
		}
		
		if(move2 == true)
		{
			sibuP.position = Vector3.Lerp(sibuP.position, sibuPos2.position, Time.deltaTime * smooth);
		}
	}
	
	void OnGUI()
	{
		GUI.skin = skin;
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 120;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) / 110;
		
		if(show == true)
		{

			speak();
		}	
		
		if(show2 == true)
		{
			dialogGo();
		}
	}
	
	IEnumerator action()
	{
		sibuP.position = sibuPos2.position;
		sibuP.rotation = sibuPos2.rotation;
		move = true;
		Transform pos = GameObject.Find("CamPos").transform;
		Vector3 ini = pos.position;
		pos.localPosition = new Vector3(pos.localPosition.x, pos.localPosition.y, pos.localPosition.z - 10f);
		pos.position = ini;
		sibuP.GetComponent <Animator>().SetBool("ademan", true);
		cam.GetComponent<ThirdPersonCameraP>().enabled = false;
		cam.GetComponent<cameraRot>().enabled = true;
		show = true;
		audio.Play();
		// sub runs alongside action, so subtitle timing starts with the audio.
		StartCoroutine(sub());
		// The wait starts when the audio does; with four text entries, 1.5 + 4 × 11.09275 = 45.871
		// s, so the last subtitle ends exactly when they are hidden.
		yield return new WaitForSeconds(45.871f);
		show = false;
		move = false;
		move2 = true;
		yield return new WaitForSeconds(2f);
		move2 = false;
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
		Camera.main.GetComponent<cameraRot>().enabled = false;
		show2 = true;
	}
	
	void dialogGo()
	{
		GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/4.26f, Screen.height/1.225f, Screen.width/2.13f, Screen.height/5.4f) ,fondo);
		GUI.Label(new Rect(Screen.width/2 - Screen.width/5,Screen.height/1.29f, Screen.width/2.5f,Screen.height/5),text2);
		if(GUI.Button(new Rect(Screen.width/2 - Screen.width/15.56f,Screen.height/1.08f, Screen.width/7.78f, Screen.height/18.94f), string.Empty,aceptar))
		{
			// Control returns only when the button is pressed, not when the cutscene ends.
			player.GetComponent<BotControlScript>().enabled = true;
			show2 = false;
		}
	}
	
	void speak()
	{
		// The box is drawn with the default skin, then the custom skin is restored for the label.
		GUI.skin = null;
		GUI.Box(new Rect(0, Screen.height - Screen.height/6, Screen.width, Screen.height/6f) ,string.Empty);
		GUI.skin = skin;
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width/2 - Screen.width/2.06f, Screen.height - Screen.height/6, Screen.width/1.03f, Screen.height/6), chat);
	}
	
	IEnumerator sub()
	{
		yield return new WaitForSeconds(1.5f);
		for(int i = 0; i< text.Length ; i++)
		{
			chat = text[i];
			yield return new WaitForSeconds(11.09275f);
		}
	}
}
