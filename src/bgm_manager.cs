/*
 * Holds the serialized list of music tracks, each with a name, description, image and clip, that
 * other components index by number.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class bgms
{
    public string name;
    public string about;

    public Sprite img;

    public AudioClip oto;

    public bgms(string ss, string ab, Sprite spr, AudioClip clip)
    {
        name = ss;
        about =ab;
		img = spr;
        oto = clip;
    }
}

public class bgm_manager : MonoBehaviour {

    public List<bgms> bs = new List<bgms>();

}
