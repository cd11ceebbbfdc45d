/*
 * Plays one-shot clips through the AudioSource of the most recently awoken SoundManager; Play
 * throws until some instance has run Awake, because GetInstance returns null before then.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    static SoundManager instance;
    AudioSource audioSource;

    void Awake(){
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    void Update(){

    }

    public static SoundManager GetInstance(){
        return instance;
    }

    public void PlayClip(AudioClip clip){
        audioSource.PlayOneShot(clip);
    }

    public static void Play(AudioClip clip){
        GetInstance().PlayClip(clip);
    }
}
