/*
 * C3 points to the most recently awakened instance, which holds the countE counter.
 */
using UnityEngine;

public class control3 : MonoBehaviour {

	public static control3 C3;
	public int countE;

	void Awake(){
		C3 = this;
	}
}
