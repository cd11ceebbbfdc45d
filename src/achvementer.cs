/*
 * Builds the achievement list and fills a detail window when an entry is clicked. Awake
 * instantiates one button per acvData and shows its ss sprite or the hatena sprite by comparing
 * PlayerPrefs progress against max. It binds each button's index into NodeAct. NodeAct opens the
 * hatena window, tells android_back_master that page 6 is showing, and writes title, flavour text
 * and progress into the Text fields that Awake looked up under hobj. Text follows als.word: 1 or
 * less picks Japanese, 2 picks English.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
public class achvementer : MonoBehaviour
{
    [SerializeField]
    GameObject node;//実績用のボタンprefabを入れる
    [SerializeField]
    RectTransform irel;//実績の一覧を表示するtransformを入れる
    public List<acvData> ac = new List<acvData>();//実績表入れる用のactlist
    Text title;
    Text flv;
    Text seika;
    [SerializeField] Sprite hatena;
    [SerializeField] public hatena hhh;
    [SerializeField] GameObject hobj;
    [SerializeField] Image helwaku;
    [SerializeField] android_back_master adm;
    void Awake()
    {
        for (int i = 0; i < ac.Count; i++)
        {
            GameObject entry = Instantiate(node);
            entry.transform.SetParent(irel.transform, false);//nodeを生成する
            GameObject imgObj = entry.transform.FindChild("img").gameObject;
            Image im = imgObj.gameObject.GetComponent<Image>();
            Button button = entry.GetComponent<Button>();
            // For floater entries the stored value is a float, and the image appears only while it
            // is below max; int entries need a count of at least max.
            if (ac[i].floater)
            {
                if (ac[i].max > PlayerPrefs.GetFloat(ac[i].save))
                {
                    im.sprite = ac[i].ss;
                }
                else
                {
                    im.sprite = hatena;
                }
            }
            else
            {
                if (ac[i].max <= PlayerPrefs.GetInt(ac[i].save))
                {
                    im.sprite = ac[i].ss;
                }
                else
                {
                    im.sprite = hatena;
                }
            }
            // Copy of i so each lambda captures its own index rather than the shared loop
            // variable.
            int number = i;
            button.onClick.AddListener(() => NodeAct(number, ac[number].floater));
        }
        title = hobj.transform.FindChild("title").gameObject.GetComponent<Text>();
        flv = hobj.transform.FindChild("tex").gameObject.GetComponent<Text>();
        seika = hobj.transform.FindChild("seika").gameObject.GetComponent<Text>();
    }
    void Update()
    {

    }
    public void NodeAct(int number, bool acter)
    {
        hhh.opener();
        adm.NowPage(6);
        if (als.word <= 1)
        {
            flv.text = ac[number].flav;//フレーバーテキストを入れる
        }
        else if (als.word == 2)
        {
            flv.text = ac[number].flav_en;
        }
        // acter is the entry's floater flag, passed in by the listener set up in Awake.
        if (!acter)
        {
            if (ac[number].max <= PlayerPrefs.GetInt(ac[number].save))//もし実績達成していたら
            {
                helwaku.sprite = ac[number].ss;//枠に画像を入れる
                if (als.word <= 1)
                {
                    title.text = ac[number].title;//タイトルを入れる
                }
                else if (als.word == 2)
                {
                    title.text = ac[number].title_en;//タイトルを入れる
                }

            }
            else//もし実績達成していなかったら
            {
                helwaku.sprite = hatena;//枠にクエスチョンマークを入れる
                title.text = "XXXXXXXXX";//タイトルをXに
                // Only the first two entries (index 0 and 1) have their flavour text masked while
                // locked.
                if (number <= 1)
                {
                    flv.text = "XXXXXXXXX";
                }
            }
            // Shows raw progress, e.g. a saved count of 3 with max 10 gives 3/10.
            seika.text = PlayerPrefs.GetInt(ac[number].save)+"/"+ac[number].max;//実績の達成値を(何回|最大で何秒生き残った)を入れる
        }
        else
        {
            if (ac[number].max > PlayerPrefs.GetFloat(ac[number].save))
            {
                helwaku.sprite = ac[number].ss;//枠に画像を入れる
                if (als.word <= 1)
                {
                    title.text = ac[number].title;//タイトルを入れる
                }
                else if (als.word == 2)
                {
                    title.text = ac[number].title_en;//タイトルを入れる
                }

            }
            else//もし実績達成していなかったら
            {
                helwaku.sprite = hatena;//枠にクエスチョンマークを入れる
                title.text = "XXXXXXXXX";//タイトルをXに
                if (number <= 1)
                {
                    flv.text = "XXXXXXXXX";
                }
            }


            // Worked example: fl = 90.5 gives minutes 1, seconds 30, fractions (90.5 - 30 - 60) *
            // 100 = 50, shown as 01:30:50.
            float fl = PlayerPrefs.GetFloat(ac[number].save);
            int minutes = Mathf.FloorToInt(fl / 60F);
            int seconds = Mathf.FloorToInt(fl - minutes * 60);
            float fractions = Mathf.Floor(((fl - seconds - minutes * 60) * 100) % 100);
            seika.text = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fractions);//生き残った時間を入れる
        }
    }

    void Shori()
    {

    }
}
