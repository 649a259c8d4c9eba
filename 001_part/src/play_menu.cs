/*
 * Draws an empty label and three fixed buttons, centred across the width, that load
 * "history_menu", "select_car" or "main_menu".
 */
using UnityEngine;

public class play_menu : MonoBehaviour{
	
public GUISkin skin;
public GUIStyle button1;
public GUIStyle button2;
public GUIStyle button3;

public void OnGUI(){
	GUI.skin=skin;
	
	GUI.Label(new Rect(Screen.width/3,Screen.height/5-Screen.height/10,Screen.width/3,Screen.height/13),"");
	// Centred: the left edge sits an eighth of the width left of the middle, and the button is a
	// quarter of the width wide.
	if(GUI.Button(new Rect(Screen.width/2-Screen.width/8,(Screen.height/3),Screen.width/4,Screen.height/10),"",button1)){
		Application.LoadLevel("history_menu");
	}
	if(GUI.Button(new Rect(Screen.width/2-Screen.width/8,(Screen.height/2),Screen.width/4,Screen.height/10),"",button2)){
		Application.LoadLevel("select_car");
	}
	if(GUI.Button(new Rect(Screen.width/2-Screen.width/8,Screen.height/1.5f,Screen.width/4,Screen.height/10),"",button3)){
		Application.LoadLevel("main_menu");
	}
}
}
