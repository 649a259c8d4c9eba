/*
 * Walks the player through one exercise in three representations: algebraic, tabular and graphic.
 * Each is a panel with the statement enunciados[opt], a prompt and three image buttons. A correct
 * pick hides the panel and calls setMove, so FixedUpdate slides a step object onto its target, and
 * its arrival opens the next panel. After the third panel the object deactivates itself and
 * activates end if it is assigned, otherwise next. A wrong pick costs one energy and hides the
 * choices for two seconds.
 */
using UnityEngine;

[System.Serializable]
	public class ans{
		public GUIStyle[] opt;
	}

public class representaciones : MonoBehaviour {
	public string[] enunciados;
	public ans[] algebraica;
	public ans[] tabular;
	public ans[] grafica;
	/// <summary>
	/// Index, 0 to 2, of the right button in each panel.
	/// </summary>
	public int correctA;
	public int correctT;
	public int correctG;
	public Texture2D fondo;
	private bool show;
	private bool show3;
	private bool show4;
	/// <summary>
	/// Cleared by wait, which swaps the choices for an Incorrecto message.
	/// </summary>
	private bool show2 = true;
	private int count;
	public GameObject next, end;
	public string[] text;
	/// <summary>
	/// steps[i] is moved onto stepsPos[i] after panel i is answered.
	/// </summary>
	public Transform[] steps;
	public Transform[]  stepsPos;
	private Transform step;
	private Transform stepPos;
	private float smooth = 3;
	private bool move;
	public int index;
	private int opt;

	void Start(){
		// Read once; the value picks the row used in enunciados, algebraica, tabular and grafica.
		opt = controlLadder.CL.selectEnum [index];
		show = true;
	}

	void OnGUI(){
		if (show) {
			algeShow ();
		}
		if (show3) {
			tabuShow ();
		}
		if (show4) {
			grafShow ();
		}
	}

	void FixedUpdate(){
		if (move) {
			// Moves at smooth, 3 units per second, and turns at 3 degrees per second. Only the
			// position decides arrival, so the rotation may still be short of its target when the
			// step stops.
			step.position = Vector3.MoveTowards (step.position, stepPos.position, Time.deltaTime * smooth);
			step.rotation = Quaternion.RotateTowards (step.rotation, stepPos.rotation, Time.deltaTime * smooth);
			if (step.position == stepPos.position) {
				move = false;
				// count records which panel was just answered: arrival after panel 0 opens the
				// tabular panel, and after panel 1 the graphic one.
				if (count == 0) {
					show3 = true;
				} else if (count == 1) {
					show4 = true;
				} else if (count == 2) {
					gameObject.SetActive (false);
					// If no end object is assigned, next is activated instead.
					if (end) {
						end.SetActive (true);
					} else {
						next.SetActive (true);
					}
				}
			}
		}
	}

	void algeShow(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 110;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) / 130;
		GUI.DrawTexture (new Rect (Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 2.5f, Screen.width / 3, Screen.height / 3), fondo);
		if (show2) {
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 2 - Screen.height / 2.6f, Screen.width / 4, Screen.height / 4), enunciados [opt]);
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 3f, Screen.width / 4, Screen.height / 15), text [0]);
			for (int x = 0; x < 3; x++) {
				// Buttons have no text, so the style for this exercise supplies each answer's
				// whole look.
				if (GUI.Button (new Rect (Screen.width / 4f + Screen.width / 5.5f * x, Screen.height / 1.5f, Screen.width / 7.68f, Screen.height / 4.32f), string.Empty, algebraica [opt].opt [x])) {
					if (correctA == x) {
						show = false;
						setMove (0);
					} else {
						StartCoroutine(wait());
					}
				}
			}
		} else {
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 2 - Screen.height / 2.6f, Screen.width / 4, Screen.height / 4), "Incorrecto");
		}
	}

	void tabuShow(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 110;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) / 130;
		GUI.DrawTexture (new Rect (Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 2.5f, Screen.width / 3, Screen.height / 3), fondo);
		if (show2) {
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 2 - Screen.height / 2.6f, Screen.width / 4, Screen.height / 4), enunciados [opt]);
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 3f, Screen.width / 4, Screen.height / 15), text [1]);
			for (int x = 0; x < 3; x++) {
				if (GUI.Button (new Rect (Screen.width / 6.5f + Screen.width / 4.3f * x, Screen.height / 1.5f, Screen.width / 4.63f, Screen.height / 6.88f), string.Empty, tabular [opt].opt [x])) {
					if (correctT == x) {
						show3 = false;
						setMove (1);
					} else {
						StartCoroutine(wait());
					}
				}
			}
		} else {
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 2 - Screen.height / 2.6f, Screen.width / 4, Screen.height / 4), "Incorrecto");
		}
	}

	void grafShow(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 110;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) / 130;
		GUI.DrawTexture (new Rect (Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 2.5f, Screen.width / 3, Screen.height / 3), fondo);
		if (show2) {
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 2 - Screen.height / 2.6f, Screen.width / 4, Screen.height / 4), enunciados [opt]);
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 3f, Screen.width / 4, Screen.height / 15), text [2]);
			for (int x = 0; x < 3; x++) {
				if (GUI.Button (new Rect (Screen.width / 4.7f + Screen.width / 5f * x, Screen.height / 1.5f, Screen.width / 5.72f, Screen.height / 4.69f), string.Empty, grafica [opt].opt [x])) {
					if (correctG == x) {
						show4 = false;
						setMove (2);
					} else {
						StartCoroutine(wait());				
					}
				}
			}
		} else {
			GUI.Label (new Rect (Screen.width / 2 - Screen.width / 8, Screen.height / 2 - Screen.height / 2.6f, Screen.width / 4, Screen.height / 4), "Incorrecto");
		}
	}

	/// <summary>
	/// Hiding the buttons for two seconds also blocks further clicks, so a second charge can't
	/// happen until they return.
	/// </summary>
	System.Collections.IEnumerator wait(){
		show2 = false;
		GameManager.GM.lessEnergy(1);
		yield return new WaitForSeconds (2);
		show2 = true;
	}

	/// <summary>
	/// Only 0, 1 and 2 select a step; count keeps c so FixedUpdate knows what to show on arrival.
	/// </summary>
	void setMove(int c){
		count = c;
		if(c==0){
			step = steps[0];
			stepPos = stepsPos[0];
		}else if(c == 1){
			step = steps[1];
			stepPos = stepsPos[1];
		}else if(c == 2){
			step = steps[2];
			stepPos = stepsPos[2];
		}
		move = true;
	}
}
