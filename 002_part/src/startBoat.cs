/*
 * Runs the boat stage and its ending. Entering the trigger freezes the player, seats them on the
 * boat, switches to cam2 and shows an info dialog whose button starts the boat and water
 * components. Each plus call counts progress; at five it shows the lograste image, then OnGUI
 * fades to black, resets player, map and cameras, fades back in and disables this component. SB is
 * set in Awake as the shared instance.
 */
using UnityEngine;
using System.Collections;

public class startBoat : MonoBehaviour {
	public static startBoat SB;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject sKey;

	public GameObject boat;
	public Transform posInBoat;
	public GameObject water;
	public GameObject puerta;

	private int count;

	private Texture2D fadeTexture;
	private float StartTime;
	private bool StartFade;
	private bool StartFade2;

	private Transform playerS;
	public Transform startPos;

	public GameObject cuadro;
	
	private bool show;
	public string text;
	public Texture2D fondo;
	public GUIStyle aceptar;

	public GameObject mapa;
	public GameObject itemMapa;

	private bool showL;
	public Texture2D lograste;
	// Use this for initialization
	void Awake(){
		SB = this;
	}
	void Start () {
		fadeTexture = Resources.Load ("fade") as Texture2D;
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			playerS = other.transform;
			// Disabling the collider makes the sequence start only on the first entry; playerS
			// keeps the player for the later fade.
			collider.enabled = false;
			action(other.transform);
		}
	}

	public void plus(){
		count++;
		// Only the call that brings count to exactly 5 starts end; later calls do nothing.
		if(count == 5){
			StartCoroutine(end());
		}
	}

	void action(Transform player){
		GameObject.Find ("Walk").audio.Stop ();
		boat.SetActive (true);
		player.GetComponent<BotControlScript> ().enabled = false;
		player.GetComponent<CharacterController> ().enabled = false;
		player.GetComponent<Animator> ().SetFloat ("Speed", 0);
		player.GetComponent<Animator> ().SetFloat ("Direction", 0);
		// The CharacterController is turned off before the player is placed and parented, so the
		// boat's transform carries them.
		player.position = posInBoat.position;
		player.rotation = posInBoat.rotation;
		player.parent = boat.transform;
		sKey.SetActive (true);
		puerta.SetActive (true);
		cam1.SetActive (false);
		cam2.SetActive (true);
		mapa.SetActive (false);
		show = true;
	}

	void OnGUI(){
		if(StartFade){
			GUI.color = Color.black;
			Color c = GUI.color;
			// Alpha rises from 0 to 1 over 3 seconds, e.g. 1.5 s in gives 0.5; Mathf.Lerp clamps
			// t, so after 3 s c.a is exactly 1 and the check below succeeds.
			c.a = Mathf.Lerp(0, 1, (Time.time - StartTime) /3);
			GUI.color = c;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			// At full black the scene is reset out of view: water stops, the map returns, the
			// player goes back to startPos under cam1 and is unparented, and the fade-in starts
			// from now.
			if(c.a == 1){
				water.GetComponent<waterControl>().enabled = false;
				Destroy(itemMapa);
				mapa.SetActive(true);
				playerS.position = startPos.position;
				cam2.SetActive(false);
				cam1.SetActive(true);
				StartTime = Time.time;
				StartFade = false;
				StartFade2 = true;
				playerS.parent = null;
			}
		}

		if(StartFade2){
			GUI.color = Color.black;
			Color c = GUI.color;
			c.a = Mathf.Lerp(1, 0, (Time.time - StartTime) /3);
			GUI.color = c;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			// When fully clear, ladder.L.countA is incremented, player control returns and
			// disabling this component also stops its OnGUI.
			if(c.a == 0){
				ladder.L.countA++;
				StartFade2 = false;
				playerS.GetComponent<BotControlScript>().enabled = true;
				enabled = false;
			}
		}
		if(show){
			info();
		}
		if(showL){
			// Width w/2.93 is about twice w/5.86, so the image sits roughly centered.
			GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/5.86f, Screen.height/2 - Screen.height/4.26f, Screen.width/2.93f, Screen.height/2.13f), lograste);
		}
	}

	void info(){
		// Font size scales with the screen, e.g. 1920x1080 gives (1920+1080)/100 = 30.
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.button.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.DrawTexture (new Rect (Screen.width /2- Screen.width /6, Screen.height /2 - Screen.height /6, Screen.width/3, Screen.height/3), fondo);
		GUI.Label (new Rect (Screen.width /2 - Screen.width /7, Screen.height /2.4f, Screen.width /3.5f, Screen.height /8), text);
		// Until this button is pressed the player stays frozen on the boat; pressing it starts the
		// boat and water and closes the dialog.
		if(GUI.Button(new Rect(Screen.width/2 - Screen.width/15.56f, Screen.height/1.7f, Screen.width/7.78f, Screen.height/18.94f), string.Empty, aceptar)){
			boat.GetComponent<boat>().enabled = true;
			water.GetComponent<waterControl>().enabled = true;
			show = false;
		}
	}

	/// <summary>
	/// Shows lograste for 3 seconds, then hands over to the fade-out in OnGUI.
	/// </summary>
	IEnumerator end(){
		showL = true;
		yield return new WaitForSeconds (3);
		showL = false;
		StartTime = Time.time;
		StartFade = true;
	}
}
