/*
 * Fades the screen to black over three seconds, moves the player and the ice cube to set spots
 * while the screen is dark, then fades back over three seconds and turns on iceMelt, waterUp,
 * waterDown and mess. iceMelt calls act once the cube has shrunk away, which hides the cube and
 * waterDown and opens a dialog whose button gives control back through BotControlScript. At the
 * dark point the main camera switches from CarCameras to ThirdPersonCameraP.
 */
using UnityEngine;

public class end6 : MonoBehaviour {

	/// <summary>
	/// Static handle set in Awake; iceMelt reaches act through it.
	/// </summary>
	public static end6 E6;
	public Transform water;
	public Transform iceCube;
	private Texture2D fadeTexture;
	private float StartTime;
	private bool StartFade;
	private bool StartFade2;
	private Transform player;
	public Transform newPos;
	public Transform newPosIC;
	public GameObject waterDown;
	public string text;
	public Texture2D fondo;
	public GUIStyle aceptar;
	private bool show;
	public GameObject mess;

	void Awake () {
		E6 = this;
	}

	void Start () {
	fadeTexture = Resources.Load("fade") as Texture2D;
	// driveCar.DC must already be set when this Start runs.
	player = driveCar.DC.player.transform;
	StartTime = Time.time;	
	StartFade = true;
	}
	
	void OnGUI () {
	if(StartFade)
		{
			GUI.color = Color.black; 
			Color alpha = GUI.color; 
			// Alpha goes from 0 at StartTime to 1 after 3 seconds, for example 0.5 after 1.5 s;
			// Lerp clamps its last argument, so alpha becomes exactly 1 and the equality below can
			// hold.
			alpha.a = Mathf.Lerp(0.0f, 1f, (Time.time - StartTime)/3);    
			GUI.color = alpha;
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),fadeTexture);
			// Resetting StartTime lets the fade-back measure its own 3 seconds, and next runs
			// while the screen is fully black so the jump is hidden.
			if(alpha.a == 1){
				StartFade = false;
				StartFade2 = true;
				StartTime = Time.time;
				next();
			}
		}

	if(StartFade2){

			GUI.color = Color.black; 
			Color alpha = GUI.color; 
			// Same clamped timing in reverse: alpha reaches exactly 0 three seconds after the
			// switch, which starts the melt and water scripts.
			alpha.a = Mathf.Lerp(1, 0.0f, (Time.time - StartTime)/3);    
			GUI.color = alpha;
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),fadeTexture);
			if(alpha.a == 0){
				StartFade2 = false;
				iceCube.GetComponent<iceMelt>().enabled = true;
				water.GetComponent<waterUp>().enabled = true;
				waterDown.SetActive(true);
				mess.SetActive(true);
			}
	}

	if(show){
		dialogGo();
		}
	}

	void next(){
		player.gameObject.SetActive(true);
		player.position = newPos.position;
		player.rotation = newPos.rotation;
		iceCube.position = newPosIC.position;
		iceCube.rotation = newPosIC.rotation;
		Camera.main.GetComponent<CarCameras>().enabled = false;
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
	}

	/// <summary>
	/// Called by iceMelt when the cube has melted; the dialog stays up until the aceptar button is
	/// pressed.
	/// </summary>
	public void act(){
		iceCube.gameObject.SetActive(false);
		waterDown.SetActive(false);
		show = true;
	}

	private void dialogGo(){
		GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/4.26f,Screen.height/1.225f,Screen.width/2.13f,Screen.height/5.4f),fondo);
		GUI.Label(new Rect(Screen.width/2-Screen.width/5,Screen.height/1.3f,Screen.width/2.5f,Screen.height/5),text);
		if(GUI.Button(new Rect(Screen.width/2-Screen.width/15.56f,Screen.height/1.08f,Screen.width/7.78f,Screen.height/18.94f),string.Empty,aceptar)){
			show = false;
			player.GetComponent<BotControlScript>().enabled = true;
		}
	}
}
