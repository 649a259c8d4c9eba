/*
 * When the Player enters, enables rio's collider and deactivates itself so it fires once.
 */
using UnityEngine;

public class meda : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
        if(other.tag == "Player")
        {
		    rio.collider.enabled = true;
            gameObject.SetActive(false);
        }
	}

	public GameObject rio;
}
