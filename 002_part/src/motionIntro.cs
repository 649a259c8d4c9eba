/*
 * Runs an opening sequence and then a name-and-gender form. FixedUpdate carries Cam through the
 * CamPos waypoints in order. Meanwhile the sub coroutine, started from Start, pages the text lines
 * into a subtitle bar. When the lines run out, OnGUI fades the logo in, dis holds it for 3 s, and
 * OnGUI fades it out again. Reaching the last waypoint sets show, so OnGUI draws the form;
 * accepting it writes PlayerPrefs, activates the chosen character and hands over to inicio.
 */
using UnityEngine;
using System.Collections;

public class motionIntro : MonoBehaviour
{
	public Transform Cam;
	public Transform[] CamPos;
	public float smooth = 10f;
	public float giro = 0.5f;
	private bool move;
	private int index;
	public GameObject shaman;
	public bool show;
	public string nombre;
	public GameObject inicio;
	
	public GameObject nina;
	public GameObject nino;
	
	private bool m;
	private bool f;
	
	public GUISkin skin;
	
	public bool show2;
	private string chat;
	public string[] text;
	
	
	public AudioSource soundI;
	
	public Texture2D logo;
	
	float wL;
	float hL;
	
	bool ML;
	bool ML2;
	bool ML3;
	float StartTime;
	
	public Texture2D fondo;
	
	public GUIStyle aceptar;
	
	public GameObject sentado;
	
	public string[] TextB;
	
	// Use this for initialization
	void Start ()
	{
		shaman.GetComponent<Animator>().SetBool("Meditando", true);
		move = true;
		show2 = true;
		soundI.PlayDelayed(2f);
		StartCoroutine(sub());
	}
	
	void FixedUpdate ()
	{
		if(move)
		{
			// Each step moves Time.deltaTime * smooth: with smooth 10 and a 0.02 s fixed step the
			// camera advances 0.2 units, while forward closes 0.5 * 0.02 = 1% of its gap.
			Cam.position = Vector3.MoveTowards(Cam.position , CamPos[index].position, Time.deltaTime * smooth);
			Cam.forward = Vector3.Lerp(Cam.forward , CamPos[index].forward, Time.deltaTime * giro);
			// MoveTowards lands exactly on the waypoint, which counts as reaching it.
			if(Cam.position == CamPos[index].position)
			{
				index++;
			
				// From the third waypoint on, the camera travels at half speed; this happens once,
				// since index passes 2 only once.
				if(index == 2)
				{
					smooth = smooth/2f;
				}
			
				// Clearing move here keeps CamPos[index] from being read past the end.
				if(index == CamPos.Length)
				{
					soundI.Stop();
					show = true;
					move = false;
					Destroy(sentado);
				}
			}
		}
	}
	
	void OnGUI()
	{
		Color temp = GUI.color;
		temp.a = 1;
		GUI.color = temp;
		
		if(show)
		{
			Dialog();
		}
		
		if(show2)
		{
			speak();
		}
		
		//Para desaparecer logo
		if(ML)
		{
			Color temp2 = GUI.color;
			// Mathf.Lerp clamps, so alpha reaches exactly 1 four seconds after sub set StartTime,
			// which hands off to the held logo and the dis coroutine.
			temp2.a = Mathf.Lerp(0, 1, (Time.time - StartTime) / 4.0f);
			GUI.color = temp2;
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), logo);
			
			if(temp2.a == 1)
			{
				ML = false;
				ML3 = true;
				StartCoroutine(dis());
			}
		}
		if(ML3)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), logo);
		}
		if(ML2)
		{
			Color temp3 = GUI.color;
			// Same 4 s ramp reversed, timed from the StartTime that dis resets; at exactly 0 the
			// logo stops being drawn.
			temp3.a = Mathf.Lerp(1, 0, (Time.time - StartTime) / 4.0f);
			GUI.color = temp3;
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), logo);
			
			if(temp3.a == 0)
			{
				ML2 = false;
			}
		}
	}
	
	void Dialog()
	{
		// Sizes use integer division of the screen size: 1920x1080 gives 3000 / 100 = 30 for
		// labels and 3000 / 150 = 20 for toggles.
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 100;
		GUI.skin.textField.fontSize = (Screen.width + Screen.height) / 100;
		GUI.skin.toggle.fontSize = (Screen.width + Screen.height) / 150;
		GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width/6, Screen.height / 2 - Screen.height/6, Screen.width/3, Screen.height/3), fondo);
		
		//Label
		GUI.Label(new Rect(Screen.width / 2 - Screen.width/7, Screen.height/2.9f, Screen.width / (3.5f), Screen.height / 20), TextB[0]);
		//TextF
		nombre =  GUI.TextField(new Rect(Screen.width / 2 - Screen.width/10, Screen.height/2.5f, Screen.width/5, Screen.height/20), nombre , 15);
		//Label
		GUI.Label(new Rect(Screen.width / 2 - Screen.width/7, Screen.height/2.1f, Screen.width / (3.5f), Screen.height / 20), TextB[1]);
		//Toggle
		m = GUI.Toggle(new Rect(Screen.width /2.5f, Screen.height/1.85f, Screen.width/15, Screen.width/30), m && !f, "Masculino");
		// Each toggle gets its value only while the other is off, so clicking the second turns it
		// on and the first reads as off on the next pass; at most one stays selected.
		f = GUI.Toggle(new Rect(Screen.width /1.85f, Screen.height/1.85f, Screen.width/15, Screen.width/30), f && !m, "Femenino");
		
		// Acts only with a non-empty name, capped at 15 characters by the field, and a gender
		// chosen.
		if(GUI.Button(new Rect(Screen.width / 2 - Screen.width/15.56f, Screen.height/1.7f, Screen.width/7.78f, Screen.height/18.94f),string.Empty, aceptar) && nombre != string.Empty)
		{
			if(m  || f )
			{
				PlayerPrefs.SetString("Name", nombre);
				
				if(m)
				{
					PlayerPrefs.SetString("Genrer", "hombre");
					nino.SetActive( true );
				}
				
				if(f)
				{
					PlayerPrefs.SetString("Genrer", "mujer");
					nina.SetActive( true );
				}
					
				ActiveI();
			}
		}
	}

	void ActiveI()
	{
		inicio.SetActive(true);
		gameObject.SetActive(false);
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
	/// Waits 2 s, then shows each entry for 11.34 s; with three entries the logo fade starts at 2 +
	/// 34.02 + 0.5 = 36.52 s.
	/// </summary>
	IEnumerator sub()
	{
		yield return new WaitForSeconds(2f);
		for(int i = 0; i < text.Length; i++)
		{
			chat = text[i];
			yield return new WaitForSeconds(11.34f);
		}
		yield return new WaitForSeconds(0.5f);
		show2 = false;
		ML = true;
		StartTime = Time.time;
	}
	
	IEnumerator dis()
	{
		yield return new WaitForSeconds(3f);
		ML3 = false;
		ML2 = true;
		StartTime = Time.time;
	}
	
	

}
