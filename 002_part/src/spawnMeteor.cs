/*
 * Spawners pass a chain between them. Each shoot call launches a random meteor toward target,
 * waits 2–3 seconds, then calls shoot on a random spawner from Shoters.
 */
using UnityEngine;
using System.Collections;

public class spawnMeteor : MonoBehaviour {


	public GameObject[] meteors;
	public GameObject[] Shoters;
	public bool first;
	public Transform target;
	float tmin = 2f;
	float tmax = 3f;

	// Use this for initialization
	void Start () {
		
		if(first)
			StartCoroutine(shoot());
	}
	
	public IEnumerator shoot()
	{
		int r = Random.Range(0,meteors.Length);
		int r2 = Random.Range(0,Shoters.Length);
		GameObject go = (GameObject)Instantiate(meteors[r],transform.position,transform.rotation);
		go.GetComponent<moveClouds>().moveTo = target;
		float ra = Random.Range(tmin,tmax);
		yield return new WaitForSeconds(ra);
		StartCoroutine(Shoters[r2].GetComponent<spawnMeteor>().shoot());
		// Shortens this spawner's next delay range by 1%, e.g. 2–3 s becomes 1.98–2.97 s.
		tmin = tmin * 0.99f;
		tmax = tmax * 0.99f;
	}
}
