/*
 * Runs a timed takeoff cutscene. The takeoff coroutine flips boolean flags on a schedule, and
 * FixedUpdate reads those flags each physics step to glide or orbit the camera and push the ship
 * forward. Once steering passes to shipControl, the shooter runs for a timed stretch. Then it is
 * switched off, meteors are cleared and the next stage objects are activated. The player is looked
 * up by tag every step so that takeoff can hide it later.
 */
using UnityEngine;
using System.Collections;

public class spaceShip : MonoBehaviour {
	
	public Transform NewPosCam;
	public Transform NewPosCam2;
	public Transform NewPosCam3;
	public Transform NewPosCam4;
	public Transform LookAt;
	public float smooth = 3.0f;
	public Transform cam;
	public GameObject player;
	bool change;
	bool change2;
	public bool change3;
	bool change4;
	bool look;
	bool rotate;
	bool rotate2;
	bool mt;
	public GameObject clouds;
	public GameObject ship;
	public GameObject[] sceneObjects;
	public GameObject shooter;
	public AudioSource despegue;
	public AudioSource motor;
	public GameObject propul;
	public ParticleEmitter[] cores;
	public GameObject gancho;
	public GameObject radar;
	public GameObject map;
	public GameObject insMet;
	public GameObject message;
	
	// Use this for initialization
	void Start () {
	
		StartCoroutine(takeoff());
	}
	
	void FixedUpdate () {
		
		// Refreshed every step; takeoff later deactivates whatever object this holds at that
		// moment.
		if (GameObject.FindWithTag ("Player")) 
		{
			player = GameObject.FindWithTag ("Player");
		}
		
		if(change)
		{
			// Each step moves a fraction smooth*deltaTime of the remaining gap, e.g. 3*0.02 =
			// 0.06, so the camera eases in without exactly reaching the target.
			cam.position = Vector3.Lerp(cam.position, NewPosCam.position, Time.deltaTime * smooth);
			cam.forward = Vector3.Lerp(cam.forward, NewPosCam.forward, Time.deltaTime * smooth);
		}
		
		if(change2)
		{
			cam.position = Vector3.Lerp(cam.position, NewPosCam2.position, Time.deltaTime * smooth);
			cam.forward = Vector3.Lerp(cam.forward, NewPosCam2.forward, Time.deltaTime * smooth);
		}
		
		if(change3)
		{
			cam.position = Vector3.Lerp(cam.position, NewPosCam3.position, Time.deltaTime * smooth);
			// Unlike the other targets, this one blends the full rotation, and change3 is public
			// so other code can switch it.
			cam.rotation = Quaternion.Lerp(cam.rotation, NewPosCam3.rotation, Time.deltaTime * smooth);
		}
		
		if(change4)
		{
			cam.position = Vector3.Lerp(cam.position, NewPosCam4.position, Time.deltaTime * smooth);
			cam.forward = Vector3.Lerp(cam.forward, NewPosCam4.forward, Time.deltaTime * smooth);
		}
		
		if(rotate)
		{
			// Orbits the camera around the ship at 30 degrees per second; rotate2 below orbits the
			// opposite way.
			cam.RotateAround(ship.transform.position, Vector3.up, 30 * Time.deltaTime);
		}
		
		if(rotate2)
		{
			cam.RotateAround(ship.transform.position, Vector3.down, 30 * Time.deltaTime);
		}
		
		if(mt)
		{
			ship.transform.Translate(Vector3.forward * 25 * Time.deltaTime);
		}
	}
	
	IEnumerator takeoff()
	{
		// Schedule in seconds from start: 0 close-up, 2 orbit, 4.3 reverse orbit, 6.3 hide player,
		// 8.3 lift-off, 10.3 scene hidden, 12.3 steering on, 37.3 shooter on, 67.3 shooter and
		// clouds off, 67.8 final stage.
		collider.enabled = false;
		map.SetActive(false);
		cam.GetComponent<ThirdPersonCameraP>().enabled = false;
		change4 = true;
		yield return new WaitForSeconds(1);
		
		StartCoroutine(takeSound());
		
		yield return new WaitForSeconds(1);
		change4 = false;
		rotate = true;
		yield return new WaitForSeconds(2);
		rotate = false;
		yield return new WaitForSeconds(0.3f);
		rotate2 = true;
		yield return new WaitForSeconds(2);
		rotate2 = false;
		player.SetActive(false);
		change = true;
		yield return new WaitForSeconds(2);
		change = false;
		change2 = true;
		mt = true;
		propul.SetActive(true);
		fadeSky.FS.fade();
		yield return new WaitForSeconds(2);
		hideObjects();
		mt = false;
		reduceCores();
		clouds.GetComponent<moveClouds>().enabled = true;
		cam.GetComponent<shakeCam>().enabled = true;
		yield return new WaitForSeconds(2);
		change2 = false;
		ship.GetComponent<shipControl>().enabled = true;
		yield return new WaitForSeconds(25);
		shooter.SetActive(true);
		message.SetActive(false);
		yield return new WaitForSeconds(30);
		clouds.SetActive(false);
		cam.GetComponent<shakeCam>().enabled = false;
		shooter.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		radar.SetActive(true);
		gancho.GetComponent<gancho>().perm = true;
		change3 = true;
		ship.GetComponent<shipControl>().totalControl = true;
		destroyMeteor();
		insMet.SetActive(true);
	}
	
	void hideObjects()
	{
		for(int i = 0; i < sceneObjects.Length; i++)
		{
			sceneObjects[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Public counterpart to hideObjects that reactivates every entry in sceneObjects.
	/// </summary>
	public void showObjects()
	{
		for(int i = 0; i < sceneObjects.Length; i++)
		{
			sceneObjects[i].SetActive(true);
		}
	}
	
	void destroyMeteor()
	{
		GameObject[] m = GameObject.FindGameObjectsWithTag("meteor");
		for(int i = 0; i < m.Length; i++)
		{
			Destroy(m[i]);
		}
	}
	
	void reduceCores()
	{
		for(int i = 0; i < cores.Length; i++)
		{
			// Sets size and energy (particle lifetime for the legacy emitter) to 0.5 on every
			// emitter.
			cores[i].minSize = 0.5f;
			cores[i].maxSize = 0.5f;
			cores[i].minEnergy = 0.5f;
			cores[i].maxEnergy = 0.5f;
		}
	}
	
	IEnumerator takeSound()
	{
		despegue.Play();
		// Polls each frame so the engine loop starts only after the takeoff clip has finished.
		while(despegue.isPlaying)
		{
			yield return null;
		}
		motor.Play();
		GameObject.Find("d2").GetComponent<messageC>().enabled = true;
	}
}
