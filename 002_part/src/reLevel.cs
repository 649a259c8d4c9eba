/*
 * Reloads the currently loaded scene three seconds after this object starts.
 */
using UnityEngine;
using System.Collections;

public class reLevel : MonoBehaviour {

	private IEnumerator Start () {
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel(Application.loadedLevel);
	}
}
