/*
 * Publishes the last awakened instance as C4, holding a shared count.
 */
using UnityEngine;

public class control4 : MonoBehaviour {
	public static control4 C4 ;
	public int count ;

	void Awake()
	{
		C4 = this;
	}
}
