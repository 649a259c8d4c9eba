/*
 * Exposes itself through the static CL in Awake. In Start it gives each showEnun in SE and SE2 a
 * randomly chosen statement, then disables them.
 */
using UnityEngine;

public class controlLadder : MonoBehaviour {

    public static controlLadder CL;

    public showEnun[] SE;
    public showEnun[] SE2;
    public string[] enunciados1;
    public string[] enunciados2;
    public string[] enunciados3;
    public int[] selectEnum;

    void Awake() {
        CL = this;
    }

    void Start() {
        // Random.Range with ints excludes the top, so indices are 0 to 2; the loop redraws the
        // second index until it differs from the first.
        selectEnum[0] = Random.Range(0, 3);
        selectEnum[1] = Random.Range(0, 3);
        while (selectEnum[0] == selectEnum[1]) {
            selectEnum[1] = Random.Range(0, 3);
        }

        selectEnum[2] = Random.Range(0, 3);

        for (int i = 0; i < SE.Length; i++) {
            if (i < 2) {
                SE[i].enumeracion = enunciados1[selectEnum[i]];
            } else {
                SE[i].enumeracion = enunciados2[selectEnum[i]];
            }
            SE[i].enabled = false;
        }

        SE2[0].enumeracion = enunciados3[Random.Range(0, 3)];
        // The second SE2 entry draws only from entries 3 or 4.
        SE2[1].enumeracion = enunciados3[Random.Range(3, 5)];
        SE2[0].enabled = false;
        SE2[1].enabled = false;
    }
}
