using UnityEngine;

/// <summary>
/// Fades to black, moves control from the player to the car with the ice cube attached to it, then
/// fades back and enables the car's eCinetica.
/// </summary>
public class driveCar : MonoBehaviour {
	public static driveCar DC ;
	public GameObject car ;
	public GameObject player ;
	public Transform cHielo ;
	public GameObject palanca ;

	private Texture2D fadeTexture;
	private float StartTime;
	private bool StartFade;
	private bool StartFade2 ;
	
	void Awake () {
		DC = this ;
	}

	void Start () {
		fadeTexture = Resources.Load("fade") as Texture2D;
		player = GameObject.FindWithTag ("Player");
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
			
			// The clamped Lerp hits exactly 1 after three seconds; the switch happens fully hidden
			// behind black.
			if(c.a == 1){
				StartFade = false;
				StartFade2 = true;
				// Restarting StartTime makes the fade-in take its own three seconds.
				StartTime = Time.time;
				change ();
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
			
			if(c.a == 0){
				StartFade2 = false;
				// The car script is enabled only after the screen is clear.
				car.GetComponent<eCinetica>().enabled=true;

			}
		}
	}

	void change () {
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = false ;
		Camera.main.GetComponent<CarCameras>().enabled = true ;

		player.SetActive(false);

		// The cube's collider and rigidbody are removed so it rides with the car instead of
		// simulating physics on its own.
		cHielo.collider.enabled = false ;
		cHielo.parent = car.transform ;
		Destroy (cHielo.rigidbody);
		palanca.SetActive(false);


		cHielo.localRotation = Quaternion.identity;
	}
}
