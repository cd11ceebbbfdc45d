/*
 * Serializable record for one achievement: a bilingual title and description, the PlayerPrefs key
 * holding progress, the target max, whether progress is a float, and its sprite.
 */
using UnityEngine;

[System.Serializable]
public class acvData
{
    public string title;//実績のなんかあれ、日本語
    public string title_en;//実績のなんかあれ、英語
    public string save; //PlayerPrefsのキーを入れる
    public string flav; //実績説明文を入れる、日本語
    [SerializeField]
    [Multiline]
    public string flav_en;  //실적설명문을 넣다, 영어
    public int max; //ここに入れた数字の回数だけ上記のsaveが実行されたら達成
    public bool floater;  //すごく生き残った!とかみたいに実績の説明にAAA seconds コンボみたいなものを設置したい時にON!
    public Sprite ss;   //実績画面の一覧画面に表れる時の実績の画像を入れる、未達成だったらクエスチョンマークになる
    /// <summary>
    /// ss is not set here, so entries built through this constructor keep no sprite until one is
    /// assigned.
    /// </summary>
    public acvData(string t,string te,string sa,string fl,string fe,int m,bool doc)
    {
        title = t;
        title_en = te;
        save = sa;
        flav = fl;
        flav_en = fe;
        max = m;
        floater = doc;
    }
}
