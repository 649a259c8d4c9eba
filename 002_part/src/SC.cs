/*
 * Serializable holder for one GameObject array, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class SC {

	public GameObject[] solusion;
}
