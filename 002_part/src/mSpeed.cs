/*
 * Starting 1.5 seconds after Start, a bottom strip shows a random asteroid speed for another 1.5
 * seconds, then hides it.
 */
using UnityEngine;
using System.Collections;

public class mSpeed : MonoBehaviour {
	
	private bool show;
	private int text;

	private IEnumerator Start () {
		yield return new WaitForSeconds(1.5f);
		show = true;
		// The int overload of Random.Range excludes the maximum, so the speed is 80 to 199.
		text = Random.Range(80, 200);
		yield return new WaitForSeconds(1.5f);
		show = false;
	}
	
	private void OnGUI(){
		if(show){
			mess();
		}
	}
	
	private void mess(){
		GUI.Box(new Rect(0, Screen.height - Screen.height /6, Screen.width,  Screen.height /6f), string.Empty);
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/90;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width/2 - Screen.width/2.06f, Screen.height - Screen.height/6, Screen.width / 1.03f, Screen.height/6), "Este asteroide pasa a una velocidad de: "+ text +" Km/h");
	}
}
