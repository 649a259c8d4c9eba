/*
 * Runs a ten-round number quiz. Each round shows two random products, f1 and f2, and a row of
 * option objects, each holding a candidate answer. The first five rounds ask for the greatest
 * common divisor and the last five for the least common multiple. The intro panel's accept button
 * creates the first round. After that, each round is created when the arrow, sent out by attack,
 * has flown to the hit point and returned to its start. countL counts the rounds still to create,
 * and at zero end closes the quiz and hands control back to the player and the map.
 */
using UnityEngine;
using System.Collections;

public class lookOn : MonoBehaviour {
	public float cursorSizeX;
	public float cursorSizeY;
	public Transform arrow;
	public Texture2D a;
	private bool moveOn;
	private bool moveback;
	private Vector3 initial;
	private Vector3 click;
	private int f1;
	private int f2;
	public Transform hitPoint;
	public GameObject[] options;
	public int solution;
	public int counC;
	public GUIStyle label;
	public GameObject cam1;
	public GameObject final;
	private bool show;
	public string text;
	public Texture2D fondo;
	public GUIStyle aceptar;
	public GameObject mcd;
	public GameObject mapa;
	/// <summary>
	/// Rounds left to create. createE runs while it is 6 to 10 and CreateE2 runs from 5 down to 1,
	/// so the intro plus four returns give five GCD rounds, and five LCM rounds follow.
	/// </summary>
	private int countL = 10;
	private bool showL;
	public Texture2D lograste;
	public int[] conjuntoA;
	public int[] conjuntoB;

	void Start(){
		// Saved so the arrow can fly back here after each attack.
		initial = arrow.position;
		show = true;
	}

	void FixedUpdate(){
		if (moveOn) {
			arrow.position = Vector3.MoveTowards (arrow.position, click, Time.deltaTime * 10);
			// Arrival is tested on x alone. Once it is reached, the flags hand over so the next
			// FixedUpdate starts the return leg.
			if (Mathf.Approximately (arrow.position.x, click.x)) {
				moveOn = false;
				moveback = true;
			}
		} else if (moveback) {
			arrow.position = Vector3.MoveTowards (arrow.position, initial, Time.deltaTime * 10);
			if (Mathf.Approximately (arrow.position.x, initial.x)) {
				moveback = false;
				if (countL > 0) {
					if (countL > 5 && countL <= 10) {
						createE ();
					} else {
						CreateE2 ();
					}
				} else {
					StartCoroutine(end());
				}
			}
		} else {
			// While no flight is running, the arrow turns to follow the mouse.
			arrow.LookAt (Input.mousePosition);
		}
	}

	void OnGUI(){
		// Font size follows screen size: 1920 plus 1080 gives 30.
		label.fontSize = (Screen.width + Screen.height) / 100;
		// GUI y runs down from the top, so the mouse y is flipped to centre the cursor texture on
		// the pointer.
		GUI.DrawTexture (new Rect (Input.mousePosition.x - cursorSizeX / 2, Screen.height - Input.mousePosition.y - cursorSizeY / 2, cursorSizeX, cursorSizeY), a);
		GUI.Label (new Rect (Input.mousePosition.x -cursorSizeX * 1.5f, Screen.height - Input.mousePosition.y - cursorSizeY / 2, cursorSizeX * 3, cursorSizeY * 2), f1 + " y " + f2);
		// countL has already been decremented by the round just created, so 5 still means a GCD
		// round here, while createE needs a value above 5.
		if (countL >= 5 && countL <= 10) {
			GUI.Label (new Rect (Screen.width / 100, Screen.height / 6, Screen.width * 0.1f, Screen.height / 25), "Calcule el Maximo Comun Divisor de: " + f1 + " y " + f2, label);
		} else {
			GUI.Label (new Rect (Screen.width / 100, Screen.height / 6, Screen.width * 0.1f, Screen.height / 25), "Calcule el: Minimo Comun Multiplo de: " + f1 + " y " + f2, label);
		}
		if (show) {
			info ();
		}
		if (showL) {
			GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/5.86f, Screen.height/2 - Screen.height/4.26f, Screen.width/2.93f, Screen.height/2.13f), lograste);
		}
	}

	/// <summary>
	/// Launches the arrow at hitPoint; the return leg then creates the next round.
	/// </summary>
	public void attack(){
		moveback = false;
		moveOn = true;
		click = hitPoint.position;
	}

	/// <summary>
	/// True only when neither leg of the flight is running.
	/// </summary>
	public bool moving(){
		if (!moveOn && !moveback) {
			return true;
		} else {
			return false;
		}
	}

	void createE(){
		int range1 = 0; 
		int range2 = 0;
		f1 = value1();
		f2 = value2();
		if (f1 > f2) {
			solution = gcd(f1, f2); 
			range1 = f2 + 1; 
			range2 = f1;
		} else {
			solution = gcd(f2, f1); 
			range1 = f1 + 1; 
			range2 = f2;
		}
		Debug.Log(solution);
		// Picks which option slot holds the answer; the other slots get decoys.
		int temp = Random.Range(0, 10);
		options [temp].GetComponent<touchOpt> ().option = solution;
		for (int x = 0; x < options.Length; x ++) {
			if (x != temp) {
				// Decoys come from [smaller+1, larger), excluding solution. Example: 12 and 8 give
				// the range 9 to 11. The GCD is at most the smaller number, so it is never drawn.
				options [x].GetComponent<touchOpt> ().option = Random.Range (range1, range2);
				while (options[x].GetComponent<touchOpt>().option == solution) {
					options [x].GetComponent<touchOpt> ().option = Random.Range (range1, range2);
				}
			}
		}
		countL --;
	}

	void CreateE2(){
		int range1 = 0; 
		int range2 = 0;
		f1 = value1();
		f2 = value2();
		if (f1 > f2) {
			solution = MCM(f1,f2); 
			range1 = f2 + 1; 
			range2 = f1;
		} else {
			solution = MCM(f2,f1); 
			range1 = f1 + 1; 
			range2 = f2;
		}
		Debug.Log(solution);
		int temp = Random.Range(0, 10);
		options [temp].GetComponent<touchOpt> ().option = solution;
		for (int x = 0; x < options.Length; x ++) {
			if (x != temp) {
				options [x].GetComponent<touchOpt> ().option = Random.Range (range1, range2);
				// For 1 and 2 the range is empty and gives 2, the LCM itself, so the redraw reaches past it.
				while (options[x].GetComponent<touchOpt>().option == solution) {
					options [x].GetComponent<touchOpt> ().option = Random.Range (range1, Mathf.Max (range2, solution + 2));
				}
			}
		}
		countL --;
	}

	void info(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 100;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.DrawTexture (new Rect(Screen.width / 2 - Screen.width/6, Screen.height / 2 - Screen.height/6, Screen.width / 3, Screen.height/3), fondo);
		GUI.Label (new Rect(Screen.width / 2 - Screen.width/7, Screen.height /2.4f, Screen.width / 3.5f, Screen.height / 8), text);
		// Hides the intro and creates the first round, which is why countL is 9 when the arrow
		// first returns.
		if(GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15.56f, Screen.height /1.7f, Screen.width/7.78f, Screen.height/18.94f),string.Empty, aceptar))
			{
			show = false;
			createE();
		}
	}

	/// <summary>
	/// Hides every option and shows the lograste image for three seconds. It then increments countA
	/// on ladder.L, re-enables BotControlScript on the Player-tagged object, and swaps mcd for
	/// cam1, final and mapa.
	/// </summary>
	IEnumerator end(){
		for (int x = 0; x < options.Length; x++) {
			options [x].SetActive (false);
		}
		showL = true;
		yield return new WaitForSeconds (3);
		showL = false;
		ladder.L.countA++;
		GameObject.FindWithTag ("Player").GetComponent<BotControlScript> ().enabled = true;
		cam1.SetActive (true);
		final.SetActive (true);
		mapa.SetActive (true);
		mcd.SetActive (false);
	}

	/// <summary>
	/// Euclid's algorithm: 12 and 8 give 12 % 8 = 4, then 8 % 4 = 0, so it returns 4. A zero second
	/// argument returns the first.
	/// </summary>
	private static int gcd(int n1, int n2)
	{
		int temp = 5;

		while (n2 > 0)
		{
			temp = n1 % n2;
			if (temp == 0)
				return n2;
			n1 = n2;
			n2 = temp;
		}

		return n1;
	}

	/// <summary>
	/// Takes absolute values, then scans from 2 up to their product for the first number both
	/// divide: 4 and 6 give a product of 24 and stop at 12. If nothing is found, as for 1 and 1,
	/// the result stays 1.
	/// </summary>
	private static int MCM(params int[] numeros)
	{
		int c = 1;
		int j = 0;
		foreach (int num in numeros) {
			numeros [j] = Mathf.Abs (num);
			c *= numeros [j];
			j++;
		}
		int minimo = 1;
		for (int i = 2; i <= c; i++) {
			bool encontrado = true;
			foreach (int num in numeros) {
				if (i % num != 0) {
					encontrado = false;
				}
			}
			if (encontrado) {
				minimo = i;
				break;
			}
		}
		return minimo;
	}

	/// <summary>
	/// Multiplies a random count of entries, from 1 to conjuntoA.Length, drawn with repetition.
	/// With {2, 3} and a count of 2 it may draw 3 and 3, giving 9. value2 does the same over
	/// conjuntoB.
	/// </summary>
	private int value1(){
		int length = Random.Range (1, conjuntoA.Length + 1);
		int final = 1;
		print (length + "");
		for (int x = 0; x < length; x++) {
			final *= conjuntoA [Random.Range (0, conjuntoA.Length)];
		}
		print (final + "");
		return final;
	}

	private int value2(){
		int length = Random.Range (1, conjuntoB.Length + 1);
		int final = 1;
		print (length + "");
		for (int x = 0; x < length; x++) {
			final *= conjuntoB [Random.Range (0, conjuntoB.Length)];
		}
		print (final + "");
		return final;
	}
}
