/*
 * Runs a ladder exercise reached through a trigger. If countA is below 3, the player is frozen and
 * the text3 panel stays up until accepted. Otherwise the trigger closes, the screen fades to black
 * over 3 seconds, the player and camera pivot are teleported, and the screen fades back. The text2
 * panel then leads to the text panel, whose accept enables showEnun on the steps. setEnun opens a
 * yes/no question on inverse proportionality, and each correct yes glides one step object to its
 * target. When the third glide ends, this object deactivates and next activates; each wrong answer
 * costs one energy.
 */
using UnityEngine;
using System.Collections;

public class ladder : MonoBehaviour {

    public static ladder L;

    /// <summary>
    /// Full-screen texture for both fades, loaded from Resources as "fade" in Start.
    /// </summary>
    Texture2D fadeTexture;
    float StartTime;
    /// <summary>
    /// StartFade runs the fade to black, and StartFade2 then runs the fade back.
    /// </summary>
    bool StartFade = false, StartFade2 = false;

    public GameObject[] steps;
    public GameObject[] stepsPos;
    public GameObject[] stepsF;

    /// <summary>
    /// Statements whose correct answer is yes; enunShow compares against the first six, so it needs
    /// at least six entries.
    /// </summary>
    public string[] enunciadosC;
    string enunciado;

    /// <summary>
    /// show draws info, show3 the question, show4 the text2 panel and show5 the text3 panel.
    /// </summary>
    bool show = false;
    bool show3 = false;

    GameObject player;

    Transform camPos;
    public Transform newPlayerPos;
    public Transform newCamPos;
    Vector3 iniPos;
    Quaternion iniRot;

    public string text;
    public Texture2D fondo;

    public GUIStyle aceptar;

    /// <summary>
    /// Step object to move and its target, both supplied by setEnun.
    /// </summary>
    GameObject ajusPos;
    GameObject newAjusPos;

    bool move;
    /// <summary>
    /// Number of correct yes answers so far; it is checked against 3 when a move ends.
    /// </summary>
    int count;

    /// <summary>
    /// Cleared for two seconds after a wrong answer, which replaces the buttons with "Incorrecto".
    /// </summary>
    bool show2 = true;

    public GameObject next;
    /// <summary>
    /// Move speed in units per second, also used as degrees per second for rotation.
    /// </summary>
    float smooth = 5.0f;

    public GUIStyle verdadero;
    public GUIStyle falso;

    bool show4 = false;

    public string text2;

    bool show5 = false;

    public string text3;

    /// <summary>
    /// Exercises done; the ladder sequence only opens once this reaches 3.
    /// </summary>
    public int countA;

    void Awake() {
        L = this;
    }

    void Start() {
        fadeTexture = Resources.Load("fade") as Texture2D;
    }

    void FixedUpdate() {
        if (move) {
            // In FixedUpdate, Time.deltaTime gives the fixed step, so with smooth 5 and a 0.02 s
            // step the object moves 0.1 units and turns 0.1 degrees per call.
            ajusPos.transform.position = Vector3.MoveTowards(ajusPos.transform.position, newAjusPos.transform.position, Time.deltaTime * smooth);
            ajusPos.transform.rotation = Quaternion.RotateTowards(ajusPos.transform.rotation, newAjusPos.transform.rotation, Time.deltaTime * smooth);
            // MoveTowards lands exactly on the target once it is within one step, so this
            // comparison ends the move.
            if (ajusPos.transform.position == newAjusPos.transform.position) {
                move = false;
                // The level switch waits for the third correct step to finish gliding, not for the
                // answer itself.
                if (count == 3) {
                    gameObject.SetActive(false);
                    next.SetActive(true);
                }
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") {
            //Si ya se realizaron todos los ejercicios en er libro
            if (countA >= 3) {
                // Only this branch disables the collider, so while exercises are pending the
                // player can re-enter and see text3 again.
                collider.enabled = false;

                player = other.gameObject;
                camPos = GameObject.Find("CamPos").transform;

                iniPos = camPos.position;
                iniRot = camPos.rotation;

                player.GetComponent<BotControlScript>().enabled = false;

                player.GetComponent<Animator>().SetFloat("Speed", 0);
                player.GetComponent<Animator>().SetFloat("Direction", 0);
                GameObject.Find("Walk").audio.Stop();

                StartTime = Time.time;
                StartFade = true;
            }
            //Si aun no se realizaron los ejercicios
            else {
                player = other.gameObject;
                player.GetComponent<BotControlScript>().enabled = false;

                player.GetComponent<Animator>().SetFloat("Speed", 0);
                player.GetComponent<Animator>().SetFloat("Direction", 0);
                GameObject.Find("Walk").audio.Stop();

                show5 = true;
            }
        }
    }

    void OnGUI() {
        if (StartFade) {
            GUI.color = Color.black;
            Color alpha = GUI.color;
            // Lerp clamps its factor, so alpha rises from 0 to exactly 1 over 3 seconds (0.5 after
            // 1.5 s); the equality check below depends on this.
            alpha.a = Mathf.Lerp(0.0f, 1.0f, (Time.time - StartTime) / 3.0f);

            GUI.color = alpha;

            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);

            if (alpha.a == 1) {
                // The teleport happens at full black so the jump is hidden, and resetting
                // StartTime times the fade back.
                player.transform.position = newPlayerPos.position;
                player.transform.rotation = newPlayerPos.rotation;
                camPos.position = newCamPos.position;
                camPos.rotation = newCamPos.rotation;
                StartFade = false;
                StartFade2 = true;
                StartTime = Time.time;
            }
        }

        if (StartFade2) {
            GUI.color = Color.black;
            Color alpha = GUI.color;
            alpha.a = Mathf.Lerp(1.0f, 0.0f, (Time.time - StartTime) / 3.0f);

            GUI.color = alpha;

            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
            // Lerp clamps again, so alpha reaches exactly 0 after 3 seconds and the text2 panel
            // opens.
            if (alpha.a == 0) {
                StartFade2 = false;
                show4 = true;
            }
        }

        if (show) {
            info();
        }

        if (show3) {
            enunShow();
        }

        if (show4) {
            info2();
        }

        if (show5) {
            info3();
        }

    }

    void info() {
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 120;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 6, Screen.width / 3, Screen.height / 3), fondo);

        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 7, Screen.height / 2.4f, Screen.width / 3.5f, Screen.height / 6), text);

        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.7f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty, aceptar)) {
            show = false;
            // Requires at least three steps and two stepsF entries, each with a showEnun
            // component.
            for (int i = 0; i < 3; i++) {
                steps[i].GetComponent<showEnun>().enabled = true;
            }

            for (int i = 0; i < 2; i++) {
                stepsF[i].GetComponent<showEnun>().enabled = true;
            }

        }
    }

    void enunShow() {
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 120;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 130;

        GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 6, Screen.width / 3, Screen.height / 3), fondo);
        if (show2) {
            GUI.Label(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height / 2 - Screen.height / 8, Screen.width / 4, Screen.height / 4),
            enunciado + "\n\n Este Enunciado tiene proporcionalidad inversa?");
            // A yes is right only when the statement matches one of the first six enunciadosC
            // entries by string value.
            if (GUI.Button(new Rect(Screen.width / 2.9f, Screen.height / 1.1f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty, verdadero)) {
                //SI
                if (enunciado == enunciadosC[0] || enunciado == enunciadosC[1]
                || enunciado == enunciadosC[2] || enunciado == enunciadosC[3] || enunciado == enunciadosC[4] || enunciado == enunciadosC[5]) {
                    show3 = false;
                    count++;
                    // Disables the answered step's showEnun, then lets FixedUpdate glide it to its
                    // target.
                    ajusPos.GetComponent<showEnun>().enabled = false;
                    move = true;
                } else {
                    StartCoroutine(wait());
                }
            }
            if (GUI.Button(new Rect(Screen.width / 1.77f, Screen.height / 1.1f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty, falso)) {
                //No
                if (enunciado == enunciadosC[0] || enunciado == enunciadosC[1]
                || enunciado == enunciadosC[2] || enunciado == enunciadosC[3] || enunciado == enunciadosC[4] || enunciado == enunciadosC[5]) {
                    StartCoroutine(wait());
                } else {
                    // A correct no just closes the question, with no move and no count.
                    show3 = false;
                }
            }
        } else {
            // Shown instead of the buttons during the penalty, so no answer can be given then.
            GUI.Label(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height / 2 - Screen.height / 8, Screen.width / 4, Screen.height / 4),
             "Incorrecto");
        }

    }

    IEnumerator wait() {
        // Hides the answer buttons, takes one energy through GameManager.GM, and restores the
        // buttons after two seconds.
        show2 = false;
        GameManager.GM.lessEnergy(1);
        yield return new WaitForSeconds(2);
        show2 = true;
    }

    /// <summary>
    /// Stores the statement, the step object and its target, then opens the question panel.
    /// </summary>
    public void setEnun(string e, GameObject b, GameObject p) {
        enunciado = e;
        ajusPos = b;
        newAjusPos = p;
        show3 = true;
    }

    void info2() {
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 6, Screen.width / 3, Screen.height / 3), fondo);

        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 7, Screen.height / 2.4f, Screen.width / 3.5f, Screen.height / 8), text2);

        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.7f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty, aceptar)) {
            show4 = false;
            show = true;
        }
    }

    void info3() {
        GUI.skin.label.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.button.fontSize = (Screen.width + Screen.height) / 100;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        GUI.DrawTexture(new Rect(Screen.width / 2 - Screen.width / 6, Screen.height / 2 - Screen.height / 6, Screen.width / 3, Screen.height / 3), fondo);

        GUI.Label(new Rect(Screen.width / 2 - Screen.width / 7, Screen.height / 2.4f, Screen.width / 3.5f, Screen.height / 8), text3);

        if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 15.56f, Screen.height / 1.7f, Screen.width / 7.78f, Screen.height / 18.94f), string.Empty, aceptar)) {
            show5 = false;
            // Returns control to the player; the trigger stays enabled for a later visit.
            player.GetComponent<BotControlScript>().enabled = true;
        }
    }
}
