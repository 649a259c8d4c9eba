/*
 * Keeps the object shaking in endless short bursts around a pose captured at the start of each
 * burst. Update jitters the pose and decays the intensity, restores the captured pose when the
 * intensity runs out, and on the next frame calls Shake to capture the current pose and start
 * again.
 */
using System;
using UnityEngine;

[Serializable]
public class shakeCam : MonoBehaviour
{
    public Vector3 originPosition;
    public Quaternion originRotation;
    public float shake_decay;
    public float shake_intensity;

    public void Update()
    {
        if (shake_intensity > 0f)
        {
            transform.position = originPosition + UnityEngine.Random.insideUnitSphere * shake_intensity;
            transform.rotation = new Quaternion(originRotation.x + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.y + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.z + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.w + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f);
            shake_intensity -= shake_decay;
            if (shake_intensity <= 0f)
            {
                transform.position = originPosition;
                transform.rotation = originRotation;
            }
        }
        else
        {
            Shake();
        }
    }

    public void Shake()
    {
        originPosition = transform.position;
        originRotation = transform.rotation;
        // At 0.006 with a decay of 0.002 per frame, each burst lasts about three frames.
        shake_intensity = 0.006f;
        shake_decay = 0.002f;
    }
}
