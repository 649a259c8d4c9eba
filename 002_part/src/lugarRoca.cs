/*
 * Handles a rock reaching this spot. Entry of a Roca-tagged collider freezes the ship named Nave
 * and starts a one-second fade to black. At full black the rock is detached, stopped, placed here,
 * and Gancho's perm is set. A one-second fade back follows, then ship control returns, retorno is
 * activated and a message shows for three seconds before this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class lugarRoca : MonoBehaviour {

	private bool show;
	public GUIStyle label;
	public GameObject retorno;
	public Texture2D back;
    private Texture2D fadeTexture;
	private float StartTime;
	private bool StartFade;
	private bool StartFade2;
	private GameObject roca;

	private void Start () {
		fadeTexture = Resources.Load("fade") as Texture2D;
	}

	private void OnTriggerEnter(Collider other) {
		if(other.tag == "Roca"){
			GameObject.Find("Nave").GetComponent<shipControl>().enabled = false;
			roca = other.gameObject;
			StartFade = true;
			StartTime = Time.time;
		}
	}

	private void OnGUI(){
		if(StartFade){
			GUI.color = Color.black;
			Color newC = GUI.color;
			// Lerp clamps t to 0..1, so alpha is 0.5 half a second in and exactly 1 from one
			// second on.
			newC.a = Mathf.Lerp(0,1,Time.time - StartTime);
			GUI.color = newC;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			// The exact equality works because the clamped Lerp returns the end value itself once
			// a second has passed.
			if(newC.a == 1){
				// Unparenting and zeroing velocity keep the rock where it is placed instead of
				// following whatever carried it.
				roca.transform.parent = null;
				roca.collider.isTrigger = true;
				roca.rigidbody.velocity = Vector3.zero;
				roca.transform.position = this.transform.position;
				GameObject.Find("Gancho").GetComponent<gancho>().perm = true;
				StartFade = false;
				StartFade2 = true;
				StartTime = Time.time;
			}
		}
		if(StartFade2){
			GUI.color = Color.black;
			Color newC = GUI.color;
			newC.a = Mathf.Lerp(1,0,Time.time - StartTime);
			GUI.color = newC;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			if(newC.a == 0){
				StartFade2 = false;
				GameObject.Find("Nave").GetComponent<shipControl>().enabled = true;
				StartCoroutine(mostrar());
			}
		}
		if(show){
			dialog();
		}
	}

	/// <summary>
	/// The dialog is drawn by OnGUI while show is true, for the three seconds before destruction.
	/// </summary>
	private IEnumerator mostrar(){
		retorno.SetActive(true);
		show = true;
		yield return new WaitForSeconds(3.0f);
		show = false;
		Destroy(this.gameObject);
	}

	private void dialog(){
		label.fontSize = (Screen.width + Screen.height)/110;
		GUI.DrawTexture (new Rect (Screen.width / 2 - Screen.width / 4.26f, Screen.height / 1.225f, Screen.width / 2.13f, Screen.height / 5.4f), back);
		GUI.Label(new Rect(Screen.width/2 - Screen.width/5, Screen.height/1.25f, Screen.width/2.5f, Screen.height/5), "Ahora regresa a Costa Rica", label );
	}
}
