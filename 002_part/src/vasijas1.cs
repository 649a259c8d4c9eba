/*
 * Keeps the collected count and runs the scene at the collection point. Its one instance registers
 * in V for takeV and shaman1. Entering the trigger with seven or more places the player and, after
 * Doit, offers a yes/no dialog; with fewer, a notice appears. Yes starts up, which brings tlaloc
 * forward, dims the light, swaps skybox and camera scripts, and plays audio with subtitles. up
 * then restores the scene, fades the medallion in and shows a dialog that removes limiteP. OnGUI
 * draws whichever flag-driven panels are on.
 */
using UnityEngine;
using System.Collections;

public class vasijas1 : MonoBehaviour {
	
	public static vasijas1 V;
	
	public int count;
	
	bool show;
	bool dontH;
	bool goR;
	
	public GameObject medallon;
	public GameObject rio;
	
	public GUISkin skin;
	
	public GameObject[] vasijas;
	
	public Transform tlaloc;
	public Transform tlalocPos;
	public Transform tlalocPos2;
	public Transform playerPos;
	
	GameObject player;
	
	bool move;
	bool move2;
	public float smooth = 3f;
	
	public bool show2;
	string chat;
	public string[] text;
	
	public Light DL;
	
	public Transform medallonNP;
	
	bool appear;
	float StartTime;
	
	public GameObject limiteP;
	
	public bool showV;
	
	public Texture2D[] texV;

	public GUIStyle aceptar;

	void Awake()
	{
		// Assigned in Awake so V exists before other scripts' Start or trigger code reads it.
		V = this;
	}
	
	void OnGUI()
	{
		GUI.skin = skin;
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/110;
		GUI.skin.button.fontSize = (Screen.width + Screen.height)/110;
		
		if(showV)
		{
			// texV is indexed by count, so it needs count + 1 entries, e.g. eight for seven items.
			GUI.DrawTexture(new Rect(0,Screen.height/6f, Screen.width/3.339f, Screen.height/9.6f), texV[count]);
		}
		
		if(show)
		{
			dialog();
		}
		
		if(dontH)
		{
			dialogDont();
		}
		
		if(goR)
		{
			dialogGo();
		}
		
		if(show2)
		{
			speak();
		}
		
	}
	
	void FixedUpdate()
	{
		if(move)
		{
			tlaloc.position = Vector3.Lerp(tlaloc.position, tlalocPos.position, Time.deltaTime * smooth);
		}
		
		if(move2)
		{
			tlaloc.position = Vector3.Lerp(tlaloc.position, tlalocPos2.position, Time.deltaTime * smooth);
		}
		
		if(appear)
		{
			Color temp = medallon.renderer.material.color;
			// With no divisor, alpha rises from 0 to 1 over one second after StartTime and then
			// stays clamped at 1.
			temp.a = Mathf.Lerp(0, 1, Time.time - StartTime);
			medallon.renderer.material.color = temp;
		}
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			player = other.gameObject;
			other.GetComponent<BotControlScript>().enabled = false;
			other.GetComponent<Animator>().SetFloat("Speed", 0f );
			other.GetComponent<Animator>().SetFloat("Direction", 0f );
			// Below 7 the collider stays on, so the player can return after collecting more.
			if(count >= 7)
			{
				GameObject.Find("ins2").GetComponent<insRun>().enabled = false;
				other.transform.position = playerPos.position;
				other.transform.rotation = playerPos.rotation;
				StartCoroutine(Doit());
			}
			else
			{
				dontH = true;
			}
		}
	}
	
	IEnumerator Doit()
	{
		// Turning the collider off keeps the scene from restarting if the player re-enters.
		collider.enabled = false;
		yield return new WaitForSeconds(0.5f);
		tlaloc.GetComponent<Animator>().SetBool("ademan", true);
		show = true;
	}
	
	void dialog()
	{
		GUI.Box(new Rect(Screen.width/2 - Screen.width/4.26f, Screen.height/1.225f, Screen.width/2.13f, Screen.height/5.4f),string.Empty );
		
		GUI.Label ( new Rect(Screen.width/2 - Screen.width/5 , Screen.height/1.30f, Screen.width/2.5f, Screen.height/5 ), Textos[0] );
		
		// player is stored on trigger entry, which is the only path that opens these dialogs.
		if ( GUI.Button( new Rect(Screen.width/2.6f , Screen.height/1.08f, Screen.width/16, Screen.height/20), "Si" ) )
		{
			showV = false;
			StartCoroutine(up());
		}
		
		if ( GUI.Button( new Rect(Screen.width/1.8f , Screen.height/1.08f, Screen.width/16, Screen.height/20), "No" ) )
		{
			player.GetComponent<BotControlScript>().enabled = true;
			show = false;
		}
	}
	
	void dialogDont()
	{
		GUI.Box(new Rect(Screen.width/2 - Screen.width/4.26f, Screen.height/1.225f, Screen.width/2.13f, Screen.height/5.4f), string.Empty );
		
		GUI.Label ( new Rect(Screen.width/2 - Screen.width/5 , Screen.height/1.3f, Screen.width/2.5f, Screen.height/5 ), Textos[1]);
		
		if ( GUI.Button(new Rect(Screen.width/2 - Screen.width/15.56f, Screen.height/1.08f, Screen.width/7.78f, Screen.height/18.94f), string.Empty, aceptar) )
		{
			player.GetComponent<BotControlScript>().enabled = true;
			dontH = false;
		}
	}
	
	void dialogGo()
	{
		GUI.Box(new Rect(Screen.width/2 - Screen.width/4.26f, Screen.height/1.225f, Screen.width/2.13f, Screen.height/5.4f), string.Empty );
		
		GUI.Label ( new Rect(Screen.width/2 - Screen.width/5 , Screen.height/1.3f, Screen.width/2.5f, Screen.height/5 ), Textos[2] );
		
		if ( GUI.Button(new Rect(Screen.width/2 - Screen.width/15.56f, Screen.height/1.08f, Screen.width/7.78f, Screen.height/18.94f), string.Empty, aceptar) )
		{
			Destroy(limiteP);
			player.GetComponent<BotControlScript>().enabled = true;
			GameObject.Find("ins3").GetComponent<insRun>().enabled = true;
			goR = false;
		}
	}
	
	IEnumerator up()
	{
		move = true;
		show = false;
		
		for(int i = 0; i < vasijas.Length; i++)
		{
			vasijas[i].SetActive(true);
			// The pots shown here have colliders off, so they cannot be collected again during the
			// scene.
			vasijas[i].collider.enabled = false;
		}
		
		Transform pos = GameObject.Find("CamPos").transform;
		Vector3 ini = pos.position;
		
		pos.localPosition = new Vector3(pos.localPosition.x, pos.localPosition.y, pos.localPosition.z - 10);
		
		DL.intensity = 0.002f;
		
		medallon.SetActive(false);
		
		rio.SetActive(true);
		
		pos.position = ini;
		
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = false;
		Camera.main.GetComponent<cameraRot>().enabled = true;
		
		// sky needs at least two entries: index 1 during the scene and 0 afterward. Textos
		// likewise needs indices 0 to 2.
		RenderSettings.skybox = sky[1];
		
		StartCoroutine(sub());
		
		audio.Play();
		
		// sub waits its own 5 s in parallel, so the bar and the first line appear together. The
		// bar stays 53 s, about six lines at 8.83 s (52.98 s).
		yield return new WaitForSeconds(5f);
		
		show2 = true;
		
		yield return new WaitForSeconds(53f);
		
		show2 = false;
		
		move = false;
		move2 = true;
		
		yield return new WaitForSeconds(2f);
		
		move2 = false;
		
		RenderSettings.skybox = sky[0];
		
		DL.intensity = 0.5f;
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
		Camera.main.GetComponent<cameraRot>().enabled = false;
		
		medallon.SetActive(true);
		
		medallon.transform.position = medallonNP.position;
		
		appear = true;
		StartTime = Time.time;
		
		yield return new WaitForSeconds(2f);
		
		goR = true;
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
	
	IEnumerator sub()
	{
		yield return new WaitForSeconds(5f);
		for(int i = 0; i < text.Length; i++)
		{
			chat = text[i];
			yield return new WaitForSeconds(8.83f);
		}
	}
	
	public Material[] sky;
	
	public string[] Textos;
	
}
