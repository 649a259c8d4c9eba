/*
 * Plays a scripted scene before the player gets control. Start finds marker objects by name,
 * freezes the player and its camera script, and starts action. action walks the shaman from Appear
 * to Front, has him talk with audio and subtitles, and walks him toward Exit. It then hides him,
 * restores control, and activates the pots, map, instructions and GameManager. FixedUpdate applies
 * the movement flags that action sets.
 */
using UnityEngine;
using System.Collections;

public class shaman1 : MonoBehaviour {

	public Transform cam;
	float smooth = 3;
	Transform LookAt;
	public Transform shaman;
	Transform appear;
	Transform front;
	Transform exit;
	
	GameObject player;
	
	bool move;
	bool moveS;
	bool moveS2;
	
	public GameObject vasijas;
	
	bool show;
	public string[] text;
	string chat;
	
	public GUISkin skin;
	
	float StartTime;
	bool less = true;
	
	public GameObject carg;
	
	public GameObject map;
	public GameObject InsMapa;
	
	// Use this for initialization
	void Start () {
		LookAt = GameObject.Find("LookAtPos").transform;
		appear = GameObject.Find("Appear").transform;
		front = GameObject.Find("Front").transform;
		exit = GameObject.Find("Exit").transform;
		
		player = GameObject.FindWithTag("Player");
		
		player.GetComponent<BotControlScript>().enabled = false;
		player.GetComponent<Animator>().SetFloat("Speed", 0f );
		player.GetComponent<Animator>().SetFloat("Direction", 0f );
		cam.GetComponent<ThirdPersonCameraP>().enabled = false;
		
		move = true;
		
		StartCoroutine(action());
	}
	
	void FixedUpdate()
	{
		if(move)
		{
			// Each 0.02 s step closes 6% of the remaining gap (0.02 * 3), so the camera eases
			// toward LookAtPos without landing exactly. It does this until action disables the
			// component.
			cam.position = Vector3.Lerp(cam.position , LookAt.position , Time.deltaTime * smooth );
			cam.forward = Vector3.Lerp(cam.forward , LookAt.forward , Time.deltaTime * smooth );
		}
		
		if(moveS)
		{
			shaman.position = Vector3.Lerp(shaman.position , front.position , Time.deltaTime * (smooth/10) );
			shaman.forward = Vector3.Lerp(shaman.forward , front.forward , Time.deltaTime * (smooth/6.75f) );
		}
		
		if(moveS2)
		{
			shaman.position = Vector3.Lerp(shaman.position , exit.position , Time.deltaTime * (smooth/20) );
			shaman.forward = Vector3.Lerp(shaman.forward , exit.forward , Time.deltaTime * (smooth/10) );
		}
		
		if(less)
		{
			// While less is true, this forces Backsound's volume to zero every step. less starts
			// true, so the volume stays at zero until the talk begins.
			GameObject.Find("Backsound").audio.volume = Mathf.Lerp(0, 0, (Time.time - StartTime) / 3.0f);
			
		}
	}
	
	IEnumerator action()
	{
		shaman.GetComponent<Animator>().SetBool("Meditando", false);
		carg.SetActive( true );
		yield return new WaitForSeconds(2f);
		carg.SetActive( false );
		less = true;
		StartTime = Time.time;
		shaman.GetComponent<Animator>().SetBool("Walk", true);
		shaman.gameObject.SetActive(true);
		shaman.position = appear.position;
		shaman.rotation = appear.rotation;
		moveS = true;
		
		yield return new WaitForSeconds(3.2f);
		less = false;
		shaman.GetComponent<Animator>().SetBool("Walk", false);
		shaman.GetComponent<Animator>().SetBool("Talk", true);
		show = true;
		moveS = false;
		audio.Play();
		StartCoroutine(sub());
		
		// With three entries in text, sub ends at 3 * 11.406 = 34.218 s, just inside this wait.
		yield return new WaitForSeconds(34.22f);
		show = false;
		shaman.GetComponent<Animator>().SetBool("Talk", false);
		yield return new WaitForSeconds(0.2f);
		shaman.GetComponent<Animator>().SetBool("Walk", true);
		moveS2 = true;
		yield return new WaitForSeconds(2f);
		shaman.GetComponent<Animator>().SetBool("Walk", false);
		moveS2 = false;
		shaman.gameObject.SetActive(false);
		
		player.GetComponent<BotControlScript>().enabled = true;
		cam.GetComponent<ThirdPersonCameraP>().enabled = true;
		
		vasijas.SetActive( true );
		GameObject.Find("Backsound2").audio.Play();
		
		vasijas1.V.showV = true;
		
		GameObject.Find("ins1").GetComponent<messageS>().enabled = true;
		GameObject.Find("ins2").GetComponent<insRun>().enabled = true;
		
		map.SetActive(true);
		
		GameObject.Find("GameManager").GetComponent<GameManager>().enabled = true;
		InsMapa.SetActive(true);
		
		// Disabling the component stops FixedUpdate, which is what ends the camera movement, since
		// move is never cleared.
		enabled = false;
		
	}
	
	void OnGUI()
	{
		if(show)
		{
			speak();
		}
	}
	
	void speak()
	{
		GUI.skin = null;
		GUI.Box(new Rect(0, Screen.height - Screen.height / 6, Screen.width, Screen.height / 6f), string.Empty);
		GUI.skin = skin;
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/90;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width / 2 - Screen.width/2.06f, Screen.height- Screen.height / 6, Screen.width/1.03f, Screen.height/6), chat);
	}
	
	/// <summary>
	/// Shows the first line at once, then pages every 11.406 s.
	/// </summary>
	IEnumerator sub()
	{
		for(int i = 0; i < text.Length; i++)
		{
			chat = text[i];
			yield return new WaitForSeconds(11.406f);
		}
	}
	

}
