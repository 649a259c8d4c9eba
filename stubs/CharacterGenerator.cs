// Stand-in for the character customisation sample's CharacterGenerator (an asset package that no
// registry serves): not its code. A config is "character|elements"; the generated character is a
// GameObject named after the character, with an Animator and an Animation.
using UnityEngine;

public class CharacterGenerator
{
	static readonly string[] characters = { "female", "male" };
	internal string character;
	internal string config;
	internal static CharacterGenerator last;

	public static bool ReadyToUse { get { return true; } }

	public bool ConfigReady { get { return true; } }

	public static CharacterGenerator CreateWithRandomConfig ()
	{
		return CreateWithRandomConfig (characters [Random.Range (0, characters.Length)]);
	}

	public static CharacterGenerator CreateWithRandomConfig (string character)
	{
		return new CharacterGenerator { character = character, config = character + "|" + Random.Range (0, 1000) };
	}

	public static CharacterGenerator CreateWithConfig (string config)
	{
		return new CharacterGenerator { character = config.Split ('|') [0], config = config };
	}

	public GameObject Generate ()
	{
		last = this;
		GameObject go = new GameObject (character);
		go.AddComponent<Animator> ();
		go.AddComponent<Animation> ();
		return go;
	}
}
