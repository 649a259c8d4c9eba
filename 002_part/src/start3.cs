/*
 * Polls every frame until a Player-tagged object exists, then enables Sula.
 */
using UnityEngine;
using System.Collections;

public class start3 : MonoBehaviour {

	IEnumerator Start () {
		while(!GameObject.FindWithTag("Player")){
			yield return 0;
		}
		GetComponent <Sula>().enabled=true;
	}
}
