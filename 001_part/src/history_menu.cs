/*
 * Shows three buttons that slide in from the right a quarter second apart. The first loads
 * "cargando1". The second acts only if a "From" key is already saved; it then stores "Win" as
 * "cont" and loads "cargando2". The third returns to "main_menu".
 */
using UnityEngine;
using System.Collections;

public class history_menu : MonoBehaviour{
	
public GUISkin skin;
public GUIStyle button1;
public GUIStyle button2;
public GUIStyle button3;

public float StartTime1;
public float StartTime2;
public float StartTime3;

private float b1;
private float b2;
private float b3;

private bool m1;
private bool m2;
private bool m3;

public void Start(){

	b1=Screen.width+Screen.width/3.7f;
	b2=Screen.width+Screen.width/3.7f;
	b3=Screen.width+Screen.width/3.7f;
	
	// The first slide starts here, so next only has to delay the other two.
	StartTime1=Time.time;
	m1=true;
	
	StartCoroutine(next());
}

public void Update(){
	if(m1)b1=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime1);
	if(m2)b2=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime2);
	if(m3)b3=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime3);
}

public void OnGUI(){
	GUI.skin=skin;
	
	// This button is wider (Screen.width/3.25) than the other two.
	if(GUI.Button(new Rect(b1,Screen.height/3.5f,Screen.width/3.25f,Screen.height/9.4f),"",button1)){
		Application.LoadLevel("cargando1");
	}
	if(GUI.Button(new Rect(b2,Screen.height/2.4f,Screen.width/3.7f,Screen.height/9.4f),"",button2)){
		if(PlayerPrefs.HasKey("From")){
		PlayerPrefs.SetString("Win","cont");
		Application.LoadLevel("cargando2");
		}
	}
	if(GUI.Button(new Rect(b3,Screen.height/1.85f,Screen.width/3.7f,Screen.height/9.4f),"",button3)){
		Application.LoadLevel("main_menu");
	}
}
public IEnumerator next(){
	yield return new WaitForSeconds (0.25f);
	StartTime2=Time.time;
	m2=true;
	yield return new WaitForSeconds (0.25f);
	StartTime3=Time.time;
	m3=true;
}
}
