/*
 * Runs a quiz for collected items. takeC calls Activate with the item's image, object, correct
 * answer and follow-up message, which freezes the player and shows three answer buttons. A right
 * answer raises that option's tally and flies the image to the top-left corner. Meanwhile the
 * object rises for 1 s and then drifts along the player's forward for 5 s. After that, message7
 * shows the message, the object is destroyed and control returns. A wrong answer costs one energy
 * and reopens the question after 1 s. At 15 right answers, end shows the final message and moves
 * venado.
 */
using UnityEngine;
using System.Collections;

public class cultures : MonoBehaviour 
{
	public static cultures C;
	public float smooth = 3f;
	/// <summary>
	/// Total right answers; end runs when it equals 15.
	/// </summary>
	public int count;
	/// <summary>
	/// Per-option tallies shown as n/5. The loop in OnGUI reads one entry per simbolosC element,
	/// and confirm writes indices 0 to 2.
	/// </summary>
	public int[] countC;
	
	private bool show;
	private bool show2;
	private float StartTime;
	private Texture2D img;
	private float x;
	private float y;
	private GameObject taked;
	private string culture;
	private GameObject player;
	/// <summary>
	/// Index 0 is the question and indices 1 to 3 are the button labels, so at least four entries
	/// are needed.
	/// </summary>
	public string[] text;
	private bool moveUp;
	private bool moveObj;
	public Transform venado;
	public Transform newPosVenado;
	public Texture2D[] simbolosC;
	public GameObject fMessage;
	
	private string message;
	public Texture2D fondo;
	public GUIStyle button;
	
	void Awake()
	{
		C = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		x = Screen.width/2 - Screen.width/15;
		y = Screen.height/2 - Screen.height/8.42f;
	}
	
	void FixedUpdate()
	{
		// The player is spawned at runtime, so it is looked up each physics step until found.
		// Activate needs it to be set.
		if(!player && GameObject.FindWithTag("Player"))
		{
			player = GameObject.FindWithTag("Player");
		}
        if(moveUp)
		{
			// With smooth 3 the object rises 1.5 units per second, and moveUp lasts 1 s.
			taked.transform.Translate(taked.transform.up * Time.deltaTime * (smooth/2f), Space.World);
		}

		if(moveObj)
		{
			taked.transform.Translate(player.transform.forward * Time.deltaTime * smooth, Space.World);
		}
	}
	
	public void Activate(Texture2D i, GameObject t, string cul, string mess)
	{
		img = i;
		taked = t;
		culture = cul;
		message = mess;
		show2 = true;
		// Disabling the controller and zeroing Speed and Direction stops the walk animation while
		// the question is open.
		player.GetComponent<BotControlScript>().enabled = false;
		player.GetComponent<Animator>().SetFloat("Speed", 0f);
		player.GetComponent<Animator>().SetFloat("Direction", 0f);
		GameObject.Find("Walk").audio.Stop();
	}
	
	void move()
	{
		count ++;
		show = true;
		StartTime = Time.time;
	}
	
	void OnGUI()
	{
		if(show == true)
		{
			Color alpha = GUI.color;
			// Fades from 1 to 0 over 2 s, so alpha is 0.5 one second after move. Lerp clamps, so
			// alpha reaches exactly 0 and the check below ends the animation.
			alpha.a = Mathf.Lerp(1f, 0f, (Time.time - StartTime) / 2f);
			GUI.color = alpha;
			
			// The image slides from its starting spot to the top-left corner over the same 2 s as
			// the fade.
			x = Mathf.Lerp(Screen.width/2 - Screen.width/15, 0f, (Time.time - StartTime) / 2f);
			y = Mathf.Lerp(Screen.height/2 - Screen.height/8.42f, 0f, (Time.time - StartTime) / 2f);
			GUI.DrawTexture(new Rect(x,y,Screen.width/7.5f,Screen.height/4.21f),img);
			
			if(alpha.a == 0)
			{
				show = false;
			}
		}
			
		// Resets alpha so the tally panel is not drawn with the fading value.
		Color normal = GUI.color;
		normal.a = 1f;
		GUI.color = normal;
		// On an 800x600 screen this gives (800+600)/50 = 28.
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 50;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		for(int i = 0;i< simbolosC.Length;i++)
		{
			GUI.DrawTexture(new Rect(Screen.width/100, Screen.height/6 + Screen.height/8.1f * i, Screen.width/15f, Screen.height/8.42f),simbolosC[i]);
			GUI.Label (new Rect(Screen.width/100 + Screen.width/18f, Screen.height/6 + Screen.height/8.1f * i, Screen.width/18f, Screen.height/8.42f), ""+countC[i] + "/5");
		}
		
		if(show2 == true)
		{
			ask();
		}
	}
	
	void ask()
	{
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
		button.fontSize = (Screen.width + Screen.height) / 120;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.DrawTexture(new Rect(Screen.width/2 - Screen.width/4, Screen.height - Screen.height/6, Screen.width/2f, Screen.height/6f),fondo);
		GUI.Label(new Rect(Screen.width/2 - Screen.width/3.1f, Screen.height - Screen.height/5, Screen.width/1.55f, Screen.height/6), text[0]);
		
		// Each button passes its own label, and confirm compares that label to culture, so the
		// right answer is matched by string equality.
		if(GUI.Button(new Rect(Screen.width/3.5f,Screen.height/1.08f, Screen.width/9f,Screen.height/20), text[1], button))
		{
			StartCoroutine ( confirm(text[1], 0));
		}
		
		if(GUI.Button(new Rect(Screen.width/2 - Screen.width/18,Screen.height/1.08f, Screen.width/9f,Screen.height/20), text[2], button))
		{
			StartCoroutine ( confirm(text[2], 1));
		}
		
		if(GUI.Button(new Rect(Screen.width/1.65f,Screen.height/1.08f, Screen.width/9f,Screen.height/20), text[3], button))
		{
			StartCoroutine ( confirm(text[3], 2));
		}
	}
	
	IEnumerator confirm(string ans, int nans)
	{
		// Hiding the question at once keeps it from being answered again while the coroutine runs.
		show2 = false;
		if(ans == culture)
		{
			countC[nans]++;
			move();
			moveUp = true;
			yield return new WaitForSeconds (1f);
			moveUp = false;
			moveObj = true;
			yield return new WaitForSeconds (5f);
			moveObj = false;
			message7.M7.again (message);
			Destroy(taked);
			player.GetComponent<BotControlScript>().enabled = true;
			// Checked only after a right answer, so the ending fires on exactly the 15th one.
			if(count == 15)
			{
				end();
			}
		}
		else
		{
			yield return new WaitForSeconds (1f);
			show2 = true;
			GameManager.GM.lessEnergy(1);
		}
	}
	
	void end()
	{
		fMessage.SetActive(true);
		venado.position = newPosVenado.position;
		venado.rotation = newPosVenado.rotation;
	}
}
