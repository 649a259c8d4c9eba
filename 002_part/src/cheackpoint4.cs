using UnityEngine;

/// <summary>
/// Stores the player's pose at scene start and, on touching a "check" or "Terrain" trigger, costs
/// one energy, puts the player back at that pose and fades the screen in from black.
/// </summary>
public class cheackpoint4 : MonoBehaviour {
	private Vector3 pos;
	private Quaternion rot;
	public GameObject player;
	private Texture2D fadeTexture;
	private float StartTime;
	private bool StartFade;
	public GameObject message;
	
	// Use this for initialization
	void Start () {
		fadeTexture = Resources.Load("fade") as Texture2D;
		pos = player.transform.position;
		rot = player.transform.rotation;
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "check" || other.gameObject.tag == "Terrain")
		{
			falling();
			StartTime = Time.time;
			StartFade = true;
		}
	} 
	void falling () {
		GameManager.GM.lessEnergy(1);
		GameObject A = GameObject.Find ("Aguila");
		GameObject Child = GameObject.Find ("EagleA");
		// Only rebuilds the eagle setup when the eagleControl is missing from "EagleA"; otherwise
		// only the pose is reset.
		if(!Child.GetComponent<eagleControl>()){
		GameObject.Find ("Main Camera").GetComponent<Camera>().enabled = true;
		A.GetComponent<FlightSim>().enabled=true;
		Child.AddComponent<eagleControl>();
		
		A.rigidbody.useGravity = false;
		A.rigidbody.drag = 500f;
		}
		player.transform.rotation=rot;
		player.transform.position=pos;
	}
	void OnGUI () {
		if(StartFade){
			GUI.color = Color.black;
			Color c = GUI.color;
			
			//Lerp the colour to be more transparent between 1 and zero (opaque to transparent) in three seconds
			c.a = Mathf.Lerp (1,0, (Time.time - StartTime)/3);
			GUI.color = c;
			
			//Draw the texture to the whole screen
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeTexture);
			
			if(c.a == 0){
				StartFade = false;
				// The first fade shows the message object; later fades tell its messageS to act
				// again.
				if(!message.activeInHierarchy){
					message.SetActive(true);
				}else{
					message.GetComponent<messageS>().act();
				}
			}
		}
	}
}
