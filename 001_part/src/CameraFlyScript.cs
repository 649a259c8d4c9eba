/*
 * Moves the attached object forward along its local axis every frame, at Speed units per second.
 */
using System;
using UnityEngine;
using Time = UnityEngine.Time;

[Serializable]
public class CameraFlyScript : MonoBehaviour
{
    public int Speed;
    public CameraFlyScript()
    {
        Speed = 2;
    }

    public virtual void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * Speed);
    }
}
