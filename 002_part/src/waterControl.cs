/*
 * Lets the player build a sequence of operator and number steps that raises or lowers this water
 * in turn. Start picks an even step size (suma1) and an odd one (suma2) with their negatives;
 * makeForm collects the steps; applyMove starts the first and Update chains the rest, each a
 * 4-second glide. After the last, confirmar checks whether any keyM object shows "0"; if none
 * does, energy is lost and the builder reappears. Key colliders are off while the water moves. WC
 * is the shared instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class waterControl : MonoBehaviour {
	public static waterControl WC;
	public int resta1 = -5;
	public int suma1 = 5;
	public int resta2 = -10;
	public int suma2 = 10;
	private float alMax;
	private float alMin;
	private bool isMove;
	private bool move;
	private float actPos;
	private float newPos;
	private float StartTime;
	public Texture2D fondo;
	private bool show;
	public GUIStyle aceptar;
	private string text = string.Empty;
	private bool show2;
	public GameObject boat;

	public GUIStyle button;
	public GUIStyle box;

	public string text2;
	public List<string> formula;
	public string formulaS;
	private int loops;
	private int index;
	// Use this for initialization
	void Awake(){
		WC = this;
	}

	void Start () {
		alMax = transform.position.y + 10;
		alMin = transform.position.y - 15;
		// Integer Random.Range gives 2 to 15; retrying until even leaves 2, 4, ... 14.
		suma1 = Random.Range (2, 16);
		while (suma1 % 2 != 0) {
						suma1 = Random.Range (2, 16);
				}
		resta1 = -suma1;

		suma2 = Random.Range (2, 16);
		// Retrying until odd leaves 3, 5, ... 15 for the second step.
		while (suma2 % 2 == 0) {
						suma2 = Random.Range (2, 16);
				}
		resta2 = -suma2;
		show2 = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isMove) {
			// Lerp clamps t, so after 4 seconds a equals newPos exactly and the equality check
			// below can end the step.
			float a = Mathf.Lerp(actPos, newPos, (Time.time - StartTime) / 4);

			transform.position = new Vector3(transform.position.x, a, transform.position.z);
			if(a == newPos){
				isMove = false;
				// Tokens come in operator-number pairs, so index moves two at a time; for
				// ["+","6","-","-5"] the second step starts at index 2 and index 4 ends the
				// sequence.
				index+=2;
				if(index == formula.Count){
					confirmar();
					actCol();
				}else{
					if(formula[index] == "+"){
						// The operator picks the direction: "-" with "-5" calls restar(-5), which
						// raises the water by 5.
						sumar(int.Parse(formula[index +1]));
					}else{
						restar(int.Parse(formula[index +1]));
					}
				}
			}
		}
	}

	void action(int n){
		actPos = transform.position.y;
		newPos = transform.position.y + n;
		StartTime = Time.time;
		isMove = true;
		// Key colliders stay off while the water moves and come back through actCol once the
		// sequence ends.
		desCol ();
	}

	void actCol(){
		GameObject[] keys = GameObject.FindGameObjectsWithTag ("keyM");
		for (int i = 0; i < keys.Length; i++) {
			keys[i].collider.enabled = true;
		}
	}

	void desCol(){
		GameObject[] keys = GameObject.FindGameObjectsWithTag ("keyM");
		for (int i = 0; i < keys.Length; i++) {
			keys[i].collider.enabled = false;
		}
	}

	void OnGUI(){
		if(show){
			dialogGo();
		}else{
			box.fontSize = (Screen.width + Screen.height)/100;
			box.alignment = TextAnchor.MiddleCenter;
			button.fontSize = (Screen.width + Screen.height)/120;
			button.alignment = TextAnchor.MiddleCenter;
			if(show2)
				makeForm();
		}
	}

	void makeForm(){
		GUI.Label(new Rect(Screen.width/2 - Screen.width/5, Screen.height/1.2f, Screen.width/2.5f, Screen.height/14.4f), formulaS, box);
		// Operators are accepted only at even counts and numbers only at odd counts, so formula
		// always alternates starting with an operator.
		if(GUI.Button(new Rect(Screen.width/3.2f, Screen.height/1.085f, Screen.width/25.6f, Screen.height/14.4f), "+", button) && formula.Count % 2 == 0){
			formula.Add("+");
			formulaS+="+";
		}
		
		if(GUI.Button(new Rect(Screen.width/2.8f, Screen.height/1.085f, Screen.width/25.6f, Screen.height/14.4f), "-", button) && formula.Count % 2 == 0){
			formula.Add("-");
			formulaS+="-";
		}
		if(GUI.Button(new Rect(Screen.width/2.49f, Screen.height/1.085f, Screen.width/25.6f, Screen.height/14.4f), suma1+"", button) && formula.Count % 2 != 0){
			formula.Add(suma1+"");
			formulaS+=suma1+"";
		}
		if(GUI.Button(new Rect(Screen.width/2.24f, Screen.height/1.085f, Screen.width/25.6f, Screen.height/14.4f), resta1+"", button) && formula.Count % 2 != 0){
			formula.Add(resta1+"");
			formulaS+=resta1+"";
		}
		if(GUI.Button(new Rect(Screen.width/2.035f, Screen.height/1.085f, Screen.width/25.6f, Screen.height/14.4f), suma2+"", button) && formula.Count % 2 != 0){
			formula.Add(suma2+"");
			formulaS+=suma2+"";
		}
		if(GUI.Button(new Rect(Screen.width/1.87f, Screen.height/1.085f, Screen.width/25.6f, Screen.height/14.4f), resta2+"", button) && formula.Count % 2 != 0){
			formula.Add(resta2+"");
			formulaS+=resta2+"";
		}
		if(GUI.Button(new Rect(Screen.width/1.62f, Screen.height/1.085f, Screen.width/15, Screen.height/14.4f), "Borrar", button)){
			borrar ();
	    }

		if(GUI.Button(new Rect(Screen.width/1.45f, Screen.height/1.085f, Screen.width/15, Screen.height/14.4f), "Limpiar", button)){
			formula.Clear();
			formulaS = string.Empty;
		}
		// Needs at least one full pair; a trailing operator is dropped before the run starts.
		if(GUI.Button(new Rect(Screen.width/1.42f, Screen.height/1.2f, Screen.width/15, Screen.height/14.4f), "Aplicar", button) && formula.Count > 1){
			if(formula.Count % 2 != 0){
				borrar();
			}
			applyMove();
		}
	}

	void applyMove(){
		show2 = false;
		index = 0;
		// loops holds the number of pairs.
		loops = formula.Count / 2;
		// Starts the first pair; Update runs the rest as each glide ends.
		if(formula[index] == "+"){
			sumar(int.Parse(formula[index +1]));
		}else{
			restar(int.Parse(formula[index +1]));
		}
	}

	/// <summary>
	/// Raises the target height by n from the current y and starts the timed glide in Update.
	/// </summary>
	void sumar(int n){
		actPos = transform.position.y;
		newPos = transform.position.y + n;
		StartTime = Time.time;
		isMove = true;
		desCol ();
	}

	/// <summary>
	/// Lowers the target height by n; a negative n moves the water up.
	/// </summary>
	void restar(int n){
		actPos = transform.position.y;
		newPos = transform.position.y - n;
		StartTime = Time.time;
		isMove = true;
		desCol ();
	}

	void confirmar(){
		bool pass = false;
		GameObject[] keys = GameObject.FindGameObjectsWithTag ("keyM");
		for (int i = 0; i < keys.Length; i++) {
			// Passing needs only one keyM object whose child TextMesh reads "0".
			if(keys[i].GetComponentInChildren<TextMesh>().text == "0"){
				pass = true;
			}
		}
		if (!pass)
		{
						GameManager.GM.lessEnergy (1);
						// On failure the builder reappears for a new try; on success it stays
						// hidden.
						setShow(true);
				}
		formula.Clear ();
		formulaS = string.Empty;
	}
	void borrar(){
		if (formula.Count > 0){
			formula.RemoveAt(formula.Count-1);
			// Tokens differ in length ("+" against "-10"), so formulaS is rebuilt from the
			// remaining tokens rather than trimmed.
			formulaS = string.Empty;
			for(int i=0; i <formula.Count; i++){
				formulaS+= formula[i];
			}
		}

	}

	void dialogGo(){
		GUI.DrawTexture (new Rect (Screen.width /2- Screen.width /4.26f, Screen.height /1.225f, Screen.width/2.13f, Screen.height/5.4f), fondo);
		GUI.Label (new Rect (Screen.width /2 - Screen.width /5, Screen.height /1.3f, Screen.width /2.5f, Screen.height /5), text2+":\n"+text);
		// Closing the dialog keeps the builder hidden, clears the message and enables the boat
		// component.
		if(GUI.Button(new Rect(Screen.width/2 - Screen.width/15.56f, Screen.height/1.08f, Screen.width/7.78f, Screen.height/18.94f), string.Empty, aceptar)){
			setShow(false);
			text = string.Empty;
			boat.GetComponent<boat>().enabled = true;
		}
	}

	public void setShow(bool s){
		show2 = s;
	}
}
