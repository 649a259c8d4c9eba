/*
 * Pickup that starts a quiz. On player contact it disables its own collider so it fires once, then
 * hides the message7 banner. It freezes the player, stops the walk sound and fades in a panel
 * showing text2 over 3 s. After 3 s the panel fades out over 3 s. When alpha reaches 0, it hands
 * img, itself, cultura and text to cultures.Activate, which asks the question and later destroys
 * this object.
 */
using UnityEngine;
using System.Collections;

public class takeC : MonoBehaviour 
{
	public Texture2D img;
	/// <summary>
	/// The correct answer, matched against the button labels in cultures.
	/// </summary>
	public string cultura;
	/// <summary>
	/// The follow-up shown through message7 after a right answer.
	/// </summary>
	public string text;
	public string text2;
	private bool appear;
	private bool hide;
	private bool show;
	private float StartTime;
	private GameObject player;
	public Texture2D fondo;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			player = other.gameObject;
			collider.enabled = false;
			show = true;
			appear = true;
			StartTime = Time.time;
			message7.M7.show = false;
			StartCoroutine (Wait());
		}
	}
	
	void OnGUI()
	{
		if(appear == true)
		{
			Color appearC = GUI.color;
			appearC.a = Mathf.Lerp(0f, 1f, (Time.time - StartTime) / 3f);
			GUI.color = appearC;
		}
		
		if(hide == true)
		{
			Color alpha = GUI.color;
			alpha.a = Mathf.Lerp(1f, 0f, (Time.time - StartTime) / 3f);
			GUI.color = alpha;
			// Clearing hide in the same branch means Activate is called only once.
			if(alpha.a == 0)
			{
				hide = false;
				show = false;
				cultures.C.Activate(img, gameObject, cultura, text);
			}
		}
		
		if(show == true)
		{
			mess();
		}
	}
	
	void mess()
	{
		GUI.DrawTexture(new Rect(Screen.width/4, Screen.height - Screen.height/6, Screen.width/2, Screen.height/6f) ,fondo);
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width/2 - Screen.width/4.12f, Screen.height - Screen.height/6, Screen.width/2.06f, Screen.height/6), text2);
	}
	
	IEnumerator Wait()
	{
		player.GetComponent<BotControlScript>().enabled = false;
		player.GetComponent<Animator>().SetFloat("Speed", 0f);
		player.GetComponent<Animator>().SetFloat("Direction", 0f);
		GameObject.Find("Walk").audio.Stop();
		yield return new WaitForSeconds(3f);
		appear = false;
		hide = true;
		StartTime = Time.time;
	}
}
