/*
 * Singleton banner that shows a message along the bottom of the screen. again sets the text, fades
 * it in over 3 s and starts an 8 s timer. When the timer ends, the banner fades out over 3 s. show
 * clears once alpha reaches 0. takeC can also hide the banner directly by clearing show.
 */
using UnityEngine;
using System.Collections;

public class message7 : MonoBehaviour 
{
	public static message7 M7;
	public bool show;
	private bool appear;
	private bool hide;
	private float StartTime;
	public string text;
	private int count; 

	void Awake()
	{
		M7 = this;
	}
	
	void OnGUI()
	{
		if(appear == true)
		{
			Color appearC = GUI.color;
			// Alpha is 0.5 about 1.5 s after again is called.
			appearC.a = Mathf.Lerp(0f, 1f, (Time.time - StartTime) / 3f);
			GUI.color = appearC;
		}
		
		if(hide == true)
		{
			Color alpha = GUI.color;
			alpha.a = Mathf.Lerp(1f, 0f, (Time.time - StartTime) / 3f);
			GUI.color = alpha;
			// Lerp clamps at 0, so this is reached 3 s into the fade-out.
			if(alpha.a == 0)
			{
				hide = false;
				show = false;
			}
		}
		
		if(show == true)
		{
			mess();
		}
	}
	
	void mess()
	{
		GUI.Box(new Rect(0, Screen.height - Screen.height/6, Screen.width, Screen.height/6f) ,string.Empty);
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width/2 - Screen.width/2.06f, Screen.height - Screen.height/6, Screen.width/1.03f, Screen.height/6), text);
	}

	public void again(string mess)
	{
		text = mess;
		hide = false;
		show = true;
		count ++;
		appear = true;
		StartTime = Time.time;
		// Cancels a pending Wait from an earlier message, so the new text gets its full 8 s.
		StopAllCoroutines();
		StartCoroutine(Wait());
	}
	
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(8f);
		appear = false;
		hide = true;
		StartTime = Time.time;
	}
}
