/*
 * Offers a yes/no prompt when the player enters the trigger while CO holds a carried object. Yes
 * hands that object over: it is placed and parented at newObjPos, flame appears and CO.taked is
 * cleared. This object then rises and slides toward pos, with its collider off until the sequence
 * ends.
 */
using UnityEngine;
using System.Collections;

public class enigma3 : MonoBehaviour {

	public chooseObject CO;
	public Transform pos;
	bool move=false,up=false;
	public GameObject UpCam;
	public GUIStyle label;
	bool show=false;
	public Transform newObjPos;
	public GameObject flame;
	public float smooth=3.0f;
	public string text;
	public GUIStyle button;
	public Texture2D fondo;

	void FixedUpdate(){
		if (up) {
			// At one unit per second, the two seconds that action keeps up on lift the object
			// about two units.
			transform.Translate(Vector3.up*Time.deltaTime);
		}
		if (move) {
			// MoveTowards moves at most Time.deltaTime * smooth per step and never overshoots.
			// move is never cleared, so the object stays held at pos.
			transform.position=Vector3.MoveTowards(transform.position,pos.position,Time.deltaTime*smooth);
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.tag=="Player"&&CO.taked){
			show=true;
		}
	}
	void OnGUI () {
		if (show) {
						dialog();
				}
	}
	void dialog(){
		label.fontSize = (Screen.width + Screen.height) / 100;
		button.fontSize = (Screen.width + Screen.height) / 100;
		GUI.DrawTexture (new Rect (0,Screen.height-Screen.height/4.5f,Screen.width,Screen.height/4.5f),fondo);
		GUI.Label(new Rect (0,Screen.height/1.3f,Screen.width,Screen.height/8),text,label);
		if (GUI.Button (new Rect (Screen.width / 5.0f, Screen.height / 1.15f, Screen.width / 10, Screen.height / 10), "Si", button)) {
						StartCoroutine (action());
						show=false;
				}
		if (GUI.Button (new Rect (Screen.width / 1.5f, Screen.height / 1.15f, Screen.width / 10, Screen.height / 10), "No", button)) {
						show=false;
				}
	}
	IEnumerator action(){
		collider.enabled = false;
		flame.SetActive (true);
		CO.taked.transform.position = newObjPos.position;
		CO.taked.transform.rotation = newObjPos.rotation;
		CO.taked.renderer.enabled = true;
		CO.taked.transform.parent = newObjPos;
		CO.taked = null;
		yield return new WaitForSeconds (0.5f);
		UpCam.SetActive (true);
		up = true;
		yield return new WaitForSeconds (2.0F);
		up=false;
		move = true;
		yield return new WaitForSeconds (1.0F);
		collider.enabled = true;
	}
}
