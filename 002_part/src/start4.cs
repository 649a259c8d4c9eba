/*
 * Shows a centred modal panel while FlightSim on "Aguila" is paused. Start disables FlightSim, and
 * OnGUI draws a background, the message and a button each frame. Pressing the button re-enables
 * FlightSim, activates mensajes and destroys this object, so the panel appears only once.
 */
using UnityEngine;

public class start4 : MonoBehaviour {
	private bool show ;
	public GUIStyle label ;
	public string message ;
	public GameObject mensajes ;
	public Texture2D fondo;
	public GUIStyle  aceptar; 
	// Use this for initialization
	void Start () {
		show = true ;
		GameObject.Find("Aguila").GetComponent<FlightSim>().enabled = false ;
	}
	
	void OnGUI () {
		if(show)
		{
			info ();
 		}
	}
	void info () {
		// Font size scales with the screen size, e.g. 1920+1080 gives 3000/100 = 30.
		GUI.skin.label.fontSize = (Screen.width+Screen.height)/100;
		GUI.skin.button.fontSize = (Screen.width+Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/6,Screen.height/2-Screen.height/6,Screen.width/3,Screen.height/3),fondo);
		GUI.Label (new Rect(Screen.width/2-Screen.width/7,Screen.height/2.4f,Screen.width/3.5f,Screen.height/10),message);
		if (GUI.Button (new Rect(Screen.width/2-Screen.width/15.56f,Screen.height/1.7f,Screen.width/7.78f,Screen.height/18.94f),string.Empty,aceptar))
		{
			show = false ;
			GameObject.Find("Aguila").GetComponent<FlightSim>().enabled = true ;
			mensajes.SetActive(true);
			Destroy (gameObject);

		}
	}
}
