/*
 * Runs a quiz when an object tagged sphereTag enters the trigger. It hides UpCamera, disables that
 * object's enigma3, and shows questions from options one at a time. Each answer hides the panel,
 * and the next question appears after 0.3 s. Answering the question at index 4 disables the
 * component instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class opciones{
	public string pregunta;
	public string correcta;
	public string[] opc;
}

public class trivia : MonoBehaviour {

	public GameObject UpCamera,Fire;
	public opciones[] options;
	bool show=false;
	public string sphereTag;
	public GUIStyle label,button;
	int count=0;
	public Texture2D fondo;
	void OnTriggerEnter(Collider other){
		if (other.tag == sphereTag) {
			UpCamera.SetActive(false);
			other.gameObject.GetComponent<enigma3>().enabled=false;
			show=true;
				}
	}
	void OnGUI () {
		if (show) ask ();
	}
	void ask(){
		label.fontSize = (Screen.width + Screen.height) / 90;
		button.fontSize = (Screen.width + Screen.height) / 100;
		GUI.DrawTexture (new Rect (Screen.width / 4,Screen.height / 4,Screen.width/2,Screen.height/2),fondo);
		GUI.Label (new Rect (Screen.width / 2 - Screen.width / 6, Screen.height / 3.5f, Screen.width / 3, Screen.height / 10),options[count].pregunta,label);
		// Each question always gets exactly three buttons, so every opc array needs at least three
		// entries; the buttons stack height/10 apart.
		for(int a=0;a<3;a++){
		if (GUI.Button (new Rect (Screen.width / 2 - Screen.width / 6, Screen.height / 2.4f + (Screen.height/10f * a), Screen.width / 3, Screen.height / 15), options[count].opc[a],button)) {
			StartCoroutine(correct(options[count].opc[a]));
				}
		}

	}
	IEnumerator correct(string answer){		
		show = false;
		if (answer==options[count].correcta) {}
		if (count == 4){
			enabled=false;
		}
		else{
			count++;
			yield return new WaitForSeconds(0.3f);
			show=true;
		}
	}
}
