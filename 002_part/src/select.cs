/*
 * Reacts to clicks on this object in two ways. Update raycasts from the main camera on every left
 * click, and OnMouseDown handles clicks on this object's collider. Either path loads level, or,
 * with mess set, stops the camera glide in SL and activates actMessSibu.
 */
using UnityEngine;

public class select : MonoBehaviour
{

    public string level;
    public bool civica;
    public bool mess;
    public GameObject actMessSibu;
    public selectLevel SL;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // The hit is matched by name, so clicking any collider with the same name as this
                // object also counts.
                if (this.name == hit.collider.name)
                {
                    if (mess)
                    {
                        SL.move = false;
                        Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
                        actMessSibu.SetActive(true);
                    }
                    else
                        Application.LoadLevel(level);
                }
            }
        }

    }


    void OnMouseDown()
    {
        // civica only affects OnMouseDown, where it suppresses all action; the raycast in Update
        // ignores it.
        if (civica)
        {
        }
        else
        {
            if (mess)
            {
                SL.move = false;
                Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
                actMessSibu.SetActive(true);
            }
            else
                Application.LoadLevel(level);
        }
    }

}
