/*
 * Sets up a scene at load. Input, screen resolution, frame rate and stored settings are copied
 * from PlayerPrefs into the shared als values, and the upside-down mode flips the UI and cameras.
 * In the game scene it then prepares either the tutorial or a normal run. adp sums the purchased
 * upgrade counts for other code to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class starter : MonoBehaviour
{
    public guage_actkarma ggg ;
	public Transform[] trs;
    public RectTransform[] rtrs;
    [SerializeField]
    private Camera[] cams;
    [SerializeField]
    private GameObject sakCam;
    [SerializeField]
    private GameObject plrUI;
    [SerializeField]
    private GameObject uis;
    public mover mvv;
    private int tuted;
    [SerializeField]
    private wall_eta we;
    [SerializeField]
    private tutorial tt;
    [SerializeField]
    private AudioClip tutobgm;
    [SerializeField]
    private AudioSource ads;

    public int adp;

    private void Awake()
    {
        Input.multiTouchEnabled = false;
        
        for (int i = 0; i < 40; i++)
        {
            als.kills[i] = 0;
        }
        // Seeds the best time-attack record when none is stored, since GetFloat returns 0 for a
        // missing key.
        if (PlayerPrefs.GetFloat("timeattack") <= 0.0f)
        {
            PlayerPrefs.SetFloat("timeattack", 5999.99f);
        }
        // Scales the resolution so the height is at most 1024 and the aspect is kept: 2048×1536
        // gives a factor of 0.667 and 1365×1024, while 1280×720 stays as is because the factor is
        // clamped to 1.
        float num = 1024f / Screen.height;
        if (num > 1f)
        {
            num = 1f;
        }
        int width = (int)(Screen.width * num);
        int height = (int)(Screen.height * num);
        Screen.SetResolution(width, height, true, 15);

        //skill akauntillity
        als.tmak = 0;
        //ゲームにとって重要な値を取得します
        als.word = PlayerPrefs.GetInt("language");
        als.bgmmax = PlayerPrefs.GetFloat("BGMmax");
        als.semax = PlayerPrefs.GetFloat("SEmax");
        als.qua = PlayerPrefs.GetFloat("Quamax");
        als.word = PlayerPrefs.GetInt("language");
        als.alkrm = PlayerPrefs.GetInt("karma");
        als.sakasa = PlayerPrefs.GetInt("sakasa");
        als.adhp = PlayerPrefs.GetInt("adhp");
        als.adblz = PlayerPrefs.GetInt("adblz");
        als.adcrg = PlayerPrefs.GetInt("adcrg");
        tuted = PlayerPrefs.GetInt("tutorial");
        adp = als.adhp + als.adblz + als.adcrg + PlayerPrefs.GetInt("sklst");
        // Adds the seven counts stored under sc_0 to sc_6.
        for (int i = 0; i < 7; i++)
        {
            adp += PlayerPrefs.GetInt("sc_" + i);
        }
        
        
        // Each quality step raises the frame cap by 10, e.g. qua 3 gives 90 fps.
        Application.targetFrameRate = Mathf.RoundToInt(60 + als.qua * 10);
        als.gkr = ggg;
        

        if (als.sakasa <= 0){
            mvv.sksp = 1;
        }
        else {
            for(int i = 0 ; i < 2; i ++){
                sakCam.SetActive(true);
                plrUI.transform.localScale = new Vector3(-1, -1, 1);
                uis.transform.localScale = new Vector3(-0.17f, -0.17f, 1);
                cams[i].orthographicSize = -2;
                mvv.sksp = -1;
            }
        }

        if (Application.loadedLevelName == "game"){
          // GetInt returns 0 for a missing key, so a player with no stored tutorial value gets the
          // tutorial; only negative values skip it.
          if (tuted >= 0){
            tt.enabled = true;
            ads.clip = tutobgm;
            ads.Play();
            als.adhp = 0;
            als.adblz = 0;
            als.adcrg = 0;
            als.krmnum = 100;
            als.eatmax = 11;
            als.eatnum = 0;
            mvv.acter = 0;
          }else {
            als.adhp = PlayerPrefs.GetInt("adhp");
            als.adblz = PlayerPrefs.GetInt("adblz");
            als.adcrg = PlayerPrefs.GetInt("adcrg");
            // Each stored sklst point lowers eatmax from 20, e.g. sklst 3 gives 17.
            als.eatmax = 20 - PlayerPrefs.GetInt("sklst");
            als.eatnum = 0;
            als.krmnum = 0;
            mvv.acter = 100;
            we.enabled = true;
          }
        }
        if (Application.loadedLevelName == "menu") {
            mvv.acter = 100;
        }
        

    }

}
