/*
 * Draws a centred instruction panel from the first frame and disables nothing itself. When the
 * accept button is pressed it enables the shipControl on ship and the messageC on the object named
 * d3, then destroys itself.
 */
using UnityEngine;

public class insMeteor : MonoBehaviour {

	public string text;
	public Texture2D fondo;
	public GUIStyle aceptar;
	private bool show;
	public GameObject ship;

	private void Start () {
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
		
		// The button is centred horizontally because its left offset, width/15.56, is half its
		// width, width/7.78. It sits below the panel at height/1.7.
		if( GUI.Button( new Rect( Screen.width/2 - Screen.width/15.56f, Screen.height/1.7f, Screen.width/7.78f, Screen.height/18.94f), string.Empty, aceptar ) ){
			show = false;
			ship.GetComponent<shipControl>().enabled = true;
			GameObject.Find("d3").GetComponent<messageC>().enabled = true;
			Destroy(this.gameObject);
		}
	}
}
