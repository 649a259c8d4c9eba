/*
 * Draws six buttons in a column on the right side of the screen. From top to bottom, they set the
 * quality level to Fastest, Fast, Simple, Good, Beautiful and Fantastic, and every click also sets
 * show to false.
 */
using UnityEngine;

public class quality : MonoBehaviour{
public GUIStyle button2;
public GUIStyle button3;
public GUIStyle button4;
public GUIStyle button5;
public GUIStyle button6;
public GUIStyle button7;

public bool show;

public void Start () {
		show=false;
}
public void Update () {
}

public void OnGUI(){
			// Rows move down as the height divisor shrinks from 3 to 1.43; all buttons share x at
			// Screen.width/1.43 and a width of one fifth.
			if(GUI.Button(new Rect(Screen.width/1.43f,Screen.height/3,Screen.width/5,Screen.height/12),"",button2)){
			QualitySettings.currentLevel=QualityLevel.Fastest;
			show=false;
		}
		if(GUI.Button(new Rect(Screen.width/1.43f,Screen.height/2.5f,Screen.width/5,Screen.height/12),"",button3)){
			QualitySettings.currentLevel=QualityLevel.Fast;
			show=false;
		}
		
		if(GUI.Button(new Rect(Screen.width/1.43f,Screen.height/2.1f,Screen.width/5,Screen.height/12),"",button4)){
			QualitySettings.currentLevel=QualityLevel.Simple;
			show=false;
		}
		if(GUI.Button(new Rect(Screen.width/1.43f,Screen.height/1.81f,Screen.width/5,Screen.height/12),"",button5)){
			QualitySettings.currentLevel=QualityLevel.Good;
			show=false;
		}
		if(GUI.Button(new Rect(Screen.width/1.43f,Screen.height/1.6f,Screen.width/5,Screen.height/12),"",button6)){
			QualitySettings.currentLevel=QualityLevel.Beautiful;
			show=false;
		}
		if(GUI.Button(new Rect(Screen.width/1.43f,Screen.height/1.43f,Screen.width/5,Screen.height/12),"",button7)){
			QualitySettings.currentLevel=QualityLevel.Fantastic;
			show=false;
		}
}
}
