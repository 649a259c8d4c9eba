/*
 * Runs a seven-step identification exercise in which the user picks scene objects, and checks each
 * pick against configured solution lists. The flags a through g mark the current question. OnGUI
 * draws that question's prompt and a check button, and a press routes to the matching Verificar
 * method, which compares the picks with S1A through S1G. A correct answer sets the matching
 * correct flag and raises the next question flag. A wrong one shows "Incorrecto" for two seconds,
 * takes energy through GameManager and clears the picks. After the last question, next hands
 * control to the Ejercicio2 component on the same object.
 */
using UnityEngine;
using System.Collections;

public class Ejercicio1 : MonoBehaviour {
	/// <summary>
	/// Static handle to the instance that last ran Awake.
	/// </summary>
	public static Ejercicio1 E1;
	/// <summary>
	/// Question flags, one per prompt; the code moves the true flag from a to g one step at a time
	/// and clears g after the last step.
	/// </summary>
	public bool a,b,c,d,e,f,g;
	//Puntos válidos
	public bool correctA,correctB,correctC,correctD,correctE,correctF,correctG;
	//Puntos escogidos por el usuario
	public GameObject optionA,optionB,optionD;
	/// <summary>
	/// Multi-pick selections: C reads three slots and E, F and G read two each, so the arrays need
	/// at least that many entries.
	/// </summary>
	public GameObject[] optionC,optionE,optionF,optionG;
	
	//Soluciones de cada opción
	public GameObject[] S1A,S1B,S1D;
	/// <summary>
	/// Each element's solusion array lists one accepted set of objects; an answer passes if it
	/// matches any element.
	/// </summary>
	public SC[] S1C,S1E,S1F,S1G;
	
	/// <summary>
	/// show gates the prompt and check button; show2 and show3 display the wrong and right labels
	/// while a feedback coroutine runs.
	/// </summary>
	bool show = true, show2, show3;
	public Texture2D fondo;
	public GUIStyle button;
	
	/// <summary>
	/// Test mode: Tab skips questions, and a correct answer only shows feedback, without storing a
	/// correct flag or advancing.
	/// </summary>
	public bool probar = false;
	
	void Awake () {
	
		E1 = this;
	
	}

	void Update () {
		//Pasar al siguiente ejercicio
		if (probar) {
			// Tab moves the true flag one question forward; from g it marks all seven correct, so
			// next hands over at once.
			if (Input.GetKeyDown (KeyCode.Tab)) {
				if (a) {
					a = false;
					b = true;
				}
				else if (b) {
					b = false;
					c = true;
				}
				else if (c) {
					c = false;
					d = true;
				}
				else if (d) {
					d = false;
					e = true;
				}
				else if (e) {
					e = false;
					f = true;
				}
				else if (f) {
					f = false;
					g = true;
				}
				else if (g) {
					correctA = true;
					correctB = true;
					correctC = true;
					correctD = true;
					correctE = true;
					correctF = true;
					correctG = true;
					g = false;
					StartCoroutine (next ());
				}
			}
		}
	}
	
	void OnGUI () {
		// Integer division: at 1920x1080 the font size is (1920+1080)/100 = 30.
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/100; 			//Tamaño de la letra
		GUI.skin.label.alignment = TextAnchor.MiddleCenter; 			//Alineación de la letra
		GUI.skin.label.normal.textColor = Color.black;
		
		GUI.DrawTexture (new Rect (Screen.width/16, Screen.height/2 - Screen.height/4.75f, Screen.width/4.229f, Screen.height/2.375f), fondo);

		if (show) {
		
			GUI.Label (new Rect (Screen.width/20, Screen.height/3.1f, Screen.width / 3.56f, Screen.height/20), "Identifique:");
			if (a) GUI.Label (new Rect (Screen.width/20, Screen.height/2.5f, Screen.width / 3.56f, Screen.height/15), "1) Un Punto");
			else if (b) GUI.Label (new Rect (Screen.width/12, Screen.height/2.5f, Screen.width / 5f, Screen.height/15), "2) Un Segmento de Linea recta");
			else if (c) GUI.Label (new Rect (Screen.width/20, Screen.height/2.5f, Screen.width / 3.56f, Screen.height/15), "3) Tres Puntos Colineales");
			else if (d) GUI.Label (new Rect (Screen.width/20, Screen.height/2.5f, Screen.width / 3.56f, Screen.height/15), "4) Un Punto Medio");
			else if (e) GUI.Label (new Rect (Screen.width/12, Screen.height/2.5f, Screen.width / 5f, Screen.height/15), "5) Dos Segmentos Paralelos");
			else if (f) GUI.Label (new Rect (Screen.width/12, Screen.height/2.5f, Screen.width / 5f, Screen.height/15), "6) Dos Segmentos Perpendiculares");
			else if (g) GUI.Label (new Rect (Screen.width/12, Screen.height/2.5f, Screen.width / 5f, Screen.height/10), "7) Dos Segmentos Concurrentes no Perpendiculares");
		
			// A check only runs when every pick for the current question is set; otherwise the
			// press just does the Borde reset below.
			if (GUI.Button (new Rect (Screen.width / 7f, Screen.height / 1.9f, Screen.width /11.67f, Screen.height/28.41f), string.Empty, button)) {
				
				if (a && optionA != null) VerificarA ();
				else if (b && optionB != null) VerificarB ();
				else if (c && optionC[0] != null && optionC[1] != null && optionC[2] != null) VerificarC ();
				else if (d && optionD != null) VerificarD ();
				else if (e && optionE[0] != null && optionE[1] != null) VerificarE ();
				else if (f && optionF[0] != null && optionF[1] != null) VerificarF ();
				else if (g && optionG[0] != null && optionG[1] != null) VerificarG ();
				// Runs on every press, whether or not a check ran, and deactivates all objects
				// tagged Borde.
				desAll ();
				
			}
			
		} else {
			
			if (show2) GUI.Label (new Rect (Screen.width/20, Screen.height/2.5f, Screen.width / 3.56f, Screen.height/15), "Incorrecto");
			if (show3) GUI.Label (new Rect (Screen.width/20, Screen.height/2.5f, Screen.width / 3.56f, Screen.height/15), "Correcto");
		
		}
		
	}
	
	void VerificarA () {
		bool tr = false;
		// Matches by reference against each accepted object; a hit in normal mode stores the
		// result and moves the flag from a to b.
		foreach (GameObject p in S1A) {
			if (p == optionA) {
				if (!probar) {
					correctA = true;
					a = false;
					b = true;
					tr = true;
				} else {
					StartCoroutine (wait2());
					tr = true;
					optionA = null;
				}
			}
		}
		// No accepted object matched, so the error shows and the pick is cleared for another try.
		if (!tr) {
			StartCoroutine (wait());
			optionA = null;
		}
	}
	
	void VerificarB () {
		bool tr = false;
		foreach (GameObject p in S1B) {
			if (p == optionB) {
				if (!probar) {
					correctB = true;
					b = false;
					c = true;
					tr = true;
				} else {
					StartCoroutine (wait2());
					optionB = null;
					tr = true;
				}
			}
		}
		if (!tr) {
			StartCoroutine (wait());
			optionB = null;
		}
	}

	void VerificarC () {
		int num = 0;
		bool tr = false;
		for (int i = 0; i < S1C.Length; i++) {
			num = 0;
			// num counts hits of the three picks across this solution's entries: with solution P,
			// Q, R, the picks Q, R, P give 1+1+1 = 3 and pass, while P, Q, X give only 2.
			for (int j = 0; j < S1C[i].solusion.Length; j++) { 
				if (optionC[0]==S1C[i].solusion[j]  ) num ++;
			}
			for (int j = 0; j < S1C[i].solusion.Length; j++) {
				if (optionC[1]==S1C[i].solusion[j]) num ++;
			}
			for (int j = 0; j < S1C[i].solusion.Length; j++) {
				if (optionC[2]==S1C[i].solusion[j]) num ++;
			}
			if (num == 3) tr = true;
			
		}
		// tr stays true once any solution matched, so later solutions cannot undo a pass.
		if (tr) { 
			if (!probar) {
				correctC = true;
				c = false;
				d = true;
			} else {
				StartCoroutine (wait2());
				tr = true;
				optionC[0] = null;
				optionC[1] = null;
				optionC[2] = null;
			}
		} else {
			StartCoroutine (wait());
			optionC[0] = null;
			optionC[1] = null;
			optionC[2] = null;
		}
	}
	
	void VerificarD () {
		bool tr = false;
		foreach (GameObject p in S1D) {
			if (p == optionD) {
				if (!probar) {
					correctD = true;
					d = false;
					e = true;
					tr = true;
				} else {

					StartCoroutine (wait2());
					tr = true;
					optionD = null;
				}
			}
		}
		if (!tr) {
			StartCoroutine (wait());
			optionD = null;
		}
	}
	
	void VerificarE () {
		int num = 0;
		bool tr = false;
		for (int i = 0; i < S1E.Length; i++) {
			num = 0;
			// Same counting as VerificarC but with two picks, so a pass needs num equal to 2.
			for (int j = 0; j < S1E[i].solusion.Length; j++) { 
				if (optionE[0]==S1E[i].solusion[j]  ) num ++;
			}
			for (int j = 0; j < S1E[i].solusion.Length; j++) {
				if (optionE[1]==S1E[i].solusion[j]) num ++;
			}
			if (num == 2) tr = true;
			
		}
		if (tr) { 
			if (!probar) {
				correctE = true;
				e = false;
				f = true;
			} else {
				StartCoroutine (wait2());
				optionE[0] = null;
				optionE[1] = null;
			}
		} else {
			StartCoroutine (wait());
			optionE[0] = null;
			optionE[1] = null;
		}
	}
	void VerificarF (){
		int num = 0;
		bool tr = false;
		for (int i = 0; i < S1F.Length; i++) {
			num = 0;
			for (int j = 0; j < S1F[i].solusion.Length; j++) { 
				if (optionF[0]==S1F[i].solusion[j]  ) num ++;
			}
			for (int j = 0; j < S1F[i].solusion.Length; j++) {
				if (optionF[1]==S1F[i].solusion[j]) num ++;
			}
			if (num == 2) tr = true;
			
		}
		if (tr) { 
			if (!probar) {
				correctF = true;
				f = false;
				g = true;
			} else {
				StartCoroutine (wait2());
				optionF[0] = null;
				optionF[1] = null;
			}
		} else {
			StartCoroutine (wait());
			optionF[0] = null;
			optionF[1] = null;
		}
	}
	void VerificarG (){
		int num = 0;
		bool tr = false;
		for (int i = 0; i < S1G.Length; i++) {
			num = 0;
			for (int j = 0; j < S1G[i].solusion.Length; j++) { 
				if (optionG[0]==S1G[i].solusion[j]  ) num ++;
			}
			for (int j = 0; j < S1G[i].solusion.Length; j++) {
				if (optionG[1]==S1G[i].solusion[j]) num ++;
			}
			if (num == 2) tr = true;
			
		}
		if (tr) { 
			if (!probar) {
				correctG = true;
				g = false;
				// The last question goes through next instead of raising another flag.
				StartCoroutine (next());
			} else {
				StartCoroutine (wait2());
				optionG[0] = null;
				optionG[1] = null;
			}
		} else {
			StartCoroutine (wait());
			optionG[0] = null;
			optionG[1] = null;
		}
	}
	
	IEnumerator next () {
		show = false;
		// Control passes on only when all seven correct flags are set; otherwise show stays false
		// and the prompt remains hidden.
		if (correctA && correctB && correctC && correctD && correctE && correctF && correctG) {
			// Sets active to false on every selectE1 in the children before the one-second pause
			// and handover.
			desSelect ();
			yield return new WaitForSeconds (1.0f);
			GetComponent <Ejercicio2>().enabled = true;
			this.enabled = false;

		}
	}
	
	private void desAll () {
		GameObject[] o = GameObject.FindGameObjectsWithTag ("Borde");
		foreach (GameObject f in o) f.SetActive (false);
	}
	
	IEnumerator wait() {
		show = false;
		show2 = true;
		// Energy is taken only outside test mode.
		if (!probar) GameManager.GM.lessEnergy (1);
		// While show is false the check button is not drawn, so it cannot be pressed again during
		// the two seconds.
		yield return new WaitForSeconds (2.0f);
		show = true;
		show2 = false;
	}
	
	IEnumerator wait2() {
		show = false;
		show3 = true;
		yield return new WaitForSeconds (2.0f);
		show = true;
		show3 = false;
	}
	
	void desSelect () {
		selectE1[] sel = GetComponentsInChildren <selectE1> ();
		for (int i = 0 ; i < sel.Length ; i ++) sel[i].active = false;
	}
}
