/*
 * Every second, a coroutine switches this object's material between colors[1] and colors[0],
 * starting with colors[1].
 */
using UnityEngine;
using System.Collections;

public class changeColor : MonoBehaviour {

	public Material[] colors; 
	
	int count ;
	
	// Use this for initialization
	IEnumerator Start () {
 
	
		bool ever = false;
	while(!ever){
		yield return new WaitForSeconds(1);
		
		if(count == 0)
		{
		 count = 1;	
		}
		else {
		
			count =0;
			
		}
		
		renderer.material  = colors[count];
		
		
	}
	
	}
	

}
