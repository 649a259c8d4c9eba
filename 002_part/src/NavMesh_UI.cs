/*
 * Draws two fixed instruction labels, stacked by GUILayout, on every GUI pass.
 */
using UnityEngine;

public class NavMesh_UI : MonoBehaviour
{
	private void OnGUI()
	{
		GUILayout.Label("Basic Animator Controller, with NavMesh");
		GUILayout.Label("Press Left mouse button to select a destination");
	}
}
