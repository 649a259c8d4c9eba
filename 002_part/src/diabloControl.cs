/*
 * Enemy controller. It waits for the spawned player, then starts moving 1 s later. Each physics
 * step it faces the player. Within distance it stops and sets Hit; otherwise it clears Hit and
 * sets Speed 1, so the animator drives it forward.
 */
using UnityEngine;
using System.Collections;

public class diabloControl : MonoBehaviour {

	public Transform player;
	public float smooth = 3f;
	public float distance = 15f;

	private Vector3 offset;
	private Animator anim;
	private bool attacking;
	private bool motion;
	private bool dont = true;
	
	// Use this for initialization
	IEnumerator Start () 
	{
		anim = GetComponent <Animator>();
		while(!GameObject.FindWithTag("Player"))
		{
			// Waits one frame between checks until an object tagged Player exists.
			yield return 0;
		}
		
		player = GameObject.FindWithTag("Player").transform;
		yield return new WaitForSeconds(1f);
		motion = true;
	}
	
	void FixedUpdate () 
	{
		if(player && motion)
		{
			offset = transform.position - player.position;
			if(offset.magnitude < distance)
			{
				anim.SetFloat("Speed", 0f);
				anim.SetBool("Hit", true);
				transform.LookAt(player);
			}
			else
			{
				anim.SetBool("Hit", false);
				anim.SetFloat("Speed", 1f);
				transform.LookAt(player);
			}
		}
	}
	
	void OnDrawGizmosSelected()
    {
      Gizmos.color = Color.red;
      // Draws the attack radius in red when the object is selected in the editor.
      Gizmos.DrawWireSphere (transform.position, distance);
    }
}
