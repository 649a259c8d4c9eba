/*
 * Drives an eagle's Flap and Glide animations. Pressing Space cross-fades to Flap, and onlyFlap
 * stays set while Space is held. A self-restarting coroutine alternates between Flap and Glide.
 */
using UnityEngine;
using System.Collections;

public class eagleControl : MonoBehaviour {
	private bool onlyFlap ;

	// Use this for initialization
	void Start () {
		StartCoroutine(fly());
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){
			animation.CrossFade("Flap");
		}
		if(Input.GetKey(KeyCode.Space)){
			onlyFlap = true ;
		}else{
			onlyFlap = false ;
		}
	}

	/// <summary>
	/// Each pass ends by starting a fresh copy of itself. While Space is held, it waits frame by
	/// frame until Space is released.
	/// </summary>
	IEnumerator fly () {
		if(onlyFlap){
			animation.CrossFade("Flap");
			while(onlyFlap){
				yield return null ;
			}
		}else{
			animation.CrossFade("Flap");
			yield return new WaitForSeconds(3) ;
			if(onlyFlap){
				animation.CrossFade("Flap");
			}else{
				animation.CrossFade("Glide");
			}
			yield return new WaitForSeconds(5) ;
		}
		StartCoroutine(fly());
	}
}
