/*
 * Plays a one-shot clip chosen by index from ac on the attached AudioSource.
 */
using UnityEngine;

public class button_sounds : MonoBehaviour {

    AudioSource snd;

    [SerializeField]
    AudioClip[] ac;

    public AudioClip[] scsnd;

    void Awake()
    {
        snd = GetComponent<AudioSource>();
    }

	public void Sounds(int i)
    {
        snd.PlayOneShot(ac[i]);
    }


}
