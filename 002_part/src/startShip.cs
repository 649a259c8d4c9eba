/*
 * When the player enters the trigger, it is stopped and a two-step quiz runs: first a number typed
 * into a text field, then a four-button choice. A wrong answer in either step costs one energy and
 * shows "Incorrecto" for two seconds through the shared show2 flag. Picking the third button in
 * the second step enables the spaceShip component on this object and disables this one.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class startShip : MonoBehaviour {


	public string text;
	public string text2;
	public string answer;
	public string correct;
	GameObject player;
	bool show;
	bool show3;
	public Texture2D fondo;
	public string[] textB;
	public GUIStyle comprobar;
	public GUIStyle button;
	bool show2 = true;
	public GameObject message;
	
	void OnTriggerEnter (Collider other) {
		
		
		if (other.tag == "Player")
		{
			player = GameObject.FindWithTag ("Player");
			// Stops the walking sound, the input script and the animation so the player stands
			// still behind the panel.
			GameObject.Find("Walk").audio.Stop();
			player.GetComponent<BotControlScript>().enabled = false;
			player.GetComponent<Animator>().SetFloat("Speed",0);
			player.GetComponent<Animator>().SetFloat("Direction",0);
			message.SetActive(false);
			show = true;
		}
	}
	
	void OnGUI()
	{
		if(show)
			quest();
		
		if(show3)
			quest2();
	}
	
	void quest()
	{
		GUI.skin.textField.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.fontSize = (Screen.width + Screen.height)/130;
		GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/6,Screen.height/2 - Screen.height/6, Screen.width/3, Screen.height/3),fondo);
		
		if(show2)
		{
			GUI.Label(new Rect(Screen.width/2 - Screen.width/8, Screen.height/2 - Screen.height/8, Screen.width/4, Screen.height/4),text);
			GUI.SetNextControlName("Text");
			// Input is capped at 6 characters, and focus is forced on every call so typing goes
			// straight into the field.
			answer = GUI.TextField(new Rect(Screen.width/2 - Screen.width/16, Screen.height/1.2f, Screen.width/8, Screen.height/20),answer,6);
			GUI.FocusControl("Text");
			// Only digits and spaces are kept, so "12a" becomes "12".
			answer = Regex.Replace(answer, "[^0-9 ]", string.Empty);
			
			// A lone "0" is cleared, so the field can never hold just zero.
			if (answer != string.Empty && answer == "0" )
					answer = string.Empty;
			
			// Enter on either part of the keyboard runs the same check as the button below.
			if ((Event.current.keyCode == KeyCode.Return) || (Event.current.keyCode == KeyCode.KeypadEnter))
					{
						if(answer == correct)
						{
							// Switching from show to show3 replaces this panel with the
							// multiple-choice one on the next OnGUI call.
							show = false;
							show3 = true;
						}	
						else
						{
							answer = string.Empty;
							StartCoroutine(wait());
						}
						
					}
			
			if (GUI.Button(new Rect(Screen.width/2 - Screen.width/15.56f,Screen.height/1.1f,Screen.width/7.78f,Screen.height/18.94f),"",comprobar)) {
				if(answer == correct)
				{
					show = false;
					show3 = true;
				}
				else
				{
					answer = string.Empty;
					StartCoroutine(wait());
				}
			}
		}
		else
		{
			GUI.Label(new Rect(Screen.width/2 - Screen.width/8, Screen.height/2 - Screen.height/8, Screen.width/4, Screen.height/4),"Incorrecto");
			
		}
	}
	
	void quest2()
	{
		
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		button.fontSize = (Screen.width + Screen.height)/130;
		GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/6,Screen.height/2 - Screen.height/6, Screen.width/3, Screen.height/3),fondo);
		
		if(show2)
		{
			GUI.Label(new Rect(Screen.width/2 - Screen.width/8, Screen.height/2 - Screen.height/8, Screen.width/4, Screen.height/4),text2);
			
			if (GUI.Button(new Rect((Screen.width/3),Screen.height/1.1f, Screen.width/15, Screen.height/20),textB[0],button)) {
				StartCoroutine(wait());
			}
		
			if (GUI.Button(new Rect(Screen.width/2.35f,Screen.height/1.1f, Screen.width/15, Screen.height/20),textB[1],button)) {
				StartCoroutine(wait());
			}
		
			if (GUI.Button(new Rect(Screen.width/1.95f,Screen.height/1.1f, Screen.width/15, Screen.height/20),textB[2],button)) {
				show3 = false;
				// If spaceShip has not run yet, its Start runs now and launches the takeoff
				// sequence; disabling this component stops its OnGUI drawing.
				GetComponent<spaceShip>().enabled = true;
				enabled = false;
			}
		
			if (GUI.Button(new Rect(Screen.width/1.5f - Screen.width/15,Screen.height/1.1f, Screen.width/15, Screen.height/20),textB[3],button)) {
				StartCoroutine(wait());
			}
		}
		else
		{
			GUI.Label(new Rect(Screen.width/2 - Screen.width/8, Screen.height/2 - Screen.height/8, Screen.width/4, Screen.height/4),"Incorrecto");
			
		}
	}
	
	IEnumerator wait()
	{
		// While this is false, both quest and quest2 show "Incorrecto" instead of their controls.
		show2 = false;
		GameManager.GM.lessEnergy(1);
		yield return new WaitForSeconds(2);
		show2 = true;
	}
	
}
