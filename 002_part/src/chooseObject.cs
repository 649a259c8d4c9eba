/*
 * Holds the carried object. desbloquear re-enables colliders on the blocked objects and starts
 * easing each sphere back to its iniPos entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class chooseObject : MonoBehaviour {

	public GameObject taked;
	public List<GameObject> blocked;
	public List<Transform> spheres;
	public List<Vector3> iniPos;
	private bool doit;

	void FixedUpdate(){
		if (doit) {
			for(int a=0;a<spheres.Count;a++){
				spheres[a].position=Vector3.Lerp(spheres[a].position, iniPos[a], Time.deltaTime * 3.0f);
			}
			// Completion is judged only by the first sphere's height. iniPos must line up with
			// spheres by index.
			if(Mathf.Approximately(spheres[0].position.y,iniPos[0].y)){
				doit=false;
				spheres.Clear ();
				iniPos.Clear ();
			}
		}
	}
	public void desbloquear(){
		doit = spheres.Count > 0;
		for (int a=0;a<blocked.Count;a++){
			blocked[a].collider.enabled=true;
		}
		// The spheres are let go once FixedUpdate has brought them back.
		blocked.Clear ();
	}
}
