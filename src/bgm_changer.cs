/*
 * Sets the volume of the attached AudioSource every frame from three inputs: a fade-out started by
 * BGMstop, a mute factor set by BGMkil and BGMReborn, and, unless bgmdel is set, the current time
 * scale. BGMstart plays a clip from the sibling bgm_manager list and cancels any fade.
 */
using UnityEngine;

public class bgm_changer : MonoBehaviour {

    AudioSource adsc;

    bgm_manager bmg;

    [SerializeField]
    bool act;

    /// <summary>
    /// Fade progress; it grows by 0.3 per second, so SmoothStep(1, 0, tm) reaches silence after
    /// about 3.3 seconds.
    /// </summary>
    float tm;

    float kil;

    AudioClip tutobgm;

    public bool bgmdel;

    void OnEnable()
    {
        act = false;
        tm = 0;
        kil = 1;
        adsc = GetComponent<AudioSource>();
        bmg = GetComponent<bgm_manager>();
    }
	
    //BGMが途中で止まる
    public void BGMstop()
    {
        act = true;
    }

    //BGMが変わる
    public void BGMstart(int stgnum)
    {
        act = false;
        tm = 0;
        adsc.Stop();
        // stgnum indexes bmm.bs directly, so it must be within the list.
        adsc.clip = bmg.bs[stgnum].oto;
        adsc.Play();
    }

    //BGMを消す
    public void BGMkil()
    {
        kil = 0;
    }

    //BGMを復元
    public void BGMReborn()
    {
        kil = 1;
    }

	// Update is called once per frame
	void Update () 
    {
        if (act)
        {
            tm += Time.deltaTime * 0.3f;
            if (!bgmdel)
            {
                // At timeScale 0 the second factor is 0.2, so paused music plays at 20 percent; at
                // timeScale 1 it is full volume.
                adsc.volume = Mathf.SmoothStep(1, 0, tm) * Mathf.SmoothStep(0.2f, 1, Time.timeScale) * kil;
            }
            else
            {
                adsc.volume = Mathf.SmoothStep(1, 0, tm) * kil;
            }
        }
        else
        {
            if (!bgmdel)
            {
                adsc.volume = Mathf.SmoothStep(0.2f, 1, Time.timeScale) * kil;
            }
            else
            {
                adsc.volume = 1 * kil;
            }
        }
	}
}
