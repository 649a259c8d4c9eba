using System;
using UnityEngine;

[Serializable]
public class volume : MonoBehaviour
{
    public AudioSource music;

    public virtual void Start()
    {
        // A saved 50 gives 0.5; an unset key reads the settings' default of 100.
        music.volume = PlayerPrefs.GetFloat("Volumen", 100) / 100;
    }
}
