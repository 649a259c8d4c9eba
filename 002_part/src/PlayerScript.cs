/*
 * Handles the player's reactions to input, hits and pickups. Left Control plays a short shot
 * animation. Colliding with an object tagged "javeline" or "Chilillo" costs one energy through
 * GameManager and starts a hit coroutine. Entering a "Points" trigger adds ten points. While imn
 * is true, further hits are ignored.
 */
using UnityEngine;
using System.Collections;

public class PlayerScript : MonoBehaviour 
{
	public static PlayerScript PS;
	Animator anim;
	/// <summary>
	/// While true, javeline and Chilillo collisions are ignored; hit and hitC set and clear it.
	/// </summary>
	bool imn;
	// Use this for initialization
	void Start () 
	{
		anim = GetComponent<Animator>();
	}
	
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.LeftControl))
		{
			StartCoroutine(shot());
		}
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "javeline" && imn == false)
		{
			StartCoroutine(hit());
			GameManager.GM.lessEnergy(1);
		}

		if(other.gameObject.tag == "Chilillo" && imn == false)
		{
			StartCoroutine(hitC());
			GameManager.GM.lessEnergy(1);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Points")
		{
			GameManager.GM.morePoints(10);
		}
	}
	
	IEnumerator hit()
	{
		imn = true;
		// The Dying bool is pulsed for 0.1 s so the animator takes the transition once and then
		// resets.
		anim.SetBool("Dying", true);
		yield return new WaitForSeconds(0.1f);
		anim.SetBool("Dying", false);
		// Counting the 0.1 s pulse, hit keeps imn set for about 3.1 s, and hitC for about 1.25 s.
		yield return new WaitForSeconds(3f);
		imn = false;
	}

	IEnumerator hitC()
	{
		imn = true;
		anim.SetBool("Hit", true);
        GameObject.Find("ChilillasoS").audio.Play();
		yield return new WaitForSeconds(0.1f);
		anim.SetBool("Hit", false);
        yield return new WaitForSeconds(1.15f);
        imn = false;
	}

	IEnumerator shot()
	{
		anim.SetBool("Shot", true);
		yield return new WaitForSeconds(0.1f);
		anim.SetBool("Shot", false);
	}
}
