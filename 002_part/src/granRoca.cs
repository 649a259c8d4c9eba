/*
 * Catches this rock when it collides while the object named "Gancho" has a positive x scale: the
 * rock is parented to Gancho and stopped, hook toggling is blocked, and the ship's shipControl is
 * disabled. Two two-button questions follow in order, and answering both correctly gives control
 * back to the ship. Each wrong choice costs one energy and shows "Incorrecto" for two seconds.
 */
using UnityEngine;
using System.Collections;

public class granRoca : MonoBehaviour {
	public string text;
	public string text2;
	private bool show;
	private bool show3;
	public Texture2D fondo;
	public string[] textB;
	public string[] textB2;
	public GameObject ship;
	private bool show2 = true;
	public GUIStyle button;
	private bool one = true;
	public GameObject message;

	void OnCollisionEnter (Collision other) {
		// one lets the catch happen only once; the check needs an active object named exactly
		// "Gancho".
		if(GameObject.Find("Gancho").transform.localScale.x > 0 && one){
			one = false;
			message.SetActive(false);
			GameObject.Find("Gancho").GetComponent<gancho>().perm = false;
			// Parenting makes the rock follow the hook's transform, and zeroing velocity then
			// calling Sleep keeps physics from carrying it away.
			transform.parent = GameObject.Find("Gancho").transform;
			rigidbody.velocity = Vector3.zero;
			rigidbody.Sleep();
			show = true;
			ship.GetComponent<shipControl>().enabled = false;
		}
	}

	void OnGUI() {
		if(show){
			quest();
		}
		if (show3) {
			quest2();
		}
	}

	/// <summary>
	/// First question: the left button (textB[0]) is right and moves on to quest2, while textB[1]
	/// costs energy.
	/// </summary>
	private void quest(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height) /100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		button.fontSize = (Screen.width + Screen.height) /130;
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/6,Screen.height/2-Screen.height/6,Screen.width/3,Screen.height/3),fondo);
		
		if(show2){
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),text);
			if(GUI.Button(new Rect(Screen.width/2.9f,Screen.height/1.1f,Screen.width/11,Screen.height/20),textB[0],button)){
				show = false;
				show3 = true;
			}
			if(GUI.Button(new Rect(Screen.width/1.77f,Screen.height/1.1f,Screen.width/11,Screen.height/20),textB[1],button)){
				StartCoroutine(wait());
			}
		}
		else{
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),"Incorrecto");
		}
	}

	/// <summary>
	/// Second question: the left button (textB2[0]) is again right; it closes the panel and
	/// re-enables shipControl. Both arrays need two entries.
	/// </summary>
	private void quest2(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height) /100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		button.fontSize = (Screen.width + Screen.height) /130;
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/6,Screen.height/2-Screen.height/6,Screen.width/3,Screen.height/3),fondo);
		
		if(show2){
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),text2);
			if(GUI.Button(new Rect(Screen.width/2.9f,Screen.height/1.1f,Screen.width/11,Screen.height/20),textB2[0],button)){
				show3 = false;
				ship.GetComponent<shipControl>().enabled = true;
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
	/// Because show2 is shared, this hides the buttons of both questions for two seconds and
	/// charges one energy for each wrong pick.
	/// </summary>
	IEnumerator wait(){
		show2 = false;
		GameManager.GM.lessEnergy(1);
		yield return new WaitForSeconds(2f);
		show2 = true;
	}
}
