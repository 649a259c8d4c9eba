/*
 * Gathers every object tagged posK and spawns five key copies at randomly picked positions.
 */
using UnityEngine;

public class spawnKeys : MonoBehaviour {
	public GameObject key;
	public Transform[] spawnPos;
	// Use this for initialization
	void Start () {
		GameObject[] pok = GameObject.FindGameObjectsWithTag("posK");
		spawnPos = new Transform[pok.Length];
		for (int i = 0; i < pok.Length; i++) {
			spawnPos[i] = pok[i].transform;		
		}

		// Picks are independent, so several keys can share a position; at least one posK object is
		// needed.
		for (int i = 0; i < 5; i++) {
			int n = Random.Range(0, spawnPos.Length);
			Instantiate (key, spawnPos[n].position, spawnPos[n].rotation);
		}
	}

}
