/*
 * Waits each frame until an object tagged Player exists, then enables sibu7 on this object so its
 * cutscene starts after the player spawns.
 */
using UnityEngine;
using System.Collections;

public class start7 : MonoBehaviour 
{
	// Use this for initialization
	IEnumerator Start () 
	{
		while(!GameObject.FindWithTag("Player"))
		{
			yield return 0;
		}
		GetComponent<sibu7>().enabled = true;
	}
}
