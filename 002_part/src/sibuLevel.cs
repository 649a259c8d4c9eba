/*
 * Stages a one-time meeting before the level selection. The trigger snaps the player to playerPos
 * and starts up, which moves tlaloc in, switches the camera, and plays the speech with timed
 * subtitles. Once the speech ends, tlaloc moves to a second spot and the normal camera comes back.
 * A panel then hands off to the selectLevel object in sLevel and disables this one.
 */
using UnityEngine;
using System.Collections;

public class sibuLevel : MonoBehaviour {

    public GUISkin skin;
    private bool show,show2;
    public Transform tlaloc;
    public Transform tlalocPos;
    public Transform tlalocPos2;
    public Transform playerPos;
    GameObject player;
    bool move, move2;
	public string[] text;
    string chat;
    public GameObject sLevel;
    public float smooth = 3f;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<BotControlScript>().enabled = false;
            other.GetComponent<Animator>().SetFloat("Speed", 0);
            other.GetComponent<Animator>().SetFloat("Direction", 0);
            other.transform.position = playerPos.position;
            other.transform.rotation = playerPos.rotation;
            player = other.gameObject;
            // The trigger is disabled so the scene can't start twice.
            this.collider.enabled = false;
            StartCoroutine(up());
        }
    }

    void OnGUI()
    {
        GUI.skin = skin;
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 110;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 110;

        if (show)
            dialogGo();

        if (show2)
            speak();
    }

    IEnumerator up()
    {
        yield return new WaitForSeconds(0.3f);

        move = true;

        tlaloc.GetComponent<Animator>().SetBool("ademan", true);
        Transform pos = GameObject.Find("CamPos").transform;
        Vector3 ini = pos.position;
        pos.localPosition = new Vector3(pos.localPosition.x,pos.localPosition.y, pos.localPosition.z-10);
        pos.position = ini;

        Camera.main.GetComponent<ThirdPersonCameraP>().enabled = false;
        // Camera control passes to cameraRot for the speech and returns to ThirdPersonCameraP
        // after it.
        Camera.main.GetComponent<cameraRot>().enabled = true;
     
        show2 = true;
        audio.Play();
        StartCoroutine(sub());
        // 17.397 s is exactly twice the 8.6985 s per line in sub, so two subtitle lines fit the
        // speech.
        yield return new WaitForSeconds(17.397f);
        show2 = false;

        move = false;
        // move and move2 never overlap: tlaloc eases toward tlalocPos during the speech, then
        // toward tlalocPos2 for two seconds.
        move2 = true;
        yield return new WaitForSeconds(2);
        move2 = false;

        Camera.main.GetComponent<ThirdPersonCameraP>().enabled = true;
        Camera.main.GetComponent<cameraRot>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        show = true;
        
    }

    void FixedUpdate()
    {
        if (move)
        {
            tlaloc.position = Vector3.Lerp(tlaloc.position, tlalocPos.position, Time.deltaTime * smooth);
        }
        if (move2)
        {
            tlaloc.position = Vector3.Lerp(tlaloc.position, tlalocPos2.position, Time.deltaTime * smooth);
        }
        
    }

    void dialogGo()
    {
        GUI.Box(new Rect(((Screen.width / 2.0f) - (Screen.width / 4.26f)), (Screen.height / 1.225f), Screen.width / 2.13f, Screen.height / 5.4f), string.Empty);
        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 5, Screen.height / 1.3f, Screen.width / 2.5f, Screen.height / 5), "Selecciona el nivel al que deseas ir");

        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 32, Screen.height / 1.08f, Screen.width / 16, Screen.height / 20), "Aceptar"))
        {
            PlayerPrefs.SetString("SL", "Yes");
            // init, a few lines down, disables player control again, so the player stays frozen
            // during the camera glide that selectLevel starts.
            player.GetComponent<BotControlScript>().enabled = true;
            show = false;
            // The collider is disabled before the object is activated, so only init starts
            // selectLevel and its trigger doesn't.
            sLevel.collider.enabled = false;
            sLevel.SetActive(true);
            sLevel.GetComponent<selectLevel>().init();
            this.gameObject.SetActive(false);
        }
    }

    void speak()
    {
        GUI.skin = null;
        GUI.Box(new Rect(0, Screen.height - (Screen.height / 6), Screen.width, Screen.height / 6), string.Empty);
        GUI.skin = skin;
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 90;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.Label(new Rect(Screen.width / 2 - (Screen.width / 2.06f), Screen.height - (Screen.height / 6), Screen.width / 1.03f, Screen.height / 6), chat);
    }

    IEnumerator sub()
    {
        int i = 0;
        while (i < text.Length)
        {
            chat = text[i];
            // Each line stays for 8.6985 s, and chat keeps the last one after the loop ends.
            yield return new WaitForSeconds(8.6985f);
            i++;
        }
    }

}
