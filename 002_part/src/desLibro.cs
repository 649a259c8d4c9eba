/*
 * On start, freezes the player and shows a panel with a text, a button that opens a web page in
 * the browser, and an accept button. Accept restores movement and destroys this object.
 */
using UnityEngine;

public class desLibro : MonoBehaviour {

	public string text;
	public Texture2D fondo;
	public GUIStyle aceptar;
	private bool show=false;
	private GameObject player;
	public string text2;
	public GUIStyle button;

	void Start () {
		player=GameObject.FindWithTag ("Player");
		player.GetComponent<BotControlScript>().enabled=false;
		player.GetComponent<Animator> ().SetFloat ("Speed",0.0f);
		player.GetComponent<Animator> ().SetFloat ("Direction",0.0f);
		show = true;
	}
	
	void OnGUI () {
		if (show) info ();
	}

	void info(){
		// The label settings are written into the current GUI skin, so they also affect other
		// labels drawn with it.
		GUI.skin.label.fontSize=(Screen.width+Screen.height)/100;
		button.fontSize=(Screen.width+Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.normal.textColor = Color.white;
		// The background fills the middle third of the screen: it is width/3 wide, starting at
		// width/2 - width/6.
		GUI.DrawTexture (new Rect (Screen.width / 2 - Screen.width/6,Screen.height/2 - Screen.height/6,Screen.width/3,Screen.height/3),fondo);
		GUI.Label(new Rect(Screen.width / 2 - Screen.width/7,Screen.height/2.8F,Screen.width/3.5F,Screen.height/8),text);
		if (GUI.Button (new Rect (Screen.width/2-Screen.width/15.56f,Screen.height/2f,Screen.width/7.78f,Screen.height/18.94f),text2,button)) {
		Application.OpenURL("http://www.readings.example/book");
		}
		if (GUI.Button (new Rect (Screen.width/2-Screen.width/15.56f,Screen.height/1.7F,Screen.width/7.78f,Screen.height/18.94f),string.Empty,aceptar)) {
			show = false;
			player.GetComponent<BotControlScript>().enabled=true;
			Destroy(gameObject);
		}
	}
}
