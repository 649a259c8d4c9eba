/*
 * When a Player-tagged collider enters the trigger, shows a centered image for five seconds and
 * saves the level name in PlayerPrefs. Level "4" then starts a three-second fade to black. Other
 * levels first disable the player's BotControlScript, zero its animator Speed and Direction,
 * briefly set Cheer, and then start the same fade. OnGUI draws the fade, and once it is fully
 * opaque it sets PlayerPrefs flags and loads "cargando2".
 */
using UnityEngine;
using System.Collections;


public class endLevel : MonoBehaviour 
{
	public string level;

	public Texture2D log;
	bool show = false;

	Texture2D fadeTexture;
	float StartTime;
	bool StartFade = false;

	void Start()
	{
		fadeTexture = Resources.Load("fade") as Texture2D;
	}

	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{	
			StartCoroutine (end(other));
		}	
	}
	



	void OnGUI()
	{

		if(show)
		{
			GUI.DrawTexture((new Rect(Screen.width / 2 - Screen.width / 5.86f , Screen.height / 2 - Screen.height / 4.26f , Screen.width / 2.93f ,Screen.height / 2.13f)), log);
		}

		if(StartFade)
		{
			
			GUI.color = Color.black;
			Color newAlpha = GUI.color;
			// Alpha rises linearly from 0 at StartTime to 1 after three seconds, and Lerp clamps
			// it there, so 1.5 seconds in gives 0.5.
			newAlpha.a = Mathf.Lerp(0, 1 , (Time.time - StartTime) / 3);
			GUI.color = newAlpha;
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height) , fadeTexture);
			
			if(newAlpha.a == 1)
			{
				PlayerPrefs.SetString("From", "Continue");
				PlayerPrefs.SetString("SL", "Yes");
				PlayerPrefs.SetString("Win", "yes");
				Application.LoadLevel("cargando2");		
			}		
		}
	}




	IEnumerator cheer(GameObject p)
	{
		StartTime = Time.time;
		StartFade = true;
		p.GetComponent<Animator>().SetBool("Cheer", true);
		yield return new WaitForSeconds(0.1f);
		p.GetComponent<Animator>().SetBool("Cheer", false);
		yield return new WaitForSeconds(1);

	}

	IEnumerator end(Collider other)
	{	 
		show = true;
		yield return new WaitForSeconds(5);
		show = false;
		PlayerPrefs.SetString(level,"Yes");
		if(level == "4")
		{
			StartTime = Time.time;
			StartFade = true;
		}else
		{
			
			other.GetComponent<BotControlScript>().enabled = false;
			other.GetComponent<Animator>().SetFloat("Speed", 0);
			other.GetComponent<Animator>().SetFloat("Direction", 0);	
			StartCoroutine (cheer(other.gameObject));
		}
	}
}
