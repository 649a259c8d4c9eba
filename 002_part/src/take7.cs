/*
 * When the player enters the trigger, plays the Take sound and emits both particle effects for 0.5
 * s.
 */
using UnityEngine;
using System.Collections;

public class take7 : MonoBehaviour 
{
	public GameObject particle1;
	public GameObject particle2;
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			StartCoroutine( wait() );
		}
	}
	
	IEnumerator wait()
	{
		// Detached particles are no longer moved or destroyed with this object, so they can finish
		// emitting after it is gone.
		particle1.transform.parent = null;
        particle2.transform.parent = null;
        GameObject.Find("Take").audio.Play();
		particle1.GetComponent<ParticleEmitter>().emit = true;
        particle2.GetComponent<ParticleEmitter>().emit = true;
		yield return new WaitForSeconds (0.5f);
		particle1.GetComponent<ParticleEmitter>().emit = false;
        particle2.GetComponent<ParticleEmitter>().emit = false;
	}
}
