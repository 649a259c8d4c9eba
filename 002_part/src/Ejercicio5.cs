using UnityEngine;
using System.Collections;

/// <summary>
/// Fourth and last labelling step: a right labelling counts the book exercise and gives the
/// player control, camera and map back.
/// </summary>
public class Ejercicio5 : MonoBehaviour {
	
	public Transform[] Puntos;
	public string[] Nombres;
	public Camera cam;
	bool correct;
	/// <summary>
	/// Each Solucion must hold at least Puntos.Length entries, and so must Nombres.
	/// </summary>
	public S5[] Soluciones;
	
	public Texture2D planteo;
	
	public GUIStyle textfield, verificar, borrar;
	
	public Vector2[] offset;

	public GameObject CamP;
	public GameObject CamC;

	public GameObject mapa;
	
	bool show = true;

	void OnGUI () {
		
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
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
			Nombres [i] = GUI.TextField (new Rect (pos.x - Screen.width/offset[i].x , Screen.height - pos.y  - Screen.height/offset[i].y, Screen.width/32, Screen.height/18), Nombres[i].ToUpper(), 1, textfield);
		}
		
		if (GUI.Button (new Rect (Screen.width / 7f, Screen.height / 1.4f, Screen.width /7.78f, Screen.height/18.94f), string.Empty, verificar)) 
			StartCoroutine (Verificar ());
		
		if (GUI.Button (new Rect (Screen.width / 7f, Screen.height / 1.25f, Screen.width /7.78f, Screen.height/18.94f), string.Empty, borrar)) {
			for (int i = 0; i < Nombres.Length; i ++) Nombres [i] = string.Empty;
		}
	
	}
	
	IEnumerator Verificar () {
		bool R = false;
		for (int i = 0 ; i < Soluciones.Length ; i ++) {
			int V = 0;
			// With no Puntos, V >= 0 always holds, so any Soluciones entry passes.
			for (int j = 0 ; j < Puntos.Length ; j ++) {
				if (Nombres[j] == Soluciones[i].Solucion[j]) V ++;
			}
			if (V >= Puntos.Length) R = true;
		}
		show = false;
		// Set before the wait so the label shows this check's result.
		correct = R;
		if (R) {
			yield return new WaitForSeconds (3);
			// Counted once per passing check, after the 3 s Correcto message.
			ladder.L.countA++;
			// The Player-tagged object must carry BotControlScript.
			GameObject.FindWithTag ("Player").GetComponent<BotControlScript> ().enabled = true;
			CamC.SetActive (false);
			CamP.SetActive (true);
			mapa.SetActive (true);
			// On success this step stays off. Nothing in this class turns it back on.
			this.enabled = false;
		} else {
			yield return new WaitForSeconds (2);
			show = true;
		}
	}
}
