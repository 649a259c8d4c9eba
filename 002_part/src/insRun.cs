/*
 * Shows a bottom-of-screen box holding the public text every five minutes, fading it in over three
 * seconds and out again. The Wait coroutine sets the flags and StartTime that OnGUI reads each GUI
 * pass, and the fade-out restarts Wait, so the cycle repeats.
 */
using UnityEngine;
using System.Collections;

public class insRun : MonoBehaviour
{
    bool show;
    bool appear;
    bool hide;
    float StartTime;

    public string text;

    void Start()
    {
        StartCoroutine(Wait());
    }

    void OnGUI()
    {
        if (appear == true)
        {
            var color = GUI.color;
            // Mathf.Lerp clamps its fraction, so alpha climbs from 0 to 1 over three seconds and
            // then holds; 1.5 seconds in, it is 0.5.
            color.a = Mathf.Lerp(0, 1, (Time.time - StartTime) / 3);
            GUI.color = color;
        }

        if (hide == true)
        {
            var color = GUI.color;
            color.a = Mathf.Lerp(1, 0, (Time.time - StartTime) / 3);
            GUI.color = color;

            // The clamped fraction makes alpha exactly 0 three seconds after the fade-out starts,
            // which is what lets this test pass.
            if (color.a == 0)
            {
                StartCoroutine(Wait());
            }
        }

        if (show == true)
        {
            mess();
        }
    }

    void mess()
    {
        GUI.Box(new Rect(0, Screen.height - Screen.height / 6, Screen.width, Screen.height / 6f), string.Empty);
        // Font size scales with screen size; on a 1920×1080 screen it is 3000/90, which is 33.
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 2.06f, Screen.height - Screen.height / 6, Screen.width / 1.03f, Screen.height / 6), text);
    }

    IEnumerator Wait()
    {
        show = false;
        hide = false;

        // Nothing is drawn while show is false; 300 seconds is the gap before each appearance.
        yield return new WaitForSeconds(300);

        show = true;
        appear = true;
        StartTime = Time.time;

        yield return new WaitForSeconds(5);

        appear = false;
        hide = true;
        StartTime = Time.time;
    }
}
