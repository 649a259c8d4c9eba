/*
 * Reads four PlayerPrefs strings once at startup and uses them to pick which scene objects are
 * active and where the character stands. When "From" is "Room" or "Continue", "SL" chooses between
 * the level-select setup, where "Win" picks a placement and a result panel, and a setup that shows
 * again and SibuL. Any other origin shows m2 and one of two new-character objects, chosen by
 * "Genrer".
 */
using UnityEngine;

public class control2 : MonoBehaviour {
	public GameObject Medallon, m2, SelectLevel, NCharacterM, NCharacterH, characterCuz, SibuL, again, sacerdotiza, templo;
	private string come, sl, genrer, win;
	public Transform newPos;
	public GameObject gano, perdio;

	void Start () {
		come = PlayerPrefs.GetString("From");
		sl = PlayerPrefs.GetString("SL");
		genrer = PlayerPrefs.GetString("Genrer");
		win = PlayerPrefs.GetString("Win");
		if (come == "Room" || come == "Continue") {				
			if (sl == "Yes"){
				m2.SetActive(false);
				Medallon.SetActive(true);
				SelectLevel.SetActive(true);
				characterCuz.SetActive(true);
				templo.GetComponent<NJGMapItem>().enabled = false;
				sacerdotiza.GetComponent<NJGMapItem>().enabled = false;
				// A Win value other than "cont", "yes" or "no" leaves characterCuz where the scene
				// placed it, and neither result panel is shown.
				if (win == "cont"){
					characterCuz.transform.position = NCharacterH.transform.position;
					characterCuz.transform.rotation = NCharacterH.transform.rotation;
				}else if (win == "yes"){
					gano.SetActive(true);
					characterCuz.transform.position =  newPos.position;
					characterCuz.transform.rotation = newPos.rotation;
				}else if (win == "no"){
					perdio.SetActive(true);
					characterCuz.transform.position =  newPos.position;
					characterCuz.transform.rotation = newPos.rotation;
				}
			}else{
				m2.SetActive(false);
				Medallon.SetActive(true);
				again.SetActive(true);
				SibuL.SetActive(true);
				characterCuz.SetActive(true);
				templo.GetComponent<NJGMapItem>().enabled = true;
				sacerdotiza.GetComponent<NJGMapItem>().enabled = false;
			}
		}else{
			m2.SetActive(true);
			Medallon.SetActive(false);
			SelectLevel.SetActive(false);
			if (genrer == "hombre"){				
				NCharacterH.SetActive(true);
			}else{
				// Any Genrer other than "hombre", including a missing key, activates NCharacterM.
				NCharacterM.SetActive(true);
			}
		}
	}
}
