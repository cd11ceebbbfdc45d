/*
 * Drives an animated help window and the first-run language and tutorial prompts. OpenAct fills
 * the window from the con list, opener just opens it, and Closer clears both the open and help
 * flags. The first-run flow starts with LangKakuni, which resets wdwcnt to 0. The first TutorNot
 * answer saves the language, updates als.word and moves on to TutKakuni; the second saves the
 * tutorial choice and starts the opening. Update sets the panel height to ady times sizey every
 * frame and keeps the width read in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class hatena : MonoBehaviour
{
    [SerializeField]
    Text tex;
    [SerializeField]
    Text title;
    Animator anim;
    [SerializeField]
    button_sounds bts;
    public Contents tutomima;
    [SerializeField]
    fader fad;
    [SerializeField]
    title_act ttl;
    int op;
    public Contents lang;
    int wdwcnt;
    [SerializeField]
    RectTransform panel;
    [SerializeField]
    float px;
    [SerializeField]
    float ady;
    [SerializeField]
    public float sizey;
    public List<Contents> con = new List<Contents>();
    void Awake()
    {
        wdwcnt = 0;
        anim = GetComponent<Animator>();
        op = PlayerPrefs.GetInt("opening");
        panel = transform.FindChild("panel").gameObject.GetComponent<RectTransform>();
        px = panel.sizeDelta.x;
    }

    void Update()
    {
        // sizey is public and reapplied every frame, so changing it resizes the panel; with ady 50
        // and sizey 3 the panel is 150 tall.
        panel.sizeDelta=new Vector2(px,ady*sizey);
    }
    public void OpenAct(int i)//それぞれのボタンが呼び出す
    {
        bts.Sounds(6);
        anim.SetBool("open", true);
        title.text = con[i].tt;//タイトルを入れる
        if (als.word <= 1)
        {
            tex.text = con[i].sss;//文章を日本語に
        }
        else
        {
            tex.text = con[i].eng;//文章を英語に
        }
    }
    public void opener()
    {
        bts.Sounds(6);
        anim.SetBool("open", true);
    }
    public void Closer()//閉じるボタンで(anim.clesrをイベントから呼び出し)
    {
        anim.SetBool("open", false);
        anim.SetBool("help", false);
    }
    /// <summary>
    /// yes stores language 2 or tutorial -1; no stores language 1 or tutorial 0, depending on which
    /// prompt wdwcnt says is showing.
    /// </summary>
    public void TutorNot(bool yes)//Sure,和 Noボタンで
    {
        if (wdwcnt <= 0)
        {
            if (yes)
            {
                PlayerPrefs.SetInt("language", 2);
            }
            else
            {
                PlayerPrefs.SetInt("language", 1);
            }
            // Read back from PlayerPrefs so the in-memory language matches the value just saved.
            als.word = PlayerPrefs.GetInt("language");
            wdwcnt++;
            TutKakuni();
        }
        else
        {
            if (yes)
            {
                PlayerPrefs.SetInt("tutorial", -1);
                fad.Openinger();
            }
            else
            {
                PlayerPrefs.SetInt("tutorial", 0);
                fad.Openinger();
            }
            ttl.GameStart();
        }
        bts.Sounds(4);
    }
    public void TutKakuni()//はい or いいえを選んだ後に表示
    {
        wdwcnt = 1;
        int op = PlayerPrefs.GetInt("opening");
        // When opening is 0 or unset, the tutorial prompt opens; otherwise the game starts
        // directly, and the prompt text is still written.
        if (op <= 0)
        {
            anim.SetBool("help", true);
            title.text = tutomima.tt;
            bts.Sounds(6);
        }
        else
        {
            fad.Starter();
            ttl.GameStart();
            bts.Sounds(4);
        }
        if (als.word <= 1)
        {
            tex.text = tutomima.sss;
        }
        else
        {
            tex.text = tutomima.eng;
        }
    }
    public void LangKakuni()//最初に言語の確認を表示する
    {
        bts.Sounds(6);
        wdwcnt = 0;
        anim.SetBool("help", true);
        title.text = lang.tt;
        if (als.word <= 1)
        {
            tex.text = lang.sss;
        }
        else
        {
            tex.text = lang.eng;
        }
        anim.SetBool("help", true);
    }
}
[System.Serializable]
public class Contents
{
    public string tt;
    [SerializeField]
    [TextArea]
    public string sss;
    [SerializeField]
    [TextArea]
    public string eng;

    /// <summary>
    /// The title tt is shown as is in both languages; only the body has Japanese and English
    /// versions.
    /// </summary>
    public Contents(string t, string s, string e)
    {
        tt = t;
        sss = s;
        eng = e;
    }
}
