using UnityEngine;

/// <summary>
/// Has no members, so it adds no behaviour to its object.
/// </summary>
public class rigPush : MonoBehaviour {
}
