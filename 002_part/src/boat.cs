using UnityEngine;

public class boat : MonoBehaviour {
}
