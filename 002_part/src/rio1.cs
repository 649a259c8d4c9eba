/*
 * When the player enters this trigger, control is taken away and the screen fades to black over 3
 * s. At full black, PlayerPrefs records where the player came from and the next level loads.
 */
using UnityEngine;

public class rio1 : MonoBehaviour {

	Texture2D fadeTexture;
	float StartTime;
	bool StartFade;
	
	// Use this for initialization
	void Start () {
	
		fadeTexture = Resources.Load("fade") as Texture2D;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			other.GetComponent<BotControlScript>().enabled = false;
			other.GetComponent<Animator>().SetFloat("Speed", 0f );
			other.GetComponent<Animator>().SetFloat("Direction", 0f );
			
			StartTime = Time.time;	
			StartFade = true;
		}
	}
	
	void OnGUI()
	{
		if(StartFade)
		{
			GUI.color = Color.black;
			Color temp = GUI.color;
			// Lerp clamps, so alpha hits exactly 1 three seconds after entry, which triggers the
			// save and load.
			temp.a = Mathf.Lerp( 0, 1, (Time.time - StartTime) / 3.0f );
			GUI.color = temp;
			GUI.DrawTexture( new Rect( 0, 0, Screen.width, Screen.height), fadeTexture );
			
			if(temp.a == 1)
			{
				PlayerPrefs.SetString("From", "Nivel1");
				PlayerPrefs.SetString("SL", "No");
				
				Application.LoadLevel("cargando2");
			}
		}
	}
}
