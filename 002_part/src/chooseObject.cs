using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tracks the carried object and restores the spheres to their starting positions when things are
/// unlocked.
/// </summary>
public class chooseObject : MonoBehaviour {

	public GameObject taked;
	public List<GameObject> blocked;
	public List<Transform> spheres;
	public List<Vector3> iniPos;
	private bool doit;

	void FixedUpdate(){
		if (doit) {
			for(int a=0;a<spheres.Count;a++){
				// spheres and iniPos are paired by index; their counts must match.
				spheres[a].position=Vector3.Lerp(spheres[a].position, iniPos[a], Time.deltaTime * 3.0f);
			}
			// Approximately on a value that is only approached by Lerp may never become true, so
			// doit can stay set.
			if(Mathf.Approximately(spheres[0].position.y,iniPos[0].y))doit=false;
		}
	}
	public void desbloquear(){
		doit = true;
		for (int a=0;a<blocked.Count;a++){
			blocked[a].collider.enabled=true;
		}
		// After clearing, a second call leaves the lists empty, and spheres[0] in FixedUpdate
		// would then throw.
		blocked.Clear ();
		spheres.Clear ();
		iniPos.Clear ();
	}
}
