using UnityEngine;
using System.Collections;

public class actMessage : MonoBehaviour {

    IEnumerator Start() {
        
        // Waits one frame at a time until the player exists before showing the tutorial caption.
        while(GameObject.FindGameObjectWithTag("Player") == null) {
            yield return 0;
        }

        GameObject tuto1 = GameObject.Find("ins1");
        messageS mess = tuto1.GetComponent<messageS>();
        mess.enabled = true;
    }
}
