/*
 * Main menu whose buttons glide in from past the right edge. Start begins the first slide, and
 * next starts the rest at 0.25-second steps. Update eases each position over one second. Three
 * buttons are drawn: one opens "history_menu", one opens "config_menu" and one quits. A press acts
 * at once, even while its button is still moving.
 */
using UnityEngine;
using System.Collections;

public class main_menu : MonoBehaviour{

public GUISkin skin;
public GUIStyle button1;
public GUIStyle button2;
public GUIStyle button3;
public GUIStyle button4;

public float StartTime1;
public float StartTime2;
public float StartTime3;
public float StartTime4;

private float b1;
private float b2;
private float b3;
private float b4;

private bool m1;
private bool m2;
private bool m3;
private bool m4;

public void Start(){
	b1=Screen.width+Screen.width/3.7f;
	b2=Screen.width+Screen.width/3.7f;
	b3=Screen.width+Screen.width/3.7f;
	b4=Screen.width+Screen.width/3.7f;
	
	StartTime1=Time.time;
	m1=true;
	
	StartCoroutine(next());
}

public void Update(){
	// Each button moves from one button width past the right edge to Screen.width -
	// Screen.width/3. The fraction Time.time - StartTime is clamped to 1, so the move ends after
	// one second.
	if(m1)b1=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime1);
	if(m2)b2=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime2);
	if(m3)b3=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime3);
	if(m4)b4=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime4);
}

public void OnGUI(){
GUI.skin=skin;

	if(GUI.Button(new Rect(b1,Screen.height/2.8f,Screen.width/3.7f,Screen.height/9.4f),"",button1)){
		Application.LoadLevel("history_menu");
	}

	if(GUI.Button(new Rect(b2,Screen.height/2.1f,Screen.width/3.7f,Screen.height/9.4f),"",button2)){
		Application.LoadLevel("config_menu");
	}
	// Application.Quit closes a built player and has no effect in the editor.
	if(GUI.Button(new Rect(b4,Screen.height/1.7f,Screen.width/3.7f,Screen.height/9.4f),"",button4)){
		Application.Quit();
	}
}
public IEnumerator next(){
	yield return new WaitForSeconds (0.25f);
	StartTime2=Time.time;
	m2=true;
	yield return new WaitForSeconds (0.25f);
	StartTime3=Time.time;
	m3=true;
	yield return new WaitForSeconds (0.25f);
	StartTime4=Time.time;
	m4=true;
}
}
