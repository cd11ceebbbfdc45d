/*
 * Shows stored records in the menu scene and, in the game scene, saves a run's results to
 * PlayerPrefs. In the menu, Awake appends each saves key's value to tex, formatting the first as a
 * time; in the game scene it zeroes the static run counters and finds skill_select and starter,
 * which recording later reads.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(starter))]
public class record : MonoBehaviour
{
    [SerializeField]
    string[] saves;
    int[] nums;
    [SerializeField]
    Text tex;
    public static int bites;
    public static int sleep;
    public static int bump;
    starter str;
    skill_select sks;

    //ZENKAI
    int[] zenkai;

    void Awake()
    {
        //menu anaか
        if (Application.loadedLevelName == "menu")
            //配列の宣言
            nums = new int[saves.Length];

        if (Application.loadedLevelName == "menu")
            //セーブの数ぶん回す
            for (int i = 0; i < nums.Length; i++)
            {
                //もしIが0じゃなかったら実行
                if (i != 0)
                {
                    //PlayerPrefsをnumsに代入
                    nums[i] = PlayerPrefs.GetInt(saves[i]);
                    //裏画面にnumsに入ってる値の文をいれる
                    tex.text += (nums[i] + "\n");
                }
                else
                {
                    //PlayerPrefsから読み込んで浮動小数点型に直す。
                    float scores = PlayerPrefs.GetFloat(saves[i]);
                    //分ts
                    int min = Mathf.FloorToInt(scores / 60);
                    //秒ts
                    int sec = Mathf.FloorToInt(scores - min * 60);
                    //小数点以下ts
                    float fractions = Mathf.Floor(((scores - sec - min * 60) * 100 % 100));
                    // Example: 125.5 s gives min 2, sec 5 and fractions 50, shown as 02:05:50.
                    string tm = string.Format("{0:00}:{1:00}:{2:00}", min, sec, fractions);
                    tex.text += (tm + "\n");
                }
            }

        else if (Application.loadedLevelName == "game")
        {
            bites = 0;
            sleep = 0;
            bump = 0;
            sks = GameObject.FindGameObjectWithTag("shop").GetComponent<skill_select>();
            str = this.GetComponent<starter>();
        }

    }


    /// <summary>
    /// Loads the stored bests that recording compares against, so it must run before those
    /// comparisons.
    /// </summary>
    public void MaxZenkai()
    {
        zenkai = new int[5];
        zenkai[0] = PlayerPrefs.GetInt("maxat");
        zenkai[1] = PlayerPrefs.GetInt("maxh");
        zenkai[2] = PlayerPrefs.GetInt("maxblz");
        timern = PlayerPrefs.GetFloat("timeattack");

    }

    float timern;
    public void recording()
    {
        MaxZenkai();
        // A run counts as a death when player hp is at or below zero and otherwise as a survival;
        // menunode shows an extra row once alive reaches 1.
        if (als.plrhp <= 0)
        {
            PlayerPrefs.SetInt("death", PlayerPrefs.GetInt("death") + 1);
        }
        else
        {


            PlayerPrefs.SetInt("alive", PlayerPrefs.GetInt("alive") + 1);
            if (str.adp >= 45)
                PlayerPrefs.SetInt("trueend", PlayerPrefs.GetInt("trueend") + 1);

            // Counts a no-skill clear when sk_cnt is zero; next, the stored time attack is
            // replaced only by a smaller time.
            if (sks.sk_cnt == 0)
                PlayerPrefs.SetInt("noskill", PlayerPrefs.GetInt("noskill") + 1);

            //-----ZENKAI----
            if (timern > als.tmak)
                PlayerPrefs.SetFloat("timeattack", als.tmak);


            if (PlayerPrefs.GetInt("soulcolor") == 6)
            {
                PlayerPrefs.SetInt("awa", PlayerPrefs.GetInt("awa") + 1);
            }
        }


        // Bests only ever rise; spmax is stored times 100 as an int, so 1.25 becomes 125.
        if (zenkai[0] < als.ap)
            PlayerPrefs.SetInt("maxat", als.ap);
        if (zenkai[1] < als.plrhp_max)
            PlayerPrefs.SetInt("maxh", (int)als.plrhp_max);
        if (zenkai[2] < als.spmax * 100)
            PlayerPrefs.SetInt("maxblz", (int)(als.spmax * 100));


        // Run totals are added to the saved totals, then left for the next game-scene Awake to
        // reset.
        PlayerPrefs.SetInt("bites", PlayerPrefs.GetInt("bites") + bites);
        PlayerPrefs.SetInt("sleep", PlayerPrefs.GetInt("sleep") + sleep);
        PlayerPrefs.SetInt("bump", PlayerPrefs.GetInt("bump") + bump);

    }
}
