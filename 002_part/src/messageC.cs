/*
 * Shows the strings in text one after another in a bottom strip. After t seconds each message
 * fades in over 3 seconds. Eight seconds after it starts, Wait switches it to a 3-second fade-out.
 * When alpha reaches 0 the next message starts, or the object is destroyed after the last one.
 */
using UnityEngine;
using System.Collections;

public class messageC : MonoBehaviour {

	private bool show;
	private bool appear;
	private bool hide;
	private float StartTime;
	public float t = 3;
	public string[] text;
	private int count;

	private IEnumerator Start () {
		yield return new WaitForSeconds(t);
		show = true;
		appear = true;
		StartTime = Time.time;
		StartCoroutine(Wait());
	}

	private void OnGUI(){

		if(appear){
			Color newC = GUI.color;
			// Dividing by 3 stretches the clamped Lerp over three seconds, e.g. 1.5 s gives alpha
			// 0.5.
			newC.a = Mathf.Lerp(0,1,(Time.time - StartTime)/3);
			GUI.color = newC;
		}

		if(hide){
			Color nw = GUI.color;
			nw.a = Mathf.Lerp(1,0,(Time.time - StartTime)/3);
			GUI.color = nw;
			if(nw.a == 0){
				// again increments count, so checking against Length-1 keeps text[count] in range.
				if(count < text.Length-1){
					again();
				}else{
					Destroy(this.gameObject);
				}
			}
		}
		
		if(show){
			mess();
		}
	}

	private void mess(){
		GUI.Box(new Rect(0, Screen.height - Screen.height /6, Screen.width,  Screen.height /6f), string.Empty);
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/90;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width/2 - Screen.width/2.06f, Screen.height - Screen.height/6, Screen.width / 1.03f, Screen.height/6), text[count]);
	}

	private void again(){
		hide = false;
		show = true;
		count++;
		appear = true;

		StartTime = Time.time;
		StartCoroutine(Wait());
	}

	private IEnumerator Wait(){
		yield return new WaitForSeconds(8);
		appear = false;
		hide = true;
		StartTime = Time.time;
	}

}
