/*
 * Makes a pickup that the player can collect only when CO.taked is empty. On pickup the object
 * hides itself and records itself in CO.taked, and OnGUI then shrinks a "maiz" texture toward the
 * screen's top-left corner while it fades out over two seconds.
 */
using UnityEngine;

public class Objecto : MonoBehaviour
{
    public chooseObject CO;
    Texture2D img;
    private bool show;
    float StartTime;
    float x, y;

	void Start ()
	{
        CO = GameObject.Find("Taked").GetComponent<chooseObject>();
        x = Screen.width / 2 - Screen.width / 15;
        y = Screen.height / 2 - Screen.height / 8.42f;
        img = Resources.Load("maiz") as Texture2D;
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !CO.taked)
        {
            renderer.enabled = false;
            collider.enabled = false;
            CO.taked = this.gameObject;
            show = true;
            StartTime = Time.time;
        }
    }

    void OnGUI()
    {
        if (show)
        {
            Color temp = GUI.color;
            temp.a = Mathf.Lerp(1, 0, (Time.time - StartTime)/2f);
            GUI.color = temp;
            // At t seconds after pickup, x, y and alpha are each t/2 of the way to their end
            // values: at 1 s the icon is halfway to the corner at half opacity, and at 2 s alpha
            // is exactly 0, which stops the drawing.
            x = Mathf.Lerp(Screen.width / 2 - Screen.width / 15, 0, (Time.time - StartTime)/2f);
            y = Mathf.Lerp(Screen.height / 2 - Screen.height / 8.42f, 0, (Time.time - StartTime)/2f);
            GUI.DrawTexture(new Rect(x, y, Screen.width / 7.5f, Screen.height / 4.21f), img);

            if (temp.a == 0)
            {
                show = false;
            }
        }
    }
}
