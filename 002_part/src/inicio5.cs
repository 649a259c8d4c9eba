/*
 * Stops the player at a trigger with a generated number question and, once the typed answer is
 * right, slides a door 3 units along x. Start waits for a Player-tagged object, picks a from 2 to
 * 10 and b from 0.1 to 0.9, and stores a*1000/b as text in correct, rounded if it has a fraction.
 * Entering the trigger freezes the player and stops the Walk sound. When the door arrives, control
 * returns, messageC on d1 is enabled and this object is destroyed. Each wrong answer costs one
 * energy.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class inicio5 : MonoBehaviour {
	public string[] text;
	public string answer;
	public string correct;
	public float a;
	public float b;
	private GameObject player;
	private bool show;
	private bool move;
	public Transform door;
	private Vector3 doorPos;
	private float smooth = 3.0f;
	public Texture2D fondo;
	private bool show2 = true;
	public GUIStyle comprobar;

	IEnumerator Start () {
		doorPos = door.position;
		// The target is fixed at Start: three units along world x from the door's starting
		// position.
		doorPos = new Vector3(doorPos.x+3,doorPos.y,doorPos.z);
		while (!GameObject.FindWithTag("Player")) yield return 0;
		player = GameObject.FindWithTag("Player");
		// Integer Range excludes its upper bound, so a is 2 to 10 and b is 1 to 9 divided by 10,
		// never zero.
		a = Random.Range(2,11);
		b = Random.Range(1,10)/10.0f;
		// Invariant culture makes the decimal mark always ".", whatever the locale. Examples: a=3,
		// b=0.7 gives about 4285.71, stored as "4286"; a=2, b=0.5 gives 4000, stored as "4000".
		if((a*1000/b).ToString(System.Globalization.CultureInfo.InvariantCulture).Contains(".")){
			correct = Mathf.RoundToInt(a*1000/b).ToString();
		}
		else{
			correct = (a*1000/b).ToString();
		}
	}
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player"){
			// Turns off BotControlScript and zeroes the Animator's Speed and Direction so the
			// player stops in place.
			player.GetComponent<BotControlScript>().enabled = false;
			player.GetComponent<Animator>().SetFloat("Speed", 0.0f);
			player.GetComponent<Animator>().SetFloat("Direction", 0.0f);
			GameObject.Find("Walk").audio.Stop();
			show = true;
		}
	}

	void FixedUpdate () {
		if(move){
			door.position = Vector3.MoveTowards(door.position,doorPos, Time.deltaTime * smooth);
			// Only x is compared; once it matches, control returns and this object is destroyed,
			// which also removes the question.
			if(Mathf.Approximately(door.position.x,doorPos.x)){
				player.GetComponent<BotControlScript>().enabled = true;
				GameObject.Find("d1").GetComponent<messageC>().enabled = true;
				Destroy(gameObject);
			}
		}
	}
	
	void OnGUI() {
		if(show){
			quest();
		}
	}

	private void quest(){
		GUI.skin.textField.fontSize = (Screen.width + Screen.height) /100;
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.fontSize = (Screen.width + Screen.height) /120;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) /130;
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/6,Screen.height/2-Screen.height/6,Screen.width/3,Screen.height/3),fondo);

		if(show2){
			// The question text is text[0], a, text[1], b, text[2] joined with spaces, so text
			// needs three entries.
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),text[0]+" "+a+" "+text[1]+" "+b+" "+text[2]);
			GUI.SetNextControlName("Text");
			// Up to 15 characters; only digits, "+" and "." survive the filter, and a lone "0" is
			// cleared. correct is always a whole number, so an answer containing "." never
			// matches.
			answer = GUI.TextField(new Rect(Screen.width/2-Screen.width/16,Screen.height/1.2f,Screen.width/8,Screen.height/20),answer,15);
			GUI.FocusControl("Text");
			answer = Regex.Replace(answer, "[^0-9+.]", string.Empty);
			if(answer != string.Empty && answer == "0"){
				answer = string.Empty;
			}
			// There is no Enter handling here, so only the comprobar button submits.
			if(GUI.Button(new Rect(Screen.width/2-Screen.width/15.56f,Screen.height/1.1f,Screen.width/7.78f,Screen.height/18.94f),string.Empty,comprobar)){
				if(answer == correct){
					move = true;
					show = false;
				}
				else{
					answer = string.Empty;
					StartCoroutine(wait());
				}
			}
		}
		else{
			GUI.Label(new Rect(Screen.width/2-Screen.width/8,Screen.height/2-Screen.height/8,Screen.width/4,Screen.height/4),"Incorrecto");
		}
	}

	IEnumerator wait(){
		show2 = false;
		GameManager.GM.lessEnergy(1);
		yield return new WaitForSeconds(2f);
		show2 = true;
	}
}
