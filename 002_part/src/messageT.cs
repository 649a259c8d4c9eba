/*
 * Shows a caption bar t seconds after the object starts (default 3) and fades it in over 3 s. Wait
 * holds it for 6 s from that moment, then restarts StartTime so OnGUI fades alpha from 1 to 0 over
 * 3 s and destroys the object when alpha hits 0.
 */
using System;
using System.Collections;
using UnityEngine;

public class messageT : MonoBehaviour
{
	private IEnumerator Start()
	{
		yield return new WaitForSeconds(t);
		this.show = true;
		this.appear = true;
		this.StartTime = Time.time;
		base.StartCoroutine(this.Wait());
	}

	private void OnGUI()
	{
		if (this.appear)
		{
			Color color = GUI.color;
			// For example, 1.5 s after appearing the factor is 0.5, so alpha is 0.5; beyond 3 s it
			// stays 1.
			color.a = Mathf.Lerp(0f, 1f, (Time.time - this.StartTime) / 3f);
			GUI.color = color;
		}
		if (this.hide)
		{
			Color color2 = GUI.color;
			color2.a = Mathf.Lerp(1f, 0f, (Time.time - this.StartTime) / 3f);
			GUI.color = color2;
			if (color2.a == 0f)
			{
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
		yield return new WaitForSeconds(6f);
		this.appear = false;
		this.hide = true;
		this.StartTime = Time.time;
	}

	public string text;

	private bool show;

	private bool appear;

	private bool hide;

	private float StartTime;
	
	public float t = 3f;
}
