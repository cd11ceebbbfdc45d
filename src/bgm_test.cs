/*
 * Music-room player: steps through the bgm_manager track list with wrap-around, shows each track's
 * name, description and image, and plays it on the AudioSource of the "bgmmanager" object. A
 * slider follows playback time; while it is dragged, playback pauses and the other controls are
 * ignored, and releasing it resumes from the chosen position. The play button's sprite and sprite
 * state follow the playing flag.
 */
using UnityEngine;

using UnityEngine.UI;

public class bgm_test : MonoBehaviour {

    bgm_manager bmm;

    AudioSource adsc;

    int nm;

    bool playing;

    [SerializeField]
    Slider sld;

    [SerializeField]
    Text ttl;

    [SerializeField]
    Text abt;

    [SerializeField]
    Image mtf;

    [SerializeField]
    GameObject btno;

    Image _btn;
    Button btn;

    [SerializeField]
    [Header("ポーズ時")]
    SpriteState pse;

    [SerializeField]
    [Header("再生時")]
    SpriteState pla;

    /// <summary>
    ///  再生とポーズ
    /// </summary>
    [SerializeField]
    Sprite[] sss;

    bool sldtch;
    /// <summary>
    /// Marks that the selected track changed since playback last began, so the next play starts
    /// from time 0 instead of resuming.
    /// </summary>
    bool hen;

    void Awake()
    {
        hen = false;
        sldtch = false;
        playing = false;
        _btn = btno.GetComponent<Image>();
        btn = btno.GetComponent<Button>();

        GameObject acm = GameObject.FindGameObjectWithTag("bgmmanager");
        bmm = acm.GetComponent<bgm_manager>();
        adsc = acm.GetComponent<AudioSource>();
        nm = 0;
        
        // Step 0 only fills the labels for track 0; playing is still false, so audio starts in
        // Start.
        bgmSeni(0);
    }

	// Use this for initialization
	void Start () {
        if (hen)
        {
            adsc.time = 0;
            hen = false;
        }
        sld.maxValue = bmm.bs[nm].oto.length;

        adsc.clip = bmm.bs[nm].oto;
        adsc.Play();

        playing = true;
        _btn.sprite = sss[1];
        btn.spriteState = pla;
    }
	
	// Update is called once per frame
	void Update () {

        if (!sldtch)
        {
            sld.value = adsc.time;
        }
	}

    public void bgmSeni(int step)
    {
        if (sldtch)
        {
            return;
        }

        nm+=step;
        // With 5 tracks, step -1 from 0 gives 4 and step +1 from 4 gives 0.
        if (nm < 0)
        {
            nm = bmm.bs.Count-1;
            
        }
        else if (nm >= bmm.bs.Count)
        {
            nm = 0;
            
        }

        ttl.text = nm + ". " + bmm.bs[nm].name;
        abt.text = bmm.bs[nm].about;
		mtf.sprite = bmm.bs [nm].img;
        hen = true;
        // While playing, a new selection starts from its beginning at once; while paused, only the
        // labels change until play is pressed.
        if (playing)
        {
            if (hen)
            {
                adsc.time = 0;
                hen = false;
            }
            sld.maxValue = bmm.bs[nm].oto.length;

            adsc.clip = bmm.bs[nm].oto;
            adsc.Play();

            playing = true;
            _btn.sprite = sss[1];
            btn.spriteState = pla;
        }
    }

    public void bgmPlay()
    {
        if (sldtch)
        {
            return;
        }

        if(playing)
        {
            playing = false;
            adsc.Pause();

            
            _btn.sprite = sss[0];
            btn.spriteState = pse;
        }
        else
        {
            // Resuming keeps the paused position unless the track changed, in which case it starts
            // over at 0.
            if (hen)
            {
                adsc.time = 0;
                hen = false;
            }
            sld.maxValue = bmm.bs[nm].oto.length;

            adsc.clip = bmm.bs[nm].oto;
            adsc.Play();

            playing = true;
            _btn.sprite = sss[1];
            btn.spriteState = pla;
        }
    }

    /// <summary>
    /// Pointer-down on the slider: pauses, and sldtch stops Update from overwriting the slider and
    /// makes bgmSeni and bgmPlay return early.
    /// </summary>
    public void SliderTouch()
    {
        playing = false;
        adsc.Pause();


        _btn.sprite = sss[0];
        btn.spriteState = pse;
        sldtch = true;
    }

    public void SliderOut()
    {
        
        sldtch = false;
        // sldtch must be cleared first or bgmPlay would return; playing is false from SliderTouch,
        // so bgmPlay takes its resume branch, then time jumps to the dragged value.
        bgmPlay();
        adsc.time=sld.value;
    }
}
