/*
 * Runs a one-time scripted scene. The trigger freezes the player and disables itself, and action
 * moves the player to newPos, pushes the camera spot out, plays the priestess's gesture and the
 * audio, and steps through the subtitle lines. When the timed speech ends, everything is reverted
 * and a panel is shown whose button loads "cargandoD".
 */
using UnityEngine;
using System.Collections;

public class room2 : MonoBehaviour
{
    public GUISkin skin;
    private string chat;
    public string[] text;
    public Transform cam;
    GameObject player;
    private bool show;
    private bool show2;
    public Transform sacerdotiza;
    public Transform newPos;
    public GUIStyle aceptar;

    void OnGUI()
    {
        GUI.skin = skin;
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 110;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 110;

        if (show)
            speak();

        if (show2)
            dialogGo();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            player = other.gameObject;
            this.collider.enabled = false;
            other.GetComponent<BotControlScript>().enabled = false;
            other.GetComponent<Animator>().SetFloat("Speed", 0);
            other.GetComponent<Animator>().SetFloat("Direction", 0);
            StartCoroutine(action());
        }      
    }

    IEnumerator action()
    {
        sacerdotiza.GetComponent<Animator>().SetBool("ademan",true);

        Transform cpos = GameObject.Find("CamPos").transform;

        // CamPos moves 5 units along local z for the speech, and the same amount is subtracted
        // afterward so it ends where it started.
        cpos.transform.localPosition = new Vector3(cpos.localPosition.x, cpos.localPosition.y, cpos.localPosition.z + 5);

        player.transform.position = newPos.transform.position;
        player.transform.rotation = newPos.transform.rotation;

        yield return new WaitForSeconds(1);
        show = true;
        audio.Play();
        StartCoroutine(sub());
        // The speech length is fixed: three subtitle entries at 5.929 s each would span 17.787 s,
        // just under this wait.
        yield return new WaitForSeconds(17.789f);
        show = false;
        sacerdotiza.GetComponent<Animator>().SetBool("ademan", false);

        cpos.transform.localPosition = new Vector3(cpos.localPosition.x, cpos.localPosition.y, cpos.localPosition.z - 5);
        show2 = true;
    }

    void dialogGo()
    {
        GUI.Box(new Rect(((Screen.width/2.0f)-(Screen.width/4.26f)), (Screen.height / 1.225f), Screen.width/2.13f, Screen.height / 5.4f), string.Empty);
        GUI.Label(new Rect(Screen.width/2 - Screen.width/5, Screen.height/1.3f, Screen.width/2.5f, Screen.height/5), "Debes vestir y modernizar a nuestro personaje");

        if (GUI.Button(new Rect(Screen.width/2-Screen.width/15.56f, Screen.height/1.08f, Screen.width/7.78f, Screen.height/18.94f), string.Empty, aceptar))
        {
            player.GetComponent<BotControlScript>().enabled = true;
            show2 = false;
            // The button re-enables player control just before the scene change.
            Application.LoadLevel("cargandoD");
        }
    }

    void speak()
    {
        // The background box is drawn with the default skin, and the custom skin is put back
        // before the label. The label's font is raised to /90 here, and OnGUI resets it to /110 on
        // each call.
        GUI.skin = null;
        GUI.Box(new Rect(0, Screen.height - (Screen.height / 6), Screen.width, Screen.height / 6), string.Empty);
        GUI.skin = skin;
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.Label(new Rect(Screen.width/2-(Screen.width/2.06f), Screen.height - (Screen.height/6), Screen.width/1.03f, Screen.height/6), chat);
    }

    IEnumerator sub()
    {
        int i = 0;
        while (i < text.Length)
        {
            // Each entry stays on screen for 5.929 s, and the last one remains in chat until show
            // is cleared.
            chat = text[i];
            yield return new WaitForSeconds(5.929f);
            i++;
        }
    }
}
