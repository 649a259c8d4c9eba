/*
 * When the Player touches it, activates insShot if assigned, then destroys its own game object.
 */
using System;
using UnityEngine;

public class takeJaveline : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			if(insShot)
	        {
	            insShot.SetActive(true);
	        }
	        UnityEngine.Object.Destroy(base.gameObject);
	    }
	}

	private int val;

	public GameObject insShot;
}
