/*
 * Glides the camera to a fixed viewpoint for choosing a level. Player input and ThirdPersonCameraP
 * are turned off, and FixedUpdate eases cam toward newPos while move is set. The glide starts from
 * the trigger or from init, and normalCamera reverses it.
 */
using UnityEngine;

public class selectLevel : MonoBehaviour {

    public Transform cam;
    public Transform newPos;
    public bool move;
    GameObject player;
    public float smooth = 3f;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            player = other.gameObject;
            moveCamera();
        }
    }

	void FixedUpdate () {

        // Picks up the player when the trigger never fired.
        if (GameObject.FindWithTag("Player") && !player)
        {
            player = GameObject.FindWithTag("Player");
        }
        if (move)
        {
            // Both the position and the forward direction close the fraction Time.deltaTime *
            // smooth of the remaining gap per step, easing in without ever landing exactly.
            cam.position = Vector3.Lerp(cam.position, newPos.position, Time.deltaTime * smooth);
            cam.forward = Vector3.Lerp(cam.forward, newPos.forward, Time.deltaTime * smooth);
        }

    }
    
    void moveCamera()
    {
        cam.GetComponent<ThirdPersonCameraP>().enabled = false;
        player.GetComponent<BotControlScript>().enabled = false;
        player.GetComponent<Animator>().SetFloat("Speed", 0);
        player.GetComponent<Animator>().SetFloat("Direction", 0);
        move = true;
    }

    /// <summary>
    /// Restores control in the reverse order of moveCamera; select also clears move directly.
    /// </summary>
    void normalCamera()
    {
        move = false;
        player.GetComponent<BotControlScript>().enabled = true;
        cam.GetComponent<ThirdPersonCameraP>().enabled = true;
    }

    /// <summary>
    /// init lets another script start the glide without a trigger, since sibuLevel disables this
    /// collider before activating it.
    /// </summary>
    public void init()
    {
        player = GameObject.FindWithTag("Player");
        moveCamera();
    }
}
