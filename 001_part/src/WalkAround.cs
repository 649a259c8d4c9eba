/*
 * Sends the object forward on a random heading each physics step and destroys it once it is more
 * than 20 units from the world origin.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class WalkAround : MonoBehaviour
{
    public virtual void Start()
    {
        transform.Rotate(0, Random.Range(0, 360), 0);
    }

    public virtual void FixedUpdate()
    {
        transform.position = transform.position + transform.forward * 0.02f;

        if (Vector3.Distance(Vector3.zero, transform.position) > 20)
        {
            Destroy(gameObject);
        }
    }
}
