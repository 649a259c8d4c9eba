using UnityEngine;

/// <summary>
/// The player's energy and points: wrong answers lower the energy, pickups raise the points.
/// Both are shown once the script is enabled.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager GM;
	public int energy;
	public int points;

	void Awake () {
		GM = this;
	}

	public void lessEnergy (int value) {
		energy -= value;
	}

	public void morePoints (int value) {
		points += value;
	}

	void OnGUI () {
		GUI.skin.label.fontSize = (Screen.width + Screen.height)/80;
		GUI.Label (new Rect (Screen.width/40, Screen.height/40, Screen.width/4, Screen.height/12), "Energía: " + energy);
		GUI.Label (new Rect (Screen.width/40, Screen.height/10, Screen.width/4, Screen.height/12), "Puntos: " + points);
	}
}
