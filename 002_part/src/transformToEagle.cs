/*
 * Plays a player-to-eagle transformation and then gives control back to the player. Start launches
 * trans, which pauses the third-person camera, fires the Transform animation and flame, then
 * places a zero-scale eagle just above the player and starts timing. FixedUpdate shrinks the
 * player and grows the eagle. Once growth finishes, flyUp glides the eagle toward newPosE and
 * starts a fade to black, whose end calls SGame to swap the scene state and fade back in.
 */
using UnityEngine;
using System.Collections;

public class transformToEagle : MonoBehaviour {
	public Transform player, eagle ;
	public GameObject cam ;
	public GameObject flame ;
	private Texture2D fadeTexture;
	private float StartTime;
	private bool StartFade;
	private bool StartFade2;
	private bool minun, plus ;
	public Transform newPosE;
	public float smooth = 3F;
	bool move ;

	public GameObject[] all ;

	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").transform ;
		fadeTexture = Resources.Load("fade") as Texture2D;
		StartCoroutine (trans ());
	}

	void FixedUpdate () {
		if(minun){
			// Lerp clamps its factor, so the player reaches scale 0 one second after StartTime and
			// stays there.
			float escalar = Mathf.Lerp (1, 0, (Time.time - StartTime));
			player.localScale = new Vector3 (escalar,escalar,escalar);
		}
		if(plus){
			float escalar = Mathf.Lerp (0, .013f, (Time.time - StartTime));
			eagle.localScale = new Vector3 (escalar,escalar,escalar);
			// Exact equality works because Lerp returns exactly 0.013 once its clamped factor
			// reaches 1, one second after StartTime.
			if(escalar == .013f){
				plus = false ;
				minun = false ;
				flame.SetActive (false);
				StartCoroutine (flyUp());
			}
		}
		if(move){
			// Each step closes Time.deltaTime*smooth of the remaining gap, e.g. 0.02*3 = 6% with a
			// 0.02 s step, so the eagle eases in without ever landing exactly on newPosE.
			eagle.transform.position = Vector3.Lerp(eagle.position, newPosE.position, Time.deltaTime * smooth);
			eagle.transform.forward = Vector3.Lerp(eagle.forward, newPosE.forward, Time.deltaTime * smooth);
		}
	}

	IEnumerator trans () {
		cam.GetComponent<ThirdPersonCameraP>().enabled = false ;
		player.GetComponent<Animator>().SetBool("Transform",true);
		yield return new WaitForSeconds (.3f);
		flame.SetActive(true);
		player.GetComponent<Animator>().SetBool("Transform",false);
		yield return new WaitForSeconds (1.7f);
		eagle.gameObject.SetActive(true);
		eagle.localScale=Vector3.zero ;
		eagle.position = new Vector3(player.position.x,player.position.y+.4f,player.position.z);
		eagle.rotation = player.rotation;
		minun=true;
		plus=true;
		StartTime = Time.time;
	}
	IEnumerator flyUp () {
		yield return new WaitForSeconds (.5f);
		move = true ;
		yield return new WaitForSeconds (.5f);
		eagle.animation.CrossFade("Flap");
		StartFade = true;
		StartTime = Time.time; 
	}
	void OnGUI () {
		if(StartFade){
			GUI.color = Color.black;
			Color c = GUI.color;
			
			//Lerp the colour from transparent to opaque in three seconds
			c.a = Mathf.Lerp (0,1, (Time.time - StartTime)/3);
			GUI.color = c;
			
			//Draw the texture to the whole screen
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeTexture);
			
			// SGame clears StartFade, so this hand-over runs only once.
			if(c.a == 1){
				SGame ();
			}
		}
		if(StartFade2){
			GUI.color = Color.black;
			Color c = GUI.color;
			
			//Lerp the colour to be more transparent between 1 and zero (opaque to transparent) in three seconds
			c.a = Mathf.Lerp (1,0, (Time.time - StartTime)/3);
			GUI.color = c;
			
			//Draw the texture to the whole screen
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeTexture);
			
			//Disable the script
			if(c.a == 0){
				this.enabled = false ;
			}
		}
	}
	void SGame () {
		player.gameObject.SetActive (false);
		eagle.gameObject.SetActive (false);
		GameObject.Find ("CostaRica").collider.isTrigger = true;
		// The objects in all appear while the screen is fully black, hidden by the fade.
		for(int i = 0; i<all.Length;i++){
		all[i].SetActive(true);
		}
		cam.camera.fieldOfView = 22f;
		cam.GetComponent<ThirdPersonCameraP>().enabled = true ;
		StartFade = false;
		StartFade2 = true;
		StartTime = Time.time; 
	}
}
