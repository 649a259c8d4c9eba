/*
 * Runs a number puzzle at a trigger. When the player enters, the player and the camera's collision
 * handling are frozen, the camera makes a short sweep, and then a panel asks for a number from 1
 * to Numeros.Length. Action shows the chosen Numeros object above this object and fades in the num
 * material, then compares the entry with solucion after four seconds. A right answer counts toward
 * control3.C3.countE, swaps this object for GranoMaiz and unlocks through CO. A wrong answer
 * usually records this object and its sphere in CO's lists and sinks the sphere. OnGUI draws
 * whichever panel the show flags have set.
 */
using UnityEngine;
using System.Collections;

public class Escenas : MonoBehaviour
{
    public chooseObject CO;
    public Transform GranoMaiz;
    public GameObject[] Numeros;
    /// <summary>
    /// show draws the answer dialog, show2 the panel after a wrong answer and show3 the panel after
    /// a right one.
    /// </summary>
    private bool show, show2, show3;
    public string solucion;
    public string text;
    GameObject player;
    public GameObject sulaB, sulaM;
    public Transform sphere;
    /// <summary>
    /// down and newPos drive the sphere's sinking in FixedUpdate, and fade with StartTime drives
    /// the alpha of num.
    /// </summary>
    bool down = false;
    Vector3 newPos;
    bool fade = false;
    float StartTime;
    public Material num;
    public Transform cam;
    Vector3 camPos;
    Vector3 initial;
    Quaternion initialR;
    bool moveCam = false;
    public string text2,text3;
    public Texture2D fondo;
    public GUIStyle aceptar,confirmar;
    public string text4;
    float smooth = 3f;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Player input stays off until a button in info or info2 turns it back on; moveCamera
            // only restores the camera.
            GameObject.Find("Walk").audio.Stop();
            GameObject.Find("CamPos").GetComponent<CameraCollision>().enabled = false;
            other.GetComponent<BotControlScript>().enabled = false;
            other.GetComponent<Animator>().SetFloat("Speed", 0);
            other.GetComponent<Animator>().SetFloat("Direction", 0);
            player = other.gameObject;

            StartCoroutine(moveCamera());
        }
    }

    void OnGUI()
    {
        if (show)
            Dialog();

        if (show2)
            info();

        if (show3)
            info2();
    }

    void FixedUpdate()
    {
        if (down)
        {
            // Each step covers the fraction Time.deltaTime * smooth of the remaining distance, so
            // with a 0.02 s step and smooth 3 the sphere closes 6% of the gap per step; down is
            // cleared only once the height is approximately equal to the target.
            sphere.position = Vector3.Lerp(sphere.position, newPos, Time.deltaTime * smooth);

            if (Mathf.Approximately(sphere.position.y, newPos.y))
                down = false;
        }

        if (fade)
        {
            Color temp = num.color;
            // Lerp clamps its third argument to 0..1, so alpha rises linearly for one second: 0.5
            // s after StartTime it is 0.5, and from one second on it is exactly 1, which ends the
            // fade.
            temp.a = Mathf.Lerp(0f, 1, Time.time - StartTime);
            num.color = temp;

            if (temp.a == 1)
            {
                fade = false;
            }
        }
    }

    IEnumerator moveCamera()
    {
        // Saves the camera's local pose so both changes below can be undone exactly. The camera
        // rises 5 units and pitches 35 degrees, moves 5 units along local z after 1.5 s, and is
        // put back after 3 more seconds.
        initial = cam.localPosition;
        initialR = cam.localRotation;
        camPos = new Vector3(initial.x, initial.y + 5, initial.z);
        cam.localPosition = camPos;
        cam.Rotate(35, 0, 0);
        yield return new WaitForSeconds(1.5f);
        camPos = new Vector3(camPos.x, camPos.y, camPos.z + 5);
        cam.localPosition = camPos;
        yield return new WaitForSeconds(3);

        cam.localPosition = initial;
        cam.localRotation = initialR;

        GameObject.Find("CamPos").GetComponent<CameraCollision>().enabled = true;
        // Only the camera collision comes back here; the player stays frozen while the dialog is
        // open.
        show = true;
    }
    
    void Dialog()
    {
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.skin.textField.alignment = TextAnchor.MiddleCenter;

        // Font size grows with the screen: a 1920 by 1080 screen gives (1920+1080)/100 = 30.
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.textField.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;

        GUI.DrawTexture(new Rect(0, Screen.height-(Screen.height/5), Screen.width,Screen.height/5), fondo);
        GUI.Label(new Rect(Screen.width/2-(Screen.width/4), Screen.height / 1.22f, Screen.width/2, Screen.height/28), text4);
        // The field holds at most two characters, and the next line strips every non-digit, so
        // text is always empty or one or two digits.
        text = GUI.TextField(new Rect(Screen.width/2-(Screen.width/40), Screen.height/1.15f, Screen.width/20, Screen.height/29), text, 2);
        text = System.Text.RegularExpressions.Regex.Replace(text, "[^0-9]", string.Empty);
        // A number that names no entry of Numeros is cleared, as a lone "0" is.
        if (text != string.Empty && (int.Parse(text) < 1 || int.Parse(text) > Numeros.Length))
        {
            text = string.Empty;
        }

        // Enter submits like the confirm button; both skip an empty entry, so Action never gets
        // text that fails to parse.
        if (Event.current.keyCode == KeyCode.Return || Event.current.keyCode == KeyCode.KeypadEnter)
        {
            if (text != string.Empty)
            {
                StartCoroutine(Action(text));
            }
        }

        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.08f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty, confirmar))
        {
            if (text != string.Empty)
            {
                StartCoroutine(Action(text));
            }
        }
    }

    IEnumerator Action(string s)
    {

        // The answer indexes Numeros from 1: entering 5 shows Numeros[4].
        Numeros[int.Parse(s) - 1].transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
        Numeros[int.Parse(s) - 1].transform.rotation = player.transform.rotation;
        Numeros[int.Parse(s) - 1].transform.Rotate(0, 180, 0);

        fade = true;
        StartTime = Time.time;
        show = false;
        yield return new WaitForSeconds(4f);

        // Parsing and printing the entry drops leading zeros: "05" compares as "5" against
        // solucion.
        if (int.Parse(s).ToString() == solucion)
        {
        
            // The running count of solved puzzles is shared through control3.C3; info2 compares it
            // with 12.
            control3.C3.countE++;

            // Every object under this one that carries a Renderer is deactivated, and GranoMaiz is
            // spawned in its place.
            Renderer[] all = GetComponentsInChildren<Renderer>();

            foreach (Renderer go in all)
            {
                go.gameObject.SetActive(false);
            }

            Instantiate(GranoMaiz, transform.position, transform.rotation);

            collider.enabled = false;

            show3 = true;
            CO.desbloquear();
        }
        else if (control3.C3.countE == 11)
        {
            // With countE at 11, a wrong answer costs nothing: the entry is cleared and the dialog
            // reopens.
            text = string.Empty;
            show = true;
        }
        else if ((control3.C3.countE == 10) && CO.blocked.Count == 1)
        {
            // With countE at 10 and exactly one object already blocked, a wrong answer also just
            // reopens the dialog instead of blocking another.
            text = string.Empty;
            show = true;
        }
        else
        {
            // The three CO lists grow together, so each blocked object's entry in blocked, iniPos
            // and spheres shares one index.
            CO.blocked.Add(this.gameObject);
            CO.iniPos.Add(sphere.position);
            CO.spheres.Add(sphere);
            collider.enabled = false;
            downS();
            show2 = true;
        }
        // The chosen numeral goes back to its parent's origin after the four-second display,
        // whatever the outcome.
        Numeros[int.Parse(s) - 1].transform.localPosition = Vector3.zero;

    }

    void info()
    {
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.DrawTexture(new Rect(Screen.width / 2 - (Screen.width / 6), Screen.height / 2 - (Screen.height / 6), Screen.width / 3, Screen.height / 3), fondo);
        GUI.Label(new Rect(Screen.width / 2 - Screen.width/7, Screen.height / 2.4f, Screen.width/3.5f, Screen.height / 6), text2);

        // Closing the wrong-answer panel gives control back and calls act on the messageS of
        // "ins1"; once three or more objects are blocked, sulaM is also activated.
        if (GUI.Button(new Rect((Screen.width / 2)-(Screen.width/15.56f), Screen.height / 1.7f, Screen.width/7.78f, Screen.height/18.94f), string.Empty,aceptar))
        {
            show2 = false;
            player.GetComponent<BotControlScript>().enabled = true;
            GameObject.Find("CamPos").GetComponent<CameraCollision>().enabled = true;
            GameObject.Find("ins1").GetComponent<messageS>().act();

            if (CO.blocked.Count >= 3)
            {
                sulaM.SetActive(true);
            }
        }
    }

    void info2()
    {
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.DrawTexture(new Rect(Screen.width / 2 - (Screen.width / 6), Screen.height / 2 - (Screen.height / 6), Screen.width / 3, Screen.height / 3), fondo);
        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 7, Screen.height / 2.4f, Screen.width / 3.5f, Screen.height / 10), text3);
        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.7f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty,aceptar))
        {
            show3 = false;
            player.GetComponent<BotControlScript>().enabled = true;
            GameObject.Find("CamPos").GetComponent<CameraCollision>().enabled = true;

            // sulaB appears only when this right answer brings the shared count to 12.
            if (control3.C3.countE == 12)
            {
                sulaB.SetActive(true);
            }
        }
    }

    void downS()
    {
        // The target is 10 units straight down, and FixedUpdate glides the sphere toward it.
        newPos = new Vector3(sphere.position.x, sphere.position.y-10, sphere.position.z);
        down = true;
    }
}
