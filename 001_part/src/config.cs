/*
 * Runs a four-page settings screen. Flags but1 to but4 choose the page that OnGUI draws, and each
 * page sets its own background and buttons. Update eases the button x positions b1 to b10 in from
 * off-screen over one second while the matching m flag is set. The coroutines next and next2 start
 * those slides a quarter second apart. Every page change resets positions and flags first, so the
 * next page's buttons slide in again from hidden.
 */
using UnityEngine;
using System.Collections;

public class config : MonoBehaviour{

public GUISkin skin;
/// <summary>
/// Button 4 is page one's last button and also the back button on pages two and three; buttons 5 to
/// 10 are the quality choices on page four.
/// </summary>
public GUIStyle button1;
public GUIStyle button2;
public GUIStyle button3;
public GUIStyle button4;
public GUIStyle button5;
public GUIStyle button6;
public GUIStyle button7;
public GUIStyle button8;
public GUIStyle button9;
public GUIStyle button10;
/// <summary>
/// One background per page, assigned to back's GUITexture on every OnGUI pass.
/// </summary>
public Texture2D back1;
public Texture2D back2;
public Texture2D back3;
public Texture2D back4;
public GameObject back;

/// <summary>
/// Only one page flag is true at a time, because every handler sets all four; the screen opens on
/// page one.
/// </summary>
public bool but1=true;
public bool but2;
public bool but3;
public bool but4;

/// <summary>
/// Static, so the value is shared by all instances and outlives this object; Start loads it and the
/// page-two slider changes it.
/// </summary>
static public float backvol=100;

/// <summary>
/// Time.time at which each slide began; Update passes the elapsed seconds to Mathf.Lerp, which
/// clamps that fraction to 0..1.
/// </summary>
public float StartTime1;
public float StartTime2;
public float StartTime3;
public float StartTime4;
public float StartTime5;
public float StartTime6;
public float StartTime7;
public float StartTime8;
public float StartTime9;
public float StartTime10;

private float b1;
private float b2;
private float b3;
private float b4;
private float b5;
private float b6;
private float b7;
private float b8;
private float b9;
private float b10;

/// <summary>
/// Update recomputes a position only while its flag is true; the handlers clear the flags before
/// writing the hidden positions back.
/// </summary>
private bool m1;
private bool m2;
private bool m3;
private bool m4;
private bool m5;
private bool m6;
private bool m7;
private bool m8;
private bool m9;
private bool m10;


public void Start(){
	// Before "Volumen" is ever saved, the first run starts at the 100 default.
	backvol = PlayerPrefs.GetFloat ("Volumen", 100);
	
	// One button width (Screen.width/3.7) past the right edge, so the button starts fully hidden.
	b1=Screen.width+Screen.width/3.7f;
	b2=Screen.width+Screen.width/3.7f;
	b3=Screen.width+Screen.width/3.7f;
	b4=Screen.width+Screen.width/3.7f;
	
	b5=-Screen.width/3.7f;
	b6=-Screen.width/3.7f;
	b7=-Screen.width/3.7f;
	
	b8=Screen.width+Screen.width/3.7f;
	b9=Screen.width+Screen.width/3.7f;
	b10=Screen.width+Screen.width/3.7f;
	
	StartCoroutine(next());
	
}
public void Update(){
	// For a width of 1000, a button moves from about 1270.3 to 667, since Screen.width/3 is
	// integer division. It is near 968.6 after half a second and stays at 667 once the fraction
	// reaches 1.
	if(m1)b1=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime1);
	if(m2)b2=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime2);
	if(m3)b3=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime3);
	if(m4)b4=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3,Time.time-StartTime4);
	
	if(m5)b5=Mathf.Lerp(-Screen.width/3.7f,0,Time.time-StartTime5);
	if(m6)b6=Mathf.Lerp(-Screen.width/3.7f,0,Time.time-StartTime6);
	if(m7)b7=Mathf.Lerp(-Screen.width/3.7f,0,Time.time-StartTime7);
	
	// Right column ends flush: Screen.width - Screen.width/3.7 plus a button width of
	// Screen.width/3.7 reaches Screen.width.
	if(m8)b8=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3.7f,Time.time-StartTime8);
	if(m9)b9=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3.7f,Time.time-StartTime9);
	if(m10)b10=Mathf.Lerp(Screen.width+Screen.width/3.7f,Screen.width-Screen.width/3.7f,Time.time-StartTime10);
}

public void OnGUI(){
GUI.skin=skin;

	// The page blocks are separate ifs, so a page opened by a click is drawn in the same OnGUI
	// pass with its buttons already hidden.
	if(but1==true){
		back.guiTexture.texture=back1;
		// Opens page two and restarts only slide 4, because that page's back button reuses b4.
		if(GUI.Button(new Rect(b1,Screen.height/3.5f,Screen.width/3.7f,Screen.height/9.4f),"",button1)){
			but1=false;
			but2=true;
			but3=false;
			but4=false;
			
			m1=false;
			m2=false;
			m3=false;
			m4=false;
			
			b1=Screen.width+Screen.width/3.7f;
			b2=Screen.width+Screen.width/3.7f;
			b3=Screen.width+Screen.width/3.7f;
			b4=Screen.width+Screen.width/3.7f;
			
			StartTime4=Time.time;
			m4=true;
		}

		if(GUI.Button(new Rect(b2,Screen.height/2.4f,Screen.width/3.7f,Screen.height/9.4f),"",button2)){
			m1=false;
			m2=false;
			m3=false;
			m4=false;
			
			b1=Screen.width+Screen.width/3.7f;
			b2=Screen.width+Screen.width/3.7f;
			b3=Screen.width+Screen.width/3.7f;
			b4=Screen.width+Screen.width/3.7f;
			
			but1=false;
			but2=false;
			but3=true;
			but4=false;
			
			StartTime4=Time.time;
			m4=true;
		}

		// Opens page four: slides 1 to 4 stay stopped and hidden, and next2 brings in the six
		// quality buttons instead.
		if(GUI.Button(new Rect(b3,Screen.height/1.85f,Screen.width/3.7f,Screen.height/9.4f),"",button3)){
			but1=false;
			but2=false;
			but3=false;
			but4=true;
			
			m1=false;
			m2=false;
			m3=false;
			m4=false;
			
			b1=Screen.width+Screen.width/3.7f;
			b2=Screen.width+Screen.width/3.7f;
			b3=Screen.width+Screen.width/3.7f;
			b4=Screen.width+Screen.width/3.7f;
			
			StartCoroutine(next2());
		}

		if(GUI.Button(new Rect(b4,Screen.height/1.5f,Screen.width/3.7f,Screen.height/9.4f),"",button4)){
			Application.LoadLevel("main_menu");
		}
	}

	if(but2==true){
		back.guiTexture.texture=back2;
		// The slider keeps backvol in 0 to 100, and the value is saved on every OnGUI call, not
		// only when it changes.
		backvol = GUI.HorizontalSlider(new Rect(Screen.width/2.05f, Screen.height/1.9f, Screen.width/2.5f, Screen.height/ 12), backvol, 0, 100);
		savevol(backvol);
		// Returns to page one. Hiding b4 here, after the other three were hidden on leaving page
		// one, lets next replay all four slides from off-screen.
		if(GUI.Button(new Rect(b4,Screen.height/1.3f,Screen.width/3.7f,Screen.height/9.4f),"",button4)){
			b4=Screen.width+Screen.width/3.7f;
			m4=false;
			
			but1=true;
			but2=false;
			but3=false;
			but4=false;
			
			StartCoroutine(next());
		}
	}
	if(but3==true){
		back.guiTexture.texture=back3;
		// Page three shows only the back button, placed lower than on page two.
		if(GUI.Button(new Rect(b4,Screen.height/1.15f,Screen.width/3.7f,Screen.height/9.4f),"",button4)){
			b4=Screen.width+Screen.width/3.7f;
			m4=false;
			
			but1=true;
			but2=false;
			but3=false;
			but4=false;
			
			StartCoroutine(next());
		}
	}
	// Left column b5 to b7 sets Fastest, Fast and Simple; right column b8 to b10 sets Good,
	// Beautiful and Fantastic, on the same three rows.
	if(but4==true){
	back.guiTexture.texture=back4;
	
		if(GUI.Button(new Rect(b5,Screen.height/2.83f,Screen.width/3.7f,Screen.height/9.4f),"",button5)){
			// Each quality button applies its level, stops and hides all six slides, then returns
			// to page one with a fresh next.
			QualitySettings.currentLevel=QualityLevel.Fastest;
			
			but1=true;
			but2=false;
			but3=false;
			but4=false;
			
			m5=false;
			m6=false;
			m7=false;
			m8=false;
			m9=false;
			m10=false;

			b5=-Screen.width/3.7f;
			b6=-Screen.width/3.7f;
			b7=-Screen.width/3.7f;
			
			b8=Screen.width+Screen.width/3.7f;
			b9=Screen.width+Screen.width/3.7f;
			b10=Screen.width+Screen.width/3.7f;
			
			StartCoroutine(next());
		}

		if(GUI.Button(new Rect(b6,Screen.height/2.22f,Screen.width/3.7f,Screen.height/9.4f),"",button6)){
			QualitySettings.currentLevel=QualityLevel.Fast;
			but1=true;
			but2=false;
			but3=false;
			but4=false;
			
			m5=false;
			m6=false;
			m7=false;
			m8=false;
			m9=false;
			m10=false;

			b5=-Screen.width/3.7f;
			b6=-Screen.width/3.7f;
			b7=-Screen.width/3.7f;
			
			b8=Screen.width+Screen.width/3.7f;
			b9=Screen.width+Screen.width/3.7f;
			b10=Screen.width+Screen.width/3.7f;
			
			StartCoroutine(next());
		}

		if(GUI.Button(new Rect(b7,Screen.height/1.83f,Screen.width/3.7f,Screen.height/9.4f),"",button7)){
			QualitySettings.currentLevel=QualityLevel.Simple;
			but1=true;
			but2=false;
			but3=false;
			but4=false;
			
			m5=false;
			m6=false;
			m7=false;
			m8=false;
			m9=false;
			m10=false;

			b5=-Screen.width/3.7f;
			b6=-Screen.width/3.7f;
			b7=-Screen.width/3.7f;
			
			b8=Screen.width+Screen.width/3.7f;
			b9=Screen.width+Screen.width/3.7f;
			b10=Screen.width+Screen.width/3.7f;
			
			StartCoroutine(next());
		}

		if(GUI.Button(new Rect(b8,Screen.height/2.83f,Screen.width/3.7f,Screen.height/9.4f),"",button8)){
			QualitySettings.currentLevel=QualityLevel.Good;
			but1=true;
			but2=false;
			but3=false;
			but4=false;
			
			m5=false;
			m6=false;
			m7=false;
			m8=false;
			m9=false;
			m10=false;

			b5=-Screen.width/3.7f;
			b6=-Screen.width/3.7f;
			b7=-Screen.width/3.7f;
			
			b8=Screen.width+Screen.width/3.7f;
			b9=Screen.width+Screen.width/3.7f;
			b10=Screen.width+Screen.width/3.7f;
			
			StartCoroutine(next());
		}
	
		if(GUI.Button(new Rect(b9,Screen.height/2.22f,Screen.width/3.7f,Screen.height/9.4f),"",button9)){
			QualitySettings.currentLevel=QualityLevel.Beautiful;
			but1=true;
			but2=false;
			but3=false;
			but4=false;
			
			m5=false;
			m6=false;
			m7=false;
			m8=false;
			m9=false;
			m10=false;

			b5=-Screen.width/3.7f;
			b6=-Screen.width/3.7f;
			b7=-Screen.width/3.7f;
			
			b8=Screen.width+Screen.width/3.7f;
			b9=Screen.width+Screen.width/3.7f;
			b10=Screen.width+Screen.width/3.7f;
			
			StartCoroutine(next());
		}

		if(GUI.Button(new Rect(b10,Screen.height/1.83f,Screen.width/3.7f,Screen.height/9.4f),"",button10)){
			QualitySettings.currentLevel=QualityLevel.Fantastic;
			but1=true;
			but2=false;
			but3=false;
			but4=false;
			
			m5=false;
			m6=false;
			m7=false;
			m8=false;
			m9=false;
			m10=false;

			b5=-Screen.width/3.7f;
			b6=-Screen.width/3.7f;
			b7=-Screen.width/3.7f;
			
			b8=Screen.width+Screen.width/3.7f;
			b9=Screen.width+Screen.width/3.7f;
			b10=Screen.width+Screen.width/3.7f;
			
			StartCoroutine(next());
		}

	}
}

/// <summary>
/// Writes the same "Volumen" key that Start reads.
/// </summary>
public void savevol(float volume){
PlayerPrefs.SetFloat("Volumen", volume);
}

/// <summary>
/// Starts slides 1 to 4 at 0.25-second steps; with one-second slides, the last button settles 1.75
/// seconds after the call.
/// </summary>
public IEnumerator next(){
	StartTime1=Time.time;
	m1=true;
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
/// <summary>
/// Brings in the quality buttons row by row, starting each row's left and right button together.
/// </summary>
public IEnumerator next2(){
	StartTime5=Time.time;
	m5=true;
	
	StartTime8=Time.time;
	m8=true;
	yield return new WaitForSeconds (0.25f);
	StartTime6=Time.time;
	m6=true;
	
	StartTime9=Time.time;
	m9=true;
	yield return new WaitForSeconds (0.25f);
	StartTime7=Time.time;
	m7=true;
	
	StartTime10=Time.time;
	m10=true;
}
}
