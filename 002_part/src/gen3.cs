/*
 * Builds the player character at runtime, then removes this spawner. Start waits frame by frame
 * for CharacterGenerator and for the config named in PlayerPrefs. It then generates the model,
 * tags it Player, and replaces its Animation with RAC and a gender-chosen avatar. Finally it adds
 * control, collision and map components and reparents the scene anchors so they follow the player.
 */
using UnityEngine;
using System.Collections;

public class gen3 : MonoBehaviour {
	CharacterGenerator generator;
	GameObject player;
	public RuntimeAnimatorController RAC;
	public Avatar avtM,avtH;
	private string config="Character Generator Demo Pref",genrer;
	public Transform CamPos,LookAt,sulaInitialPos,sulaUpPos,murPos,viewBackPos;


	IEnumerator Start () {
		genrer = PlayerPrefs.GetString ("Genrer");
		while (!CharacterGenerator.ReadyToUse)
			yield return null;
		generator = CharacterGenerator.CreateWithConfig (PlayerPrefs.GetString (config));
		while (!generator.ConfigReady)
			yield return null;
		player = generator.Generate ();
		player.tag = "Player";
		player.transform.position = transform.position;
		player.transform.rotation = transform.rotation;
		Destroy (player.GetComponent<Animation> ());
		player.GetComponent<Animator> ().runtimeAnimatorController = RAC;
		// Only the exact string hombre selects avtH; any other value, including an unset key,
		// gives avtM.
		if (genrer == "hombre") {
			player.GetComponent<Animator> ().avatar = avtH;
				} else {
			player.GetComponent<Animator> ().avatar = avtM;
				}
		player.AddComponent<BotControlScript> ();
		CamPos.parent = player.transform;
		LookAt.parent = player.transform;
		sulaInitialPos.parent = player.transform;
		sulaUpPos.parent = player.transform;
		murPos.parent = player.transform;
		viewBackPos.parent = player.transform;
		player.AddComponent<CharacterController> ();
		// The capsule copies its centre, radius and height from this spawner's own
		// CharacterController, so that component must exist here.
		player.GetComponent<CharacterController> ().center = GetComponent<CharacterController> ().center;
		player.GetComponent<CharacterController> ().radius = GetComponent<CharacterController> ().radius;
		player.GetComponent<CharacterController> ().height = GetComponent<CharacterController> ().height;
		player.AddComponent<rigPush> ();
		player.GetComponent<rigPush> ().enabled = false;
		player.AddComponent<PlayerScript> ();
		player.AddComponent<NJGMapItem> ();
		Destroy (gameObject);
	}
}
