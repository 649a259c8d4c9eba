/*
 * Shows a fading caption bar when the Player enters this trigger, and lets only one message
 * instance display at a time. OnTriggerEnter checks every message for isShow; if none is showing,
 * it starts the display and alpha fades in over 3 s. After 8 s, Wait switches to a 3 s fade-out,
 * after which OnGUI destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;

public class message : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			message[] messages = UnityEngine.Object.FindObjectsOfType(typeof(message)) as message[];
			for (int i = 0; i < messages.Length; i++)
			{
				if (messages[i].isShow)
				{
					this.doit = false;
				}
			}
			if (this.doit)
			{
				this.isShow = true;
				base.collider.enabled = false;
				this.show = true;
				this.appear = true;
				this.StartTime = Time.time;
				base.StartCoroutine(this.Wait());
			}
			else
			{
				// A blocked entry resets doit, so the next entry, after the other message has
				// gone, can succeed.
				this.doit = true;
			}
		}
	}

	private void OnGUI()
	{
		if (this.appear)
		{
			Color color = GUI.color;
			color.a = Mathf.Lerp(0f, 1f, (Time.time - this.StartTime) / 3f);
			GUI.color = color;
		}
		if (this.hide)
		{
			Color color2 = GUI.color;
			color2.a = Mathf.Lerp(1f, 0f, (Time.time - this.StartTime) / 3f);
			GUI.color = color2;
			// Lerp clamps its factor, so alpha reaches exactly 0 once 3 s of fading have passed.
			if (color2.a == 0f)
			{
				this.isShow = false;
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		if (this.show)
		{
			this.mess();
		}
	}

	private void mess()
	{
		GUI.Box(new Rect(0f, Screen.height - Screen.height / 6, Screen.width, Screen.height / 6f), string.Empty);
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(Screen.width / 2 - Screen.width / 2.06f, Screen.height - Screen.height / 6, Screen.width / 1.03f, Screen.height / 6), this.text);
	}

	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(8f);
		this.appear = false;
		this.hide = true;
		this.StartTime = Time.time;
	}

	public string text;

	private bool show;

	private bool appear;

	private bool hide;

	public bool isShow;

	private float StartTime;

	private bool doit = true;
}
