/*
 * Runs a two-stage version of the same flow: an algebraic panel and a tabular panel, each with
 * three image buttons. A correct pick slides a step object into place, and its arrival opens the
 * tabular panel. After the tabular panel it deactivates this object and activates end, or next if
 * end is unassigned. Wrong picks cost one energy through GameManager and hide the choices for two
 * seconds. opt, read from controlLadder.CL in Start, indexes every per-exercise array.
 */
using UnityEngine;

/// <summary>
/// One GUIStyle per answer button; the panels read indexes 0 to 2.
/// </summary>
[System.Serializable]
public class ans2{
	public GUIStyle[] opt;
}

public class representaciones2 : MonoBehaviour {
	public string[] enunciados;
	public ans2[] algebraica;
	public ans2[] tabular;
	public int correctA;
	public int correctT;
	public Texture2D fondo;
	private bool show;
	private bool show3;
	private bool show2 = true;
	private int count;
	public GameObject next, end;
	public string[] text;
	public Transform[] steps;
	public Transform[]  stepsPos;
	private Transform step;
	private Transform stepPos;
	private float smooth = 3;
	private bool move;
	public int index;
	private int opt;

	void Start(){
		// The exercise chosen for this index picks the row used in enunciados, algebraica and
		// tabular.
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
	}

	void FixedUpdate(){
		if (move) {
			step.position = Vector3.MoveTowards (step.position, stepPos.position, Time.deltaTime * smooth);
			step.rotation = Quaternion.RotateTowards (step.rotation, stepPos.rotation, Time.deltaTime * smooth);
			// Position alone decides arrival. Count 0 means the algebraic panel was answered, so
			// the tabular panel opens, and count 1 ends the sequence.
			if (step.position == stepPos.position) {
				move = false;
				if (count == 0) {
					show3 = true;
				} else if (count == 1) {
					gameObject.SetActive (false);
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
				// Buttons have no text, so each style supplies the whole look of its answer.
				if (GUI.Button (new Rect (Screen.width / 6.5f + Screen.width / 4.3f * x, Screen.height / 1.5f, Screen.width / 4.63f, Screen.height / 11.4f), string.Empty, tabular [opt].opt [x])) {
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

	/// <summary>
	/// While show2 is false the panels show Incorrecto instead of buttons, so no second charge can
	/// happen before the two seconds end.
	/// </summary>
	System.Collections.IEnumerator wait(){
		show2 = false;
		GameManager.GM.lessEnergy(1);
		yield return new WaitForSeconds (2);
		show2 = true;
	}

	/// <summary>
	/// Called only with 0 or 1 here; count holds c so FixedUpdate knows which stage finished.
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
