/*
 * Plays a scripted scene when enabled. Start freezes the player (BotControlScript off, animator
 * Speed and Direction zeroed, Walk sound stopped) and runs action, which stages the camera,
 * player, mascarada figures and diablo in timed steps and then hands control back to both player
 * and diablo. The wait coroutine freezes them again once this object's own audio has ended.
 */
using UnityEngine;
using System.Collections;

public class cimarrona : MonoBehaviour {
	public Transform diablo;
	public Transform diabloPos;
	public Transform[] mascarada;
	public Transform[] startPos;
	public Transform camPos;
	private Transform player;
	public Transform newPos;
	public GameObject limit;
	public Transform upcam;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag ("Player").transform;
		player.GetComponent<BotControlScript> ().enabled = false;
		player.GetComponent<Animator> ().SetFloat ("Speed", 0);
		player.GetComponent<Animator> ().SetFloat ("Direction", 0);
		GameObject.Find ("Walk").audio.Stop ();
		StartCoroutine (action ());
	}

	IEnumerator action(){
		GameObject.Find ("Backsound").audio.Stop ();
		audio.Play ();
		limit.SetActive (true);
		// Raises the camera 1 and moves it 5 forward in local space; the same amounts are
		// subtracted after diablo stops, so (0,2,-4) goes to (0,3,1) and back.
		camPos.transform.localPosition = new Vector3(camPos.localPosition.x, camPos.localPosition.y + 1, camPos.localPosition.z + 5);
		player.transform.position = newPos.position;
		player.transform.rotation = newPos.rotation;
		yield return new WaitForSeconds (2);
		// startPos is read with the same index, so it needs at least as many entries as mascarada.
		for (int i = 0; i < mascarada.Length; i++) {
			mascarada[i].position = startPos[i].position;
			mascarada[i].rotation = startPos[i].rotation;	
			mascarada[i].GetComponent<Animator>().SetBool("Walk", true);
		}
		yield return new WaitForSeconds (5);
		// Each figure stops walking, waits 0.3 s, then starts Move, so four figures take 1.2 s
		// before diablo is placed.
		for (int i = 0; i < mascarada.Length; i++) {
			mascarada[i].GetComponent<Animator>().SetBool("Walk", false);
			yield return new WaitForSeconds (0.3f);
			mascarada[i].GetComponent<Animator>().SetBool("Move", true);
		}

		diablo.position = diabloPos.position;
		diablo.rotation = diabloPos.rotation;
		// Speed 1 for 1.5 s walks diablo briefly before it is stopped.
		diablo.GetComponent<Animator> ().SetFloat ("Speed", 1);
		yield return new WaitForSeconds (1.5f);
		diablo.GetComponent<Animator> ().SetFloat ("Speed", 0);
		camPos.transform.localPosition = new Vector3(camPos.localPosition.x, camPos.localPosition.y - 1, camPos.localPosition.z - 5);

		player.GetComponent<BotControlScript>().enabled = true;
		diablo.GetComponent<diabloControl> ().enabled = true;
	}

	IEnumerator wait(){
		// Polls once per frame until this object's audio finishes, then freezes diablo and the
		// player.
		while (audio.isPlaying) {
			yield return 0;
				}
		diablo.GetComponent<diabloControl> ().enabled = false;
		diablo.GetComponent<Animator> ().SetFloat ("Speed", 0);
		player.GetComponent<BotControlScript> ().enabled = false;
		player.GetComponent<Animator> ().SetFloat ("Speed", 0);
		player.GetComponent<Animator> ().SetFloat ("Direction", 0);
	}


}
