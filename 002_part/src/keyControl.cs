/*
 * When a boat-tagged collider enters, calls waterControl.WC.setShow(true) and startBoat.SB.plus(),
 * then destroys itself.
 */
using UnityEngine;

public class keyControl : MonoBehaviour {

    void OnTriggerEnter(Collider other) {
        if (other.tag == "boat") {

            waterControl.WC.setShow(true);

            startBoat.SB.plus();

            Destroy(gameObject);
        }
    }
}
