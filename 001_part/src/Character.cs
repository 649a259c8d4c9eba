/*
 * Waits until the generator can be used, picks a generator from the character and config fields,
 * waits for its config, then spawns the result at this object's position and rotation.
 */
using System;
using System.Collections;
using UnityEngine;
using Debug = UnityEngine.Debug;

[Serializable]
public class Character : MonoBehaviour
{
    public string character;
    public string config;

    public virtual IEnumerator Main()
    {
        while (!CharacterGenerator.ReadyToUse)
        {
            yield return null;
        }

        CharacterGenerator generator;
        // An empty character randomizes everything; a character with an empty config randomizes
        // only the config.
        if (character == string.Empty)
        {
            generator = CharacterGenerator.CreateWithRandomConfig();
        }
        else
        if (this.config == string.Empty)
        {
            generator = CharacterGenerator.CreateWithRandomConfig(character);
        }
        else
        {
            generator = CharacterGenerator.CreateWithConfig(character + "|" + this.config);
        }

        while (!generator.ConfigReady)
        {
            yield return null;
        }

        GameObject go = generator.Generate();
        go.transform.position = transform.position;
        go.transform.rotation = transform.rotation;
    }
}
