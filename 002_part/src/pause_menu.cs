/*
 * Toggles a pause state with the Escape key and draws a pause panel while paused. Pausing sets
 * Time.timeScale to 0 and pauses AudioListener, but Update still runs, so Escape can resume.
 * OnGUI's first button resumes play. The second restores time and audio before loading the
 * main_menu scene, since both are global settings that a scene load leaves as they are.
 */
using UnityEngine;

public class pause_menu : MonoBehaviour
{
	private void Update()
	{
	    if(Input.GetKeyDown("escape") && !this.isPaused)
        {
            print("Paused");
            Time.timeScale = 0f;
            this.isPaused = true;
            AudioListener.pause = true;
        }
        else if (Input.GetKeyDown("escape") && this.isPaused)
        {
            print("Unpaused");
            Time.timeScale = 1f;
            this.isPaused = false;
            AudioListener.pause = false;
        }
	}

	private void OnGUI()
	{
		if(this.isPaused)
        {
			// The panel is a third of the screen and centred: on 1920 by 1080 it sits at 640, 360
			// with a size of 640 by 360.
			GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6f, Screen.height / 2 - Screen.height / 6f, Screen.width / 3f, Screen.height / 3f), this.fondo);
			GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 11.67f, Screen.height / 2.8f, Screen.width / 5.835f, Screen.height / 14.205f), this.pausa);
			if(GUI.Button(new Rect(Screen.width / 2 - Screen.width / 11.67f, Screen.height / 2.2f, Screen.width / 5.835f, Screen.height / 14.205f), string.Empty, this.button1))
			{
            	Time.timeScale = 1f;
            	this.isPaused = false;
            	AudioListener.pause = false;
        	}
			if(GUI.Button(new Rect(Screen.width / 2 - Screen.width / 11.67f, Screen.height / 1.9f, Screen.width / 5.835f, Screen.height / 14.205f), string.Empty, this.button2))
			{
                Time.timeScale = 1f;
                AudioListener.pause = false;
                Application.LoadLevel("main_menu");
			}
		}
	}

	private bool isPaused;
	public GUIStyle button1;
	public GUIStyle button2;
    public Texture2D fondo;
	public Texture2D pausa;
}
