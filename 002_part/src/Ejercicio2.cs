/*
 * Lets the user type one-letter names beside scene points and checks the first eight against a
 * list of accepted namings. OnGUI shows the naming form while show is true, and otherwise a
 * centered Correcto or Incorrecto label. Verificar clears show while its feedback runs, which also
 * hides the buttons. On success outside test mode it enables Ejercicio3 and disables this
 * component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class S2 {
	public string name;
	/// <summary>
	/// Verificar reads indices 0 to 7, so each Solucion needs at least eight entries.
	/// </summary>
	public string[] Solucion;
}

public class Ejercicio2 : MonoBehaviour {
	
	public Transform[] Puntos;
	public string[] Nombres;
	public Camera cam;
	bool correct;
	public S2[] Soluciones;
	
	public Texture2D planteo;
	
	public GUIStyle textfield, verificar, borrar;
	
	public bool probar;
	
	public Vector2[] offset;
	
	bool show = true;

	void OnGUI () {

		GUI.skin.label.fontSize = (Screen.width + Screen.height)/100; 			//Tamaño de la letra
		GUI.skin.label.alignment = TextAnchor.MiddleCenter; 			//Alineación de la letra
		GUI.skin.label.normal.textColor = Color.black;
		
		if (show) pointName ();
		else {
			GUI.skin.label.normal.textColor = Color.white;
			if (correct) GUI.Label (new Rect(Screen.width/2 - Screen.width/20, Screen.height/2 - Screen.height/20, Screen.width/10, Screen.height/10), "Correcto");
			else GUI.Label (new Rect(Screen.width/2 - Screen.width/20, Screen.height/2 - Screen.height/20, Screen.width/10, Screen.height/10), "Incorrecto");
		}
	
	}

	void pointName () {
	
		textfield.fontSize = (Screen.width + Screen.height)/75;
		textfield.alignment = TextAnchor.MiddleCenter;
		
		GUI.DrawTexture (new Rect (Screen.width/20, Screen.height/2 - Screen.height/5.36f, Screen.width /3.56f, Screen.height/2.68f), planteo);

		for (int i = 0 ; i < Puntos.Length ; i ++) {
			
			Vector3 pos = cam.WorldToScreenPoint (Puntos[i].position) ;
			
			// GUI y runs top-down, so the projected y is flipped with Screen.height - pos.y. Each
			// offset pair divides the screen size: at width 1920, an x of 40 shifts the field 48
			// pixels left. The field holds one character and is uppercased every frame.
			Nombres [i] = GUI.TextField (new Rect (pos.x - Screen.width/offset[i].x , Screen.height - pos.y  - Screen.height/offset[i].y, Screen.width/32, Screen.height/18), Nombres[i].ToUpper(), 1, textfield);
			
		}
		
		// In test mode Tab skips to Ejercicio3 without a check.
		if (probar &&Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Tab) {
			GetComponent <Ejercicio3>().enabled = true;
			this.enabled = false;
		}
		
		if (GUI.Button (new Rect (Screen.width / 7f, Screen.height / 1.4f, Screen.width /7.78f, Screen.height/18.94f), string.Empty, verificar)) 
			StartCoroutine (Verificar ());
		
		if (GUI.Button (new Rect (Screen.width / 7f, Screen.height / 1.25f, Screen.width /7.78f, Screen.height/18.94f), string.Empty, borrar)) {
			for (int i = 0; i < Nombres.Length; i ++) Nombres [i] = string.Empty;
		}
	
	}
	
	IEnumerator Verificar () {
		int V = 0;
		int R = 0;
		for (int i = 0 ; i < Soluciones.Length ; i ++) {
			V = 0;
			for (int j = 0 ; j < 8 ; j ++) {
				// A naming passes only if all eight names equal one solution's entries; any full
				// match sets R to 8.
				if (Nombres[j] == Soluciones[i].Solucion[j]) V ++;
			}
			if (V >= 8) R = V;
		}
		show = false;
		if (R >= 8) {
			correct = true;
			yield return new WaitForSeconds (3);
			if (!probar) {
				GetComponent <Ejercicio3>().enabled = true;
				this.enabled = false;
			}else show = true;
		} else {
			correct = false;
			yield return new WaitForSeconds (2);
			// After the two-second Incorrecto the form returns with the typed names kept.
			correct = true;
			show = true;
		}
	}
}
