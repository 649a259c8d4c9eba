/*
 * Shakes the ship after an outside call to Shake, then replaces it with an explosion. Shake
 * disables the collider, captures the pose and sets the intensity. Update jitters around that pose
 * until the intensity runs out, and the disabled collider then marks that the explosion is due.
 */
using System;
using UnityEngine;

[Serializable]
public class shakeShip : MonoBehaviour
{
    public Vector3 originPosition;
    public Quaternion originRotation;
    public float shake_decay;
    public float shake_intensity;
    public GameObject explosion;

    public void Update()
    {
        if (shake_intensity > 0f)
        {
            transform.position = originPosition + UnityEngine.Random.insideUnitSphere * shake_intensity;
            transform.rotation = new Quaternion(originRotation.x + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.y + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.z + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.w + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f);
            shake_intensity -= shake_decay;
        }
        else if (!collider.enabled)
        {
            // The captured pose is never restored, so the explosion appears at the last jittered
            // position.
            GameObject obj = UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation) as GameObject;
            obj.AddComponent("reLevel");
            UnityEngine.Object.Destroy(gameObject);
            collider.enabled = true;
        }
    }

    public void Shake()
    {
        collider.enabled = false;
        originPosition = transform.position;
        originRotation = transform.rotation;
        // 0.1 decaying by 0.002 per frame gives about fifty frames of shaking.
        shake_intensity = 0.1f;
        shake_decay = 0.002f;
    }
}
