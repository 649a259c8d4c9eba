/*
 * Shows a caption bar waitS seconds after start, fades it in over 3 s, holds it for t seconds,
 * then fades it out over 3 s. Unlike the self-destroying variants, the fade-out only clears show
 * and hide, so act can replay the same message later from outside.
 */
using System.Collections;
using UnityEngine;

public class messageS : MonoBehaviour
{
	private IEnumerator Start()
	{
        yield return new WaitForSeconds(this.waitS);
		this.show = true;
		this.appear = true;
		this.StartTime = Time.time;
		base.StartCoroutine(this.Wait());
		yield break;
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
			if (color2.a == 0f)
			{
				this.show = false;
				this.hide = false;
			}
		}
		if (this.show)
		{
			this.mess();
		}
	}

	public void act()
	{
		// Stopping coroutines first cancels a pending Wait, or the delayed Start, so an older
		// timer cannot begin the fade-out early.
		base.StopAllCoroutines();
		this.show = true;
		this.hide = false;
		this.appear = true;
		this.StartTime = Time.time;
		base.StartCoroutine(this.Wait());
	}

	private void mess()
	{
		GUI.Box(new Rect(0f, Screen.height - Screen.height / 6, Screen.width, Screen.height / 6f), string.Empty);
		GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		// Sets the shared skin's label colour to white before drawing the text.
		GUI.skin.label.normal.textColor = Color.white;
		GUI.Label(new Rect(Screen.width / 2 - Screen.width / 2.06f, Screen.height - Screen.height / 6, Screen.width / 1.03f, Screen.height / 6), this.text);
	}

	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(this.t);
		this.appear = false;
		this.hide = true;
		this.StartTime = Time.time;
	}

	public string text;

	private bool show;

	private bool appear;

	private bool hide;

	private float StartTime;
	
	public float t = 5f;
	
	public float waitS;
}
