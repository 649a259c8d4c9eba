/*
 * Shows a three-choice question over the ship scene while ship steering is off. The third button
 * is the right answer: it activates insMeteor and destroys this object. Either other button costs
 * one energy and shows "Incorrecto" for two seconds.
 */
using UnityEngine;
using System.Collections;

public class spaceProblem : MonoBehaviour {
	
	public string text;
	GameObject player;
	bool show;
	public Texture2D fondo;
	public string[] textB;
	public GameObject ship;
	public GameObject insMeteor;
	public GUIStyle button;
	bool show2 = true;

	// Use this for initialization
	void Start () {
	
		// The panel is drawn from the first OnGUI call, with ship steering turned off.
		show = true;
		ship.GetComponent<shipControl>().enabled = false;
	}
	
	void OnGUI () {
	
		if(show)
			quest();
	}
	
	void quest()
	{
		// Sizes scale with the screen. At 1920x1080 the label gets (1920+1080)/100 = 30, and
		// buttons get 3000/140 = 21 by integer division.
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		button.fontSize = (Screen.width + Screen.height)/140;
		GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/6,Screen.height/2 - Screen.height/6, Screen.width/3, Screen.height/3),fondo);
		
		if(show2)
		{
			GUI.Label(new Rect(Screen.width/2 - Screen.width/8, Screen.height/2 - Screen.height/8, Screen.width/4, Screen.height/4),text);
			if (GUI.Button(new Rect(Screen.width/2.9f,Screen.height/1.1f, Screen.width/11, Screen.height/20),textB[0],button)) {
				StartCoroutine(wait());
			}
		
			if (GUI.Button(new Rect(Screen.width/2 - Screen.width/22,Screen.height/1.1f, Screen.width/11, Screen.height/20),textB[1],button)) {
				StartCoroutine(wait());
			}
		
			if (GUI.Button(new Rect(Screen.width/1.77f,Screen.height/1.1f, Screen.width/11, Screen.height/20),textB[2],button)) {
				show = false;
				insMeteor.SetActive(true);
				Destroy(gameObject);
			}
		}
		else
		{
			GUI.Label(new Rect(Screen.width/2 - Screen.width/8, Screen.height/2 - Screen.height/8, Screen.width/4, Screen.height/4),"Incorrecto");
			
		}
	}
	
	IEnumerator wait()
	{
		// All three buttons depend on show2, so they stay hidden for the two seconds.
		show2 = false;
		GameManager.GM.lessEnergy(1);
		yield return new WaitForSeconds(2);
		show2 = true;
	}
}
