/*
 * When a Ship-tagged collider enters, the screen fades to black over three seconds and the scene
 * is rebuilt for the player. The Radar is hidden, ship control is disabled, and the player is
 * placed at playerPos with movement off. The ship is parked at shipPos, water and congelador are
 * enabled, parts are hidden and the sky blend is reset. A three-second fade back then shows
 * inshielo and mapa, and Tierra, Luna and this object are destroyed.
 */
using UnityEngine;
using System.Collections;

public class retorno : MonoBehaviour {

	public Texture back;
	private bool a;
	private bool b;
	private float StartTime;

	public Transform ship;
	public Transform player;
	public Transform shipPos;
	public Transform playerPos;
    public GameObject shipCon;
	public GameObject water, congelador;
	public GameObject [] parts;
	public Material sky;
	public GameObject inshielo, mapa;
	
	private void OnTriggerEnter (Collider other) {
		if(other.tag == "Ship"){
			StartCoroutine(doit());
		}
	}

	private IEnumerator doit(){
		a = true;
		StartTime = Time.time;
		GameObject.Find("Radar").SetActive(false);
		// The swap happens at 2.5 s, when the fade alpha is 2.5/3 ≈ 0.83, so the change is mostly
		// hidden.
		yield return new WaitForSeconds(2.5f);
		shipCon.GetComponent<spaceShip>().showObjects();
		ship.GetComponent<shipControl>().enabled = false;
        player = shipCon.GetComponent<spaceShip>().player.transform;
		player.gameObject.SetActive(true);
		player.position = playerPos.position;
		player.GetComponent<BotControlScript>().enabled = false;
		shipCon.GetComponent<spaceShip>().change3 = false;
		Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
		ship.position = shipPos.position;
		ship.rotation = shipPos.rotation;
		water.SetActive(true);
		congelador.SetActive(true);
		for(int i=0; i<parts.Length; i++){
			parts[i].SetActive(false);
		}
		sky.SetFloat("_Blend", 0);
		// By 4 s the fade-in alpha is clamped at 1, so switching to b starts the fade-out from
		// full black.
		yield return new WaitForSeconds(1.5f);
		a = false;
		b = true;
		StartTime = Time.time;
	}

	private void OnGUI(){
		if(a){
			GUI.color = Color.black;
			Color newC = GUI.color;
			newC.a = Mathf.Lerp(0,1,(Time.time - StartTime)/3);
			GUI.color = newC;
			GUI.DrawTexture( new Rect(0, 0, Screen.width, Screen.height), back );
		}

		if(b){
			GUI.color = Color.black;
			Color newC = GUI.color;
			newC.a = Mathf.Lerp(1,0,(Time.time - StartTime)/3);
			GUI.color = newC;
			GUI.DrawTexture( new Rect(0, 0, Screen.width, Screen.height), back );
			// Exact zero is reached because the clamped Lerp returns its end value three seconds
			// after StartTime.
			if(newC.a == 0){
				inshielo.SetActive(true);
				mapa.SetActive(true);
				Destroy(GameObject.Find("Tierra"));
				Destroy(GameObject.Find("Luna"));
				Destroy(this.gameObject);
			}
		}
	}

}
