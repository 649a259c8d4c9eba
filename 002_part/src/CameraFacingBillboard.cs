using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
  // Rotation axis
  public Vector3 Axis = Vector3.back;
  // Reference to our transform
  private Transform myTransform;

  void Start() {
    // Cache transform for maximum performance
    myTransform = this.transform;
  }

  void Update()
  {
    // Get the camera transform (you should cache this in your startup code)
    Transform cameraTransform = Camera.main.transform;

    // Look at camera and use up vector
    myTransform.LookAt(myTransform.position + cameraTransform.rotation * Axis, cameraTransform.rotation * Vector3.up);

  }
}
