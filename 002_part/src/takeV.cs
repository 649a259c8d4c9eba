/*
 * A collectible. When the player touches it, it raises the shared count on vasijas1.V, awards 10
 * points, plays effects and deactivates itself; the seventh one also enables the MenVasija
 * message.
 */
using UnityEngine;
using System.Collections;

public class takeV : MonoBehaviour {
	
	public Transform newPos;
	public GameObject particle1;
	public GameObject particle2;
	public string GtoF;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			StartCoroutine(wait());
			StartCoroutine(take(other.gameObject) );
		}
	}
	
	IEnumerator wait()
	{
		vasijas1.V.count++;
		
		GameObject.Find(GtoF).GetComponent<messageS>().enabled = true;
		GameManager.GM.morePoints(10);
		
		// Unparented so the particles are not switched off with this object below.
		particle1.transform.parent = null;
		particle2.transform.parent = null;
		this.transform.position = newPos.position;
		
		GameObject.Find("Take").audio.Play();
		
		particle1.particleEmitter.emit = true;
		particle2.particleEmitter.emit = true;
		
		yield return new WaitForSeconds(0.5f);
		particle1.particleEmitter.emit = false;
		particle2.particleEmitter.emit = false;
		
		this.gameObject.SetActive( false );
		
		// Code after SetActive(false) still runs in this frame until the coroutine ends, so the
		// check happens. 7 is the count vasijas1 requires.
		if(vasijas1.V.count == 7)
		{
			GameObject.Find("MenVasija").GetComponent<messageS>().enabled = true;
		}
	}
	
	IEnumerator take(GameObject p)
	{
		p.GetComponent<Animator>().SetBool("Take", true);
		yield return new WaitForSeconds(0.1f);
		p.GetComponent<Animator>().SetBool("Take", false);
	}
}
