/*
 * Serializable pair of a name and an array of accepted answer strings.
 */
using UnityEngine;

[System.Serializable]
public class S5 {
	public string name;
	public string[] Solucion;
}
