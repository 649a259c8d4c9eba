/*
 * One-shot trigger: when the player enters, it freezes movement, stops the Walk audio, activates
 * transToEagle and destroys Limit and itself.
 */
using UnityEngine;

public class actTrans : MonoBehaviour {

	public GameObject transToEagle,Limit;

	void OnTriggerEnter (Collider other) {
		if(other.tag=="Player"){
			other.GetComponent<BotControlScript>().enabled=false;
			other.GetComponent<Animator>().SetFloat ("Speed",0.0f);
			other.GetComponent<Animator>().SetFloat ("Direction",0.0f);
			GameObject.Find("Walk").audio.Stop();
			transToEagle.SetActive(true);
			Destroy(Limit);
			Destroy(gameObject);
		}
	}
}
