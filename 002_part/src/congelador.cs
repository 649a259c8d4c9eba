using UnityEngine;
using System.Collections;

/// <summary>
/// Ice cube: touching the player attaches it to them, and X then releases it ahead as a physics
/// body.
/// </summary>
public class congelador : MonoBehaviour {
	public GameObject cuboHielo ;
	public GameObject compr ;
	private bool lanzar = false;
	

	void Update () {
		// lanzar is set only while the cube is held, so X does nothing before a pickup or after
		// the throw.
		if(Input.GetKeyDown(KeyCode.X) && lanzar)
		{
			// Position is set while still parented, so it is 1.5 up and 5 ahead relative to the
			// player before unparenting keeps that world spot.
			transform.localPosition =  new Vector3(0,1.5f,5);
			transform.parent = null;
			collider.enabled = true;
			collider.isTrigger = true;
			compr.SetActive(true);
			gameObject.AddComponent<Rigidbody>();
			lanzar = false;
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player")
		{	
			// The collider is turned off while held so it does not retrigger on the carrying
			// player.
			collider.enabled = false;
			compr.SetActive(false);
			transform.parent = other.transform;
			transform.localPosition = new Vector3(0,0,0);
			lanzar = true;
			StartCoroutine(take(other.gameObject));
		}
	}
	IEnumerator take(GameObject p){
		p.GetComponent<Animator>().SetBool("Take",true);
		yield return new WaitForSeconds (.1f);
		p.GetComponent<Animator>().SetBool("Take",false);
	}
}
