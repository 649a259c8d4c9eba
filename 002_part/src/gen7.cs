/*
 * Builds the player character at runtime. It waits until CharacterGenerator is ready, creates a
 * generator from the config string saved in PlayerPrefs, then generates the model. The model is
 * tagged Player and placed at this spawner's pose. Legacy Animation is replaced by an Animator
 * using RAC and an avatar chosen by the saved "Genrer" value. The camera and sibu marker
 * transforms are reparented onto the model so they follow it. Gameplay components are added and
 * the spawner destroys itself. Other scripts poll for the Player tag, so they only start once this
 * has run.
 */
using UnityEngine;
using System.Collections;

public class gen7 : MonoBehaviour 
{
	private CharacterGenerator generator;
	private GameObject player;
	public RuntimeAnimatorController RAC;
	public Avatar avtM;
	public Avatar avtH;
	string config = "Character Generator Demo Pref";
	private string genrer;
	public Transform CamPos;
	public Transform LookAt;
	public Transform sibuInitialPos;
	public Transform sibuUpPos;
	public Transform viewBackPos;
	// Use this for initialization
	IEnumerator Start () 
	{
		genrer = PlayerPrefs.GetString("Genrer");
		while(!CharacterGenerator.ReadyToUse) yield return null;
        generator = CharacterGenerator.CreateWithConfig(PlayerPrefs.GetString(config));
        while(!generator.ConfigReady) yield return null;
        player = generator.Generate();
		player.tag = "Player";
		player.transform.position = transform.position;
		player.transform.rotation = transform.rotation;
		Destroy(player.GetComponent<Animation>());
		player.GetComponent<Animator>().runtimeAnimatorController = RAC;
		// "hombre" selects avtH; any other value, including an unset preference, selects avtM.
		if(genrer == "hombre")
		{
			player.GetComponent<Animator>().avatar = avtH;
		}
		else
		{
			player.GetComponent<Animator>().avatar = avtM;
		}
		player.AddComponent<BotControlScript>();
		CamPos.parent = player.transform;
		LookAt.parent = player.transform;
		sibuInitialPos.parent = player.transform;
		sibuUpPos.parent = player.transform;
		viewBackPos.parent = player.transform;
		player.AddComponent<CharacterController>();
		// The collider shape is copied from this spawner's own CharacterController, so the spawner
		// must have one.
		player.GetComponent<CharacterController>().center = GetComponent<CharacterController>().center;
		player.GetComponent<CharacterController>().radius = GetComponent<CharacterController>().radius;
		player.GetComponent<CharacterController>().height = GetComponent<CharacterController>().height;
		player.AddComponent<rigPush>();
		// rigPush is added but left disabled.
		player.GetComponent<rigPush>().enabled = false;
		player.AddComponent<PlayerScript>();
		player.AddComponent< NJGMapItem >();
		// The spawner is destroyed last, after its CharacterController values have been read.
		Destroy(gameObject);
	}
}
