/*
 * Shows up to four modal question panels through immediate-mode GUI, each gated by one of show,
 * show3, show4 or show5, and a right answer re-enables the AIDriverController and
 * AIRespawnController on the same object. Two panels take a typed number and compare it as a
 * string with correct or correct2, and two offer a pair of buttons where one is the right choice.
 * A wrong answer starts wait, which shows "Incorrecto" in place of the inputs for two seconds and
 * takes one energy through GameManager.GM. The three later panels also destroy the object given to
 * setBloqueo and take the rigidbody out of kinematic mode. Only show is turned on in this class
 * (in Start), while show3, show4 and show5 are public and are never set true here.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class eCinetica : MonoBehaviour {

	/// <summary>
	/// Static handle set in Awake so other scripts, such as impulseL, can reach the instance; if
	/// several exist, the last one to wake is kept.
	/// </summary>
	public static eCinetica EC;
	public bool show = false;
	/// <summary>
	/// show2 is shared by all four panels: while it is false, every panel shows only "Incorrecto"
	/// instead of its question and controls.
	/// </summary>
	public bool show2 = true;
	public bool show3 = false;
	public bool show4 = false;
	public bool show5 = false;
	public string text;
	public string text2;
	public string text3;
	public string text4;
	/// <summary>
	/// answer keeps the text field contents across OnGUI calls and is shared by quest and quest2.
	/// </summary>
	public string answer;
	public string correct;
	public string correct2;
	public Texture2D fondo;
	public string[] textB;
	public string[] textB2;
	public GUIStyle button;
	private int count;
	/// <summary>
	/// Object destroyed when quest2, quest3 or quest4 is answered correctly; it stays null until
	/// setBloqueo supplies it.
	/// </summary>
	private GameObject bloqueo;
	
	void Awake () {
		EC = this;
	}

	void Start(){
		show = true;
	}

	
	/// <summary>
	/// OnGUI can run several times per frame (layout, repaint and input events), so each open panel
	/// is rebuilt on every call; if several flags are true, their panels are drawn stacked in this
	/// order.
	/// </summary>
	void OnGUI() {
		if(show){
			quest();
		}

		if (show3) {
			quest2();
		}
		if (show4) {
			quest3();
		}
		if(show5){
			quest4();
		}
	}
	
	/// <summary>
	/// Font sizes scale with the sum of the screen sides: on 1920x1080 the label and field get
	/// 3000/100 = 30 and the button gets 3000/130 = 23 after integer division. The background fills
	/// the centred middle third of the screen.
	/// </summary>
	private void quest(){
		GUI.skin.textField.fontSize = (Screen.width + Screen.height) /100;
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = (Screen.width + Screen.height) /100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		button.fontSize = (Screen.width + Screen.height) /130;
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/6,Screen.height/2-Screen.height/6,Screen.width/3,Screen.height/3),fondo);

		if(show2){
		GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),text);
		GUI.SetNextControlName("Text");
		// The field accepts at most 6 characters, and naming it then focusing it on every pass
		// keeps keyboard input going to it without a click.
		answer = GUI.TextField(new Rect(Screen.width/2-Screen.width/16,Screen.height/1.2f,Screen.width/8,Screen.height/20),answer,6);
		GUI.FocusControl("Text");
		// Removes every character that is not a digit or a space, so correct can only match if it
		// holds just digits and spaces; a lone "0" is then cleared.
		answer = Regex.Replace(answer, "[^0-9 ]", string.Empty);
			if(answer != string.Empty && answer == "0"){
				answer = string.Empty;
			}
				// Return and keypad Enter submit the same way as the Comprobar button below, and
				// the check is an exact string match, so "12 " does not equal "12".
				if(Event.current.keyCode == KeyCode.Return || Event.current.keyCode == KeyCode.KeypadEnter){
					if(answer == correct){
						show = false;
						answer = string.Empty;
						// A right answer closes this panel (show stays false) and turns the AI
						// components back on.
						activateAll();
					}
					else{
						answer = string.Empty;
						// A wrong answer clears the field and starts the two-second lockout; the
						// panel stays open, so the question is asked again afterwards.
						StartCoroutine(wait());
					}
				}
			if(GUI.Button(new Rect(Screen.width/2-Screen.width/30,Screen.height/1.1f,Screen.width/15,Screen.height/20),"Comprobar",button)){
					if(answer == correct){
						show = false;
						answer = string.Empty;
						activateAll();
					}
					else{
						answer = string.Empty;
						StartCoroutine(wait());
					}
				}
			}
		else{
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),"Incorrecto");
		}
	}

	/// <summary>
	/// Same layout and input rules as quest, but it checks against correct2 and, on success,
	/// destroys bloqueo and hands the rigidbody to physics before re-enabling the AI components.
	/// </summary>
	private void quest2(){
		GUI.skin.textField.fontSize = (Screen.width + Screen.height) /100;
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = (Screen.width + Screen.height) /100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		button.fontSize = (Screen.width + Screen.height) /130;
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/6,Screen.height/2-Screen.height/6,Screen.width/3,Screen.height/3),fondo);

		if(show2){
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),text2);
			GUI.SetNextControlName("Text");
			answer = GUI.TextField(new Rect(Screen.width/2-Screen.width/16,Screen.height/1.2f,Screen.width/8,Screen.height/20),answer,6);
			GUI.FocusControl("Text");
			answer = Regex.Replace(answer, "[^0-9 ]", string.Empty);
			if(answer != string.Empty && answer == "0"){
				answer = string.Empty;
			}
			if(Event.current.keyCode == KeyCode.Return || Event.current.keyCode == KeyCode.KeypadEnter){
				if(answer == correct2){
					show3 = false;
					answer = string.Empty;
					Destroy(bloqueo);
					rigidbody.isKinematic = false;
					activateAll();
				}
				else{
					answer = string.Empty;
					StartCoroutine(wait());
				}
			}
			if(GUI.Button(new Rect(Screen.width/2-Screen.width/30,Screen.height/1.1f,Screen.width/15,Screen.height/20),"Comprobar",button)){
				if(answer == correct2){
					show3 = false;
					answer = string.Empty;
					Destroy(bloqueo);
					rigidbody.isKinematic = false;
					activateAll();
				}
				else{
					answer = string.Empty;
					StartCoroutine(wait());
				}
			}
		}
		else{
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),"Incorrecto");
		}
	}

	/// <summary>
	/// Two-button choice labelled from textB: the left button (textB[0]) only costs energy, while
	/// the right one (textB[1]) unlocks the same way quest2 does. textB needs at least two entries
	/// or drawing throws.
	/// </summary>
	private void quest3(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height) /100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		button.fontSize = (Screen.width + Screen.height) /130;
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/6,Screen.height/2-Screen.height/6,Screen.width/3,Screen.height/3),fondo);
		
		if(show2){
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),text3);
			if(GUI.Button(new Rect(Screen.width/2.9f,Screen.height/1.1f,Screen.width/11,Screen.height/20),textB[0],button)){
				StartCoroutine(wait());
			}
			if(GUI.Button(new Rect(Screen.width/1.77f,Screen.height/1.1f,Screen.width/11,Screen.height/20),textB[1],button)){
				show4 = false;
				Destroy(bloqueo);
				rigidbody.isKinematic = false;
				activateAll();
			}
		}
		else{
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),"Incorrecto");
		}
	}

	/// <summary>
	/// Mirror of quest3 using textB2, except that here the left button (textB2[0]) unlocks and the
	/// right one costs energy.
	/// </summary>
	private void quest4(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height) /100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		button.fontSize = (Screen.width + Screen.height) /130;
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/6,Screen.height/2-Screen.height/6,Screen.width/3,Screen.height/3),fondo);
		
		if(show2){
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),text4);
			if(GUI.Button(new Rect(Screen.width/2.9f,Screen.height/1.1f,Screen.width/11,Screen.height/20),textB2[0],button)){
				show5 = false;
				Destroy(bloqueo);
				rigidbody.isKinematic = false;
				activateAll();
			}
			if(GUI.Button(new Rect(Screen.width/1.77f,Screen.height/1.1f,Screen.width/11,Screen.height/20),textB2[1],button)){
				StartCoroutine(wait());
			}
		}
		else{
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),"Incorrecto");
		}
	}

	/// <summary>
	/// Shared by every panel: it turns show2 off, charges one unit through lessEnergy and restores
	/// show2 after two seconds, so no panel shows inputs during that window.
	/// </summary>
	IEnumerator wait(){
		show2 = false;
		GameManager.GM.lessEnergy(1);
		yield return new WaitForSeconds(2f);
		show2 = true;
	}

	/// <summary>
	/// Both methods toggle the same two components on this object; if either component is missing,
	/// GetComponent returns null and the assignment throws.
	/// </summary>
	public void activateAll(){
		GetComponent<AIDriverController>().enabled = true;
		GetComponent<AIRespawnController>().enabled = true;
	}

	public void desActivateAll(){
		GetComponent<AIRespawnController>().enabled = false;
		GetComponent<AIDriverController>().enabled = false;
	}

	/// <summary>
	/// Stores the object that the later panels destroy, so it must be called before show3, show4 or
	/// show5 is turned on.
	/// </summary>
	public void setBloqueo(GameObject b){
		bloqueo = b;
	}
}
