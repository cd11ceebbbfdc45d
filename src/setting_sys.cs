/*
 * Keeps the audio, quality, shader, reverse, language and tutorial settings in sync between
 * PlayerPrefs, the static als fields and UI sliders. Awake loads the saved values, picks the
 * language from the system language when none is stored, folds each toggle into two states and
 * pushes everything into the sliders. After that, Update treats the sliders as the source of
 * values each frame. It copies them into als, sends the volumes to the mixer, folds the toggles
 * again and refreshes the labels. Saves writes it all to PlayerPrefs when "m_c" is released.
 */
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.Audio;
using GooglePlayGames;

public class setting_sys : MonoBehaviour
{
    public Text lang;
    private string langName;
    public Text qqq;
    public Slider BGMer;
    public Slider SEer;
    public Slider QUAer;
    private Slider slider;
    public Slider Shad;
    public Text on_off;
    public Slider rvs;
    public Text on_off_r;
    public Slider lngg;
    public Text on_off_ln;
    public Slider tuto;
    public Text on_off_tt;
    [SerializeField]
    private AudioMixer mixer;
    private int tnm;


    void Awake()
    {
        // PlayerPrefs returns 0 for missing keys, so on a first run these values all read as 0.
        als.bgmmax = PlayerPrefs.GetFloat("BGMmax");
        als.semax = PlayerPrefs.GetFloat("SEmax");
        als.qua = PlayerPrefs.GetFloat("Quamax");
        als.shd = PlayerPrefs.GetFloat("Shader_");
        // A value of 0 means no language is stored yet; 1 is Japanese and 2 is English.
        als.word = PlayerPrefs.GetInt("language");
        tnm = PlayerPrefs.GetInt("tutorial");

        // For example, a Japanese system language on first run stores 1 straight away, and any
        // other language stores 2.
        if(als.word==0)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                langName = "jpn";
                PlayerPrefs.SetInt("language", 1);
                als.word = 1;
            }
            else if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                langName = "eng";
                PlayerPrefs.SetInt("language", 2);
                als.word = 2;
            }
        }


		

        // Two states: any value of 0 or more becomes 0 and shows "on", and any negative value
        // becomes -1 and shows "off". A missing key reads 0, so a fresh install shows "on".
        if (als.shd >= 0)

        {
            on_off.text = "on";
            als.shd = 0;
            on_off.alignment = TextAnchor.UpperLeft;
        }
        else 
        {
            on_off.text = "off";
            on_off.alignment = TextAnchor.UpperRight;
            als.shd = -1;
        }

        // Zero or below becomes 0 and shows "off"; anything positive becomes 1 and shows "on".
        if (als.sakasa <=0)

        {
            on_off_r.text = "off";
            als.sakasa = 0;
            on_off_r.alignment = TextAnchor.UpperRight;
        }
        else
        {
            on_off_r.text = "on";
            on_off_r.alignment = TextAnchor.UpperLeft;
            als.sakasa = 1;
        }

        // Same two-state rule as the shader flag, so a missing tutorial key reads 0 and shows
        // "on".
        if (tnm >= 0)
        {
            on_off_tt.text = "on";
            tnm = 0;
            on_off_tt.alignment = TextAnchor.UpperLeft;
        }
        else
        {
            on_off_tt.text = "off";
            on_off_tt.alignment = TextAnchor.UpperRight;
            tnm = -1;
        }
        // The sliders take the folded values, because Update reads them back into als on every
        // frame.
        QUAer.value = als.qua;
        BGMer.value = als.bgmmax;
        SEer.value = als.semax;
        Shad.value = als.shd;
        rvs.value = als.sakasa;
        tuto.value = tnm;
        lngg.value = als.word;
        Shad.enabled = true;
        rvs.enabled = true;
        lngg.enabled = true;
    }

    public void  Saves()
    {
        // Writes the current als values and tnm, and PlayerPrefs.Save flushes them to storage.
        PlayerPrefs.SetInt("language", als.word);
        PlayerPrefs.SetFloat("BGMmax", als.bgmmax);
        PlayerPrefs.SetFloat("SEmax", als.semax);
        PlayerPrefs.SetFloat("Quamax", als.qua);
        PlayerPrefs.SetFloat("Shader_", als.shd);
        PlayerPrefs.SetInt("sakasa", als.sakasa);
        PlayerPrefs.SetInt("tutorial", tnm);
        PlayerPrefs.Save();
        Debug.Log("kirokusaretazoi");

    }

    void Update()
    {

        // The sliders overwrite these als fields every frame, so a change made elsewhere to these
        // fields lasts only until the next frame unless the matching slider is also changed.
        als.bgmmax = BGMer.value;
        als.semax = SEer.value;
        als.qua = QUAer.value;
        als.shd = Shad.value;
        als.sakasa =(int) rvs.value;
        als.word = (int)lngg.value;
        tnm = (int)tuto.value;

       

        // Sets the mixer's exposed "BGM" and "SE" parameters straight from the volume slider
        // values.
        mixer.SetFloat("BGM", als.bgmmax);
        mixer.SetFloat("SE", als.semax);

        if (CrossPlatformInputManager.GetButtonUp("m_c"))
        {
            Saves();
        }
         if (als.shd >=0)
        {
            on_off.text = "on";
            als.shd = 0;
            on_off.alignment = TextAnchor.UpperLeft;
        }
        else
        {
            on_off.text = "off";
            on_off.alignment = TextAnchor.UpperRight;
            als.shd = -1;
        }

        if (als.sakasa <= 0)

        {
            on_off_r.text = "off";
            als.sakasa = 0;
            on_off_r.alignment = TextAnchor.UpperRight;
        }
        else
        {
            on_off_r.text = "on";
            on_off_r.alignment = TextAnchor.UpperLeft;
            als.sakasa = 1;
        }

        

        // Folds the language into 1 or 2, so 0 or any lower value becomes Japanese.
        if (als.word <= 1)
        {
            als.word = 1;
            on_off_ln.alignment = TextAnchor.UpperRight;
        }
        else
        {
            als.word = 2;
            on_off_ln.alignment = TextAnchor.UpperLeft;
        }

        // Flips between 1 and 2; the slider is kept in sync, as its value is read back next frame.
        if (CrossPlatformInputManager.GetButtonUp("lang"))
        {
            if (als.word != 1)
            {
                als.word = 1;

            }
            else if (als.word != 2)
            {
                als.word = 2;

            }
            lngg.value = als.word;
        }

        if (tnm >= 0)
        {
            on_off_tt.text = "on";
            tnm = 0;
            on_off_tt.alignment = TextAnchor.UpperLeft;
        }
        else
        {
            on_off_tt.text = "off";
            on_off_tt.alignment = TextAnchor.UpperRight;
            tnm = -1;
        }
        // Both the language text and the toggle label show the code picked from the folded word
        // value.
        if (als.word == 1)
        {
            langName = "jpn";
        }
        else if (als.word == 2)
        {
            langName = "eng";
        }
        lang.text = langName;
        on_off_ln.text = langName;
    }
}
