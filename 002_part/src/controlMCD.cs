/*
 * Only holds an inspector-assigned array of option objects.
 */
using UnityEngine;

public class controlMCD : MonoBehaviour {
    public GameObject[] options;
}
