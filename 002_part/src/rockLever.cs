/*
 * Presents a four-answer question when the Player enters the trigger, first freezing its
 * BotControlScript and animation. Only the second button, textB[1], is correct. Each of the others
 * costs one energy through GameManager.GM and shows "Incorrecto" for two seconds before the
 * buttons return. The correct answer hides the panel, starts easing lever toward leverPos, and
 * enables the message sequence on d5. Nine seconds later it activates changeToCar and disables
 * this script.
 */
using UnityEngine;
using System.Collections;

public class rockLever : MonoBehaviour {

	public Transform lever;
	private bool rot;
	private bool show;
	private GameObject player;
	public string text;
	public Texture2D fondo;
	public string [] textB;
	public Transform leverPos;
	public GameObject changeToCar;
	public GUIStyle button;
	/// <summary>
	/// Starts true so the question and buttons are visible; wait clears it for two seconds.
	/// </summary>
	bool show2 = true;

	private void OnTriggerEnter(Collider other) {
		if(other.tag == "Player"){
			player = other.gameObject;
			player.GetComponent<BotControlScript>().enabled = false;
			player.GetComponent<Animator>().SetFloat("Speed", 0);
			player.GetComponent<Animator>().SetFloat("Direction", 0);
			show = true;
		}
	}

	private void FixedUpdate () {
		if(rot){
            lever.rotation = Quaternion.Lerp(lever.rotation, leverPos.rotation, Time.deltaTime * 3.0f);
			// Only the z components of the two quaternions are compared to decide the rotation is
			// finished.
			if(Mathf.Approximately(lever.rotation.z, leverPos.rotation.z)){
				rot = false;
			}
		}
	}

	private void OnGUI(){
		if(show){
			quest ();
		}
	}

	private void quest(){
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/100;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		button.fontSize = (Screen.width + Screen.height)/130;
		GUI.DrawTexture( new Rect(Screen.width/2 - Screen.width/6, Screen.height/2 - Screen.height/6, Screen.width/3, Screen.height/3), fondo );
		if(show2){
			GUI.Label( new Rect( Screen.width/2 - Screen.width/8, Screen.height/2 - Screen.height/8, Screen.width/4, Screen.height/4 ), text );
			// textB must hold at least four entries, one per button.
			if(GUI.Button(new Rect(Screen.width/3, Screen.height/1.1f, Screen.width/15, Screen.height/20), textB[0], button)){
				StartCoroutine(wait());
			}
			if(GUI.Button(new Rect(Screen.width/2.35f, Screen.height/1.1f, Screen.width/15, Screen.height/20), textB[1], button)){
				StartCoroutine(change());
			}
			if(GUI.Button(new Rect(Screen.width/1.95f, Screen.height/1.1f, Screen.width/15, Screen.height/20), textB[2], button)){
				StartCoroutine(wait());
			}
			if(GUI.Button(new Rect(Screen.width/1.5f -Screen.width/15, Screen.height/1.1f, Screen.width/15, Screen.height/20), textB[3], button)){
				StartCoroutine(wait());
			}
		}else{
			GUI.Label( new Rect( Screen.width/2 - Screen.width/8, Screen.height/2 - Screen.height/8, Screen.width/4, Screen.height/4 ), "Incorrecto" );
		}
	}

	private IEnumerator wait(){
		show2 = false;
		GameManager.GM.lessEnergy(1);
		yield return new WaitForSeconds(2.0f);
		show2 = true;
	}

	private IEnumerator change(){
		show = false;
		rot = true;
		GameObject.Find("d5").GetComponent<messageC>().enabled = true;
		yield return new WaitForSeconds(9.0f);
		changeToCar.SetActive(true);
		// Disabling the script also stops FixedUpdate, so no further lever rotation happens after
		// this point.
		this.enabled = false;
	}
}
