/*
 * Runs a timed camera flyover around tlaloc, then eases this object toward the viewBackPos marker.
 * Start caches the main camera and the marker found by name, then starts make, which switches on
 * one rotN flag at a time. Update reads those flags every frame and orbits the main camera about
 * tlaloc at 30 degrees per second. Until make sets move, Update also turns this object to face
 * tlaloc.
 */
using System.Collections;
using UnityEngine;

public class cameraRot : MonoBehaviour
{
	private void Start()
	{
		this.cam = Camera.main.transform;
	    viewbackPos = GameObject.Find("viewBackPos").transform;
		base.StartCoroutine(this.make());
	}

	private void Update()
	{
		if (this.rot1)
		{
			this.cam.RotateAround(this.tlaloc.position, Vector3.left, 30f * Time.deltaTime);
			print("Left");
		}
		if (this.rot2)
		{
			this.cam.RotateAround(this.tlaloc.position, Vector3.up, 30f * Time.deltaTime);
			print("up");
		}
		if (this.rot3)
		{
			this.cam.RotateAround(this.tlaloc.position, Vector3.left, 30f * Time.deltaTime);
			print("left");
		}
		if (this.rot4)
		{
			this.cam.RotateAround(this.tlaloc.position, Vector3.right, 30f * Time.deltaTime);
			print("right");
		}
		if (this.rot5)
		{
			this.cam.RotateAround(this.tlaloc.position, Vector3.down, 30f * Time.deltaTime);
			print("down");
		}
	    if(move)
        {
		    // Lerping by deltaTime*smooth each frame closes a fixed share of the remaining gap, so
		    // the approach slows as it nears the marker and never snaps.
		    transform.position = Vector3.Lerp(transform.position,viewbackPos.position,Time.deltaTime*smooth);
		    transform.rotation = Quaternion.Lerp(transform.rotation,viewbackPos.rotation,Time.deltaTime*smooth); 
        }
        else
        {
            transform.LookAt(tlaloc);
        }
	}

	private IEnumerator make()
	{
		this.rot1 = true;
		yield return new WaitForSeconds(3f);
		this.rot1 = false;
		this.rot2 = true;
		yield return new WaitForSeconds(3f);
		this.rot2 = false;
		this.rot3 = true;
		yield return new WaitForSeconds(3f);
		this.rot3 = false;
		yield return new WaitForSeconds(0.5f);
		this.rot4 = true;
		yield return new WaitForSeconds(3f);
		this.rot4 = false;
		this.rot5 = true;
		yield return new WaitForSeconds(4f);
		this.rot5 = false;
		this.move = true;
		yield break;
	}

	private Transform cam;
	
	public Transform tlaloc;

	private bool rot1;

	private bool rot2;

	private bool rot3;

	private bool rot4;

	private bool rot5;
	
    private bool move;
    
	private Transform viewbackPos;
	
	private float smooth = 1f;
}
