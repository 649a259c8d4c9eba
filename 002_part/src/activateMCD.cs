/*
 * On the player's first entry into this trigger, it freezes the player, stops the walk sound,
 * turns off cam1, the map and this object's NJGMapItem, and activates MCD. The collider is
 * disabled so this happens once.
 */
using UnityEngine;

public class activateMCD : MonoBehaviour {

    public GameObject MCD;
    public GameObject cam1;

    GameObject player;

    public GameObject mapa;

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") {
            collider.enabled = false;

            player = other.gameObject;
            player.GetComponent<BotControlScript>().enabled = false;

            player.GetComponent<Animator>().SetFloat("Speed", 0);
            player.GetComponent<Animator>().SetFloat("Direction", 0);
            GameObject.Find("Walk").audio.Stop();
            cam1.SetActive(false);
            mapa.SetActive(false);
            GetComponent<NJGMapItem>().enabled = false;
            MCD.SetActive(true);
        }
    }
}
