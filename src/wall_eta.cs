/*
 * Builds an endless downward passage of walls, traps, boxes, background tiles and enemies below
 * this object, which Awake registers as als.plrt. The sidewall coroutine, started in OnEnable,
 * watches the object's height and, when the last built row is less than 2.56 units below it, asks
 * one routine for the next section: the starting rows, a level routine (level_1 to level_4), boss
 * rows, or a bonus room. Every section sets the right and left wall columns movin and lmvn, calls
 * MiniWall to bridge from the previous columns wp and lwp, and then calls WallCore once per row,
 * which advances nps. Pieces sit at x = xp + 0.34 * column and y = yp - 0.64 * row, relative to
 * this transform. Sections that run as coroutines hold cantgo true so sidewall waits for them, and
 * between sections the distance counter als.dstc decides when to swap enemy tables, change stage
 * or raise the boss alert.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通路の生成、壁の生成など
/// </summary>
public class wall_eta : MonoBehaviour
{
    /// <summary>
    /// プレハブ
    /// </summary>
    public GameObject prb;
    /// <summary>
    /// prb2 goes at both wall columns on every row Corecore builds. When a wall moves, prb goes one
    /// row up at its new column and prb3 at its old column. TrapBox uses the same three pieces for
    /// its cell.
    /// </summary>
    public GameObject prb2;
    public GameObject prb3;
    public GameObject husagi;
    public GameObject chusin;
    /// <summary>
    /// Piece MiniWall lays across a row between a wall's old and new column; Wallstarter also puts
    /// one just outside each starting wall.
    /// </summary>
    public GameObject mini;
    /// <summary>
    /// Torch prefab that TorchGene places at the passage midpoint and configures through
    /// torch.lg_outer.
    /// </summary>
    public GameObject trch_obj;
    /// <summary>
    /// Object TrapKakigo places in the widened part of its room, or alternating left and right in
    /// its wide pattern.
    /// </summary>
    public GameObject kakigo;
    /// <summary>
    /// Panel prefab; TrapBlzPanel sets each copy's blaze_panel delay so the panels run in a
    /// diagonal wave.
    /// </summary>
    public GameObject blzpnl;
    /// <summary>
    /// Switched on by level_3 whenever it is found inactive.
    /// </summary>
    public GameObject darker;
    /// <summary>
    /// Box piece stacked by Hakodene, HakoFloor and HakoStage, two half-row boxes per column.
    /// </summary>
    public GameObject hako;
    /// <summary>
    /// Placed one row under box columns on the second-to-last row of HakoStage pattern 4.
    /// </summary>
    public GameObject tflr;
    /// <summary>
    /// Centerpiece of Bonus rooms for 400 of 500 draws; mirr takes the other 100.
    /// </summary>
    public GameObject offe;
    public GameObject mirr;
    /// <summary>
    /// Placed by krmstn_krm; bnsitm is the item counterpart placed by krmstn_itm at the same spot.
    /// </summary>
    public GameObject bgkrm;
    public GameObject bnsitm;
    public GameObject ene_rm_obj;
    /// <summary>
    /// Spawner prefab; enemypopper passes its count, mode and offset to enemy_pop.Generated.
    /// </summary>
    public GameObject ene_pop;
    /// <summary>
    /// Object TrapProp places on the exit-side wall, mirrored by its x scale.
    /// </summary>
    public GameObject proper;
    /// <summary>
    /// Hazard used by TrapKanaYo and TrapKaNa, configured through kakigo_ana ptn, lag and wait.
    /// </summary>
    public GameObject kakig_ana;
    /// <summary>
    /// kowashi and tubo are the pieces kowashiGene scatters over a wall shift. Below lvp 2 only
    /// kowashi is used.
    /// </summary>
    public GameObject kowashi;
    public GameObject tubo;
    /// <summary>
    /// Pooled spike wall for Togekabeda, configured through togrkabe.
    /// </summary>
    public GameObject tgkb;
    /// <summary>
    /// Laser site placed by Lasers on a wall column, with its facing set through lasersite.muki.
    /// </summary>
    public GameObject lzst;
    /// <summary>
    /// Shield placed by LaserShield, configured through hieldls_sg.
    /// </summary>
    public GameObject l_sld;
    /// <summary>
    /// Placed at this transform's x on each of the two guard rows wallcoreguard builds.
    /// </summary>
    public GameObject walgd;
    public GameObject wmad;


    /// <summary>
    /// 背景
    /// </summary>
    [SerializeField, Header("はいけい")] public GameObject backer;

    /// <summary>
    /// ステージの量、編成
    /// </summary>
    [SerializeField] GameObject[] stgob;
    /// <summary>
    /// ステージ遷移カウンタ
    /// </summary>
    [SerializeField] int chngcnt;
    /// <summary>
    /// ステージの区切り数
    /// </summary>
    [SerializeField] int chngnum;

    /// <summary>
    /// ボーナス抽選用カウンタ
    /// </summary>
    [SerializeField] int bnc;

    /// <summary>
    /// ボーナス抽選カウント量
    /// </summary>
    [SerializeField] int bnsget;

    /// <summary>
    /// クルミジョン出現のカウント上限
    /// </summary>
    [SerializeField] int krm_stp;
    /// <summary>
    /// 子の数値
    /// </summary>
    int rand;
    /// <summary>
    /// 子の数値出力高さ制限値
    /// </summary>
    int soshoku;

    /// <summary>
    /// 子の叫びを出力するビーム制限カウントの上下部
    /// </summary>
    float pmx, ppx;
    /// <summary>
    /// 右端の通路部位置
    /// </summary>
    public int movin;

    /// <summary>
    /// カウント変数
    /// </summary>
    int oc, dc;

    /// <summary>
    /// 過去の情報記録
    /// </summary>
    int wp;
    /// <summary>
    /// Left wall column, the counterpart of movin. A passage with walls movin and lmvn has movin -
    /// lmvn - 1 interior columns; for example, 1 and -4 leave four.
    /// </summary>
    public int lmvn;
    /// <summary>
    /// 左端の通路部位置
    /// </summary>
    int l_oc, l_dc;

    /// <summary>
    /// 差分
    /// </summary>
    int rposi;
    /// <summary>
    /// Left wall column of the last built row. Corecore sets it after each row, and MiniWall,
    /// KaidanSafe and the guard compare new walls against it.
    /// </summary>
    int lwp;

    /// <summary>
    /// 通路生成プールの変数
    /// </summary>
    public float nps;
    /// <summary>
    /// 移動判別用の記録関数
    /// </summary>
    public bool move;
    /// <summary>
    /// 過去の情報記録
    /// </summary>
    float past;
    /// <summary>
    /// 初っ端通路の制御用変数
    /// </summary>
    public bool first;
    /// <summary>
    /// ギミックコードの変数。上見たら察せる
    /// </summary>
    noko nk;
    /// <summary>
    /// Saw prefab for Nokoge; nk holds the noko of the latest copy while its fields are set.
    /// </summary>
    public GameObject nko_obj;
    spiner tk;
    /// <summary>
    /// Spinner prefab for Togekuru; tk holds the spiner of the latest copy.
    /// </summary>
    public GameObject toge_obj;
    line_spark li;
    /// <summary>
    /// Line prefab for Lineflo; li holds the line_spark of the latest copy.
    /// </summary>
    public GameObject liner_obj;
    presser pre;
    /// <summary>
    /// Press object PressGene places at a fixed offset from the transform.
    /// </summary>
    public GameObject press_obj;
    pancher pa;
    /// <summary>
    /// Puncher prefab for Panc; pa holds the pancher of the latest copy.
    /// </summary>
    public GameObject punch_obj;
    c_sign cs;
    public GameObject[] sign_obj;
    enemy_pop ep;
    torch tr;
    kakigo_ana kaan;
    togrkabe tgb;
    lasersite ls_;
    hieldls_sg _sl;

    /// <summary>
    /// キャンバス
    /// </summary>
    Transform cui;
    /// <summary>
    /// blaze_panel of the panel last placed by TrapBlzPanel.
    /// </summary>
    blaze_panel bp;

    /// <summary>
    /// テスト時のみ有効
    /// </summary>
    [SerializeField] bool testp;
    /// <summary>
    /// ステージ番手デバッグ用
    /// </summary>
    [SerializeField] int lvp;
    /// <summary>
    /// ステージ遷移量
    /// </summary>
    [SerializeField] int stcng;
    /// <summary>
    /// 敵の出現可否を判定する変数
    /// </summary>
    int[] enen;
    /// <summary>
    /// 敵のラッシュ用配列
    /// </summary>
    int[] raidn;
    /// <summary>
    /// 敵のラッシュ用黄砂掛けカウント数
    /// </summary>
    int rdcnt;
    /// <summary>
    /// Enemy table from the object tagged system. Entries give prf (the pooled prefab) and kabe
    /// (how e_gene places it). Awake reads tribe and num from the entries to fill lem.
    /// </summary>
    enemyDataBase edb;
    /// <summary>
    /// 敵ラッシュ判定
    /// </summary>
    bool era;
    /// <summary>
    /// 敵のラッシュ用カウント
    /// </summary>
    int ercnt;
    /// <summary>
    /// 敵のラッシュ用の番号
    /// </summary>
    int ernum;
    /// <summary>
    /// 敵の出現回数
    /// </summary>
    int negn;

    /// <summary>
    /// Value of als.dstc when the enemy table last advanced; sidewall steps the stage when als.dstc
    /// - paster reaches stcng.
    /// </summary>
    float paster;

    /// <summary>
    /// Alert object BossAlert places one row below the last row it builds.
    /// </summary>
    [SerializeField] GameObject aleart;
    [SerializeField] GameObject boss;
    /// <summary>
    /// BGM変更スクリプト
    /// </summary>
    bgm_changer bgc;

    /// <summary>
    /// とりあえずにクルミジョン背景の生成で使うと思う変数
    /// </summary>
    [SerializeField] int scn;
    /// <summary>
    /// 生成対象エネミーの何番に対象が居るか
    /// </summary>
    int lvgn;
    /// <summary>
    /// 生成対象エネミーの乱数値
    /// </summary>
    int lmlt;
    /// <summary>
    /// 雨の日変更bg対応
    /// </summary>
    [SerializeField] Sprite[] stgnmbg;
    /// <summary>
    /// 二重防止用
    /// </summary>
    bool bgact;
    /// <summary>
    /// Background tile most recently placed by BackGene. It is kept across calls, so the stage
    /// sprite check at the end of BackGene may see a tile from an earlier row.
    /// </summary>
    GameObject bgg;
    /// <summary>
    /// 開始時判用
    /// </summary>
    [SerializeField] bool cantgo;

    /// <summary>
    /// genecnt counts corridor sections since the last trap in the level routines; ptn_ alternates
    /// level_2's two trap tables.
    /// </summary>
    int genecnt, ptn_;
    /// <summary>
    /// Counts level_3 calls since the last torch.
    /// </summary>
    int trcder;
    /// <summary>
    /// Traps placed since the corridor counter was last reset in level_3 and level_4.
    /// </summary>
    int trapg;

    /// <summary>
    /// xp and yp offset every column and row from this transform. Column c sits at x = xp + 0.34 *
    /// c and row n at y = yp - 0.64 * n; for example, column -4 is at -0.85 and row 3 at -4.48.
    /// </summary>
    float xp = 0.51f;
    float yp = -2.56f;
    /// <summary>
    /// num of every database enemy with tribe 0, filled in Awake; LivedGene picks from its first
    /// three entries.
    /// </summary>
    public List<int> lem = new List<int>();

    /// <summary>
    /// Runs before OnEnable. It finds the BGM changer, the canvas transform and the enemy database,
    /// registers this transform as als.plrt, sets the starting level from lvp and loads that
    /// level's first enemy table.
    /// </summary>
    private void Awake()
    {
        // sidewall only starts a level section while cantgo is false; each coroutine section
        // raises it again until its last row is built.
        cantgo = false;
        // With bgact false, the first background tile BackGene places takes the stage sprite
        // stgnmbg[lvp].
        bgact = false;

        // Each lookup needs an object with the tag and component; if the tag finds nothing,
        // GetComponent is called on null and throws here.
        bgc = GameObject.FindGameObjectWithTag("bgmmanager").GetComponent<bgm_changer>();
        cui = GameObject.FindGameObjectWithTag("Respawn").transform;
        edb = GameObject.FindGameObjectWithTag("system").GetComponent<enemyDataBase>();
        //Player参照
        als.plrt = this.transform;//Player.transformを検索

        //通路変更カウンターイニシャル化

        chngcnt = 0;

        // first false makes the next generation pass in sidewall call Wallstarter instead of a
        // level routine.
        first = false;
        // als.lvl mirrors lvp and is what the stage progression in sidewall compares against 3.
        als.lvl = lvp;
        era = false;
        // negn starts one below lvp * 3, so the Ene_lived call below lands on table lvp * 3; for
        // example, lvp 1 gives negn 3 and the case 3 table.
        negn = -1 + lvp * 3;
        Ene_lived();
        // LivedGene indexes lem with Random.Range(0, 3), so the database needs at least three
        // tribe 0 entries.
        for (int i = 0; i < edb.ene.Count; i++)
        {
            if (edb.ene[i].tribe == 0)
            {
                lem.Add(edb.ene[i].num);
            }
        }
    }
    void Start()
    {
        // A scn of 5 makes sidewall's bonus turns build a krmstn_krm room directly instead of
        // going through Krmstn_g.
        scn = GetComponent<soul_color>().num;
    }

    private void OnEnable()
    {
        // Each enable starts generation again from row 0 and distance mark 0 and launches a new
        // sidewall loop.
        nps = 0;
        paster = 0;
        StartCoroutine(nameof(sidewall));
        bnc = 0;
        genecnt = 0;
        RaidCnt();
    }
    /// <summary>
    /// Closes the current stage. It narrows the passage in two steps, drops the stage object
    /// stgob[lvp] at the last built row, then jumps six rows before building on under the next lvp.
    /// </summary>
    void StageChanger()
    {
        //BGM一時停滞
        bgc.BGMstop();
        //最終処理
        lmvn = -5; movin = 2; MiniWall();
        // One row at 2/-5, then 1/-4 for three rows.
        for (int b = 0; b < 1; b++) { WallCore(0); }
        lmvn = -4; movin = 1;
        MiniWall();
        for (int c = 0; c < 3; c++) { WallCore(0); }

        // stgob needs an entry for every lvp at which this runs. The object goes at the
        // transform's x on row nps, z 1.2.
        ObjectPool.instance.GetGameObject(stgob[lvp], transform.position + new Vector3(0.0f, -0.64f * nps + yp, 1.2f), Quaternion.Euler(0f, 0f, 0f));


        // After the WallCore calls, wp already equals movin, so these lines only count one more
        // unchanged row (oc++, dc = 0) on each side, the same counters Corecore keeps.
        if (movin != wp) { oc = 0; dc++; } else { oc++; dc = 0; } wp = movin;
        if (lmvn != lwp) { l_oc = 0; l_dc++; } else { l_oc++; l_dc = 0; } lwp = lmvn;
        lvp++;
        als.lvl = lvp;
        // nps jumps by six with no walls placed. The next WallCore resumes below with wp and lwp
        // still at 1/-4, so no shift pieces are drawn.
        nps += 6;
        chngcnt = 0;
        for (int i = 0; i < 3; i++)
        {//次に備えた
            WallCore(0);
        }
        // Lets BackGene paint the new stage's sprite (lvp was just raised) on one tile.
        bgact = false;
    }


    /// <summary>
    /// Prepares the boss level. It narrows to 1/-4, stops any rush, marks als.bsapr so sidewall
    /// does not call it again, builds ten rows and places the alert. lvp then moves on, and at lvp
    /// 4 sidewall builds only plain boss rows.
    /// </summary>
    void BossAlert()
    {
        lmvn = -4; movin = 1;
        era = false;
        ercnt = 0;
        MiniWall();
        als.bsapr = true;

        for (int i = 0; i < 10; i++)
        {//次に備えた
            WallCore(0);
        }
        // The alert sits on column 1 (the right wall), one row below the last built row.
        ObjectPool.instance.GetGameObject(aleart, transform.position + new Vector3(xp + (0.34f + 0f), -0.64f * (nps + 1) + yp + 0.04f, 1.2f), transform.rotation);

        lvp++; als.lvl = lvp;
        chngcnt = 0;



    }
    /// <summary>
    /// 敵の生成判別
    /// </summary>
    void Ene_lived()
    {
        // Each call advances negn and picks an enen table of database indices. e_gene samples a
        // table uniformly, so an index listed twice (18 in case 9, 34 in case 10) is twice as
        // likely. Values past 11 match no case and keep the last table.
        negn++;
        switch (negn)
        {
            case 0:
                enen = new int[5];
                enen[0] = 0;
                enen[1] = 1;
                enen[2] = 2;
                enen[3] = 36;
                enen[4] = 18;
                break;
            case 1:
            case 2:
                enen = new int[5];
                enen[0] = 0;
                enen[1] = 1;
                enen[2] = 36;
                enen[3] = 12;
                enen[4] = 18;
                break;

            case 3:
            case 4:
                enen = new int[8];
                enen[0] = 13;
                enen[1] = 36;
                enen[2] = 17;

                enen[3] = 11;

                enen[4] = 9;

                enen[5] = 34;
                enen[6] = 27;
                enen[7] = 0;
                break;

            case 5:
                enen = new int[7];
                enen[0] = 6;
                enen[1] = 0;
                enen[2] = 27;

                enen[3] = 11;
                enen[4] = 9;

                enen[5] = 38;
                enen[6] = 0;
                break;

            case 6:
                enen = new int[8];
                enen[0] = 8;
                enen[1] = 14;
                enen[2] = 29;

                enen[3] = 38;
                enen[4] = 12;

                enen[5] = 22;
                enen[6] = 28;
                enen[7] = 0;
                break;
            case 7:
            case 8:
                enen = new int[8];
                enen[0] = 8;
                enen[1] = 14;
                enen[2] = 29;

                enen[3] = 38;
                enen[4] = 24;

                enen[5] = 22;
                enen[6] = 28;
                enen[7] = 0;
                break;
            case 9:
                enen = new int[8];
                enen[0] = 0;
                enen[1] = 18;
                enen[2] = 12;

                enen[3] = 34;
                enen[4] = 24;

                enen[5] = 35;
                enen[6] = 7;
                enen[7] = 18;
                break;

            case 10:
                enen = new int[8];
                enen[0] = 23;
                enen[1] = 34;
                enen[2] = 12;

                enen[3] = 34;
                enen[4] = 28;

                enen[5] = 35;
                enen[6] = 7;
                enen[7] = 0;
                break;
            case 11:
                enen = new int[8];
                enen[0] = 23;
                enen[1] = 34;
                enen[2] = 12;

                enen[3] = 34;
                enen[4] = 28;

                enen[5] = 35;
                enen[6] = 7;
                enen[7] = 0;
                break;
        }
    }
    void RaidCnt()
    {
        // 96 draws (0 to 95) set rdcnt to 10. The other four give 50 + 220..299 + nps, that is 270
        // to 349 plus the current row.
        int raidrun = Random.Range(0, 100);
        if (raidrun <= 95)
        {
            rdcnt = 10;
        }
        else
        {
            rdcnt = 50 + Random.Range(0 + 220, 150 + 150) + (int)nps;
        }
    }

    /// <summary>
    /// Generation loop that runs for as long as the component is enabled. Each pass samples the
    /// object's height, and when more rows are needed it builds one section and waits for any
    /// coroutine section to finish. It then checks the travelled distance for stage steps.
    /// </summary>
    private IEnumerator sidewall()
    {
        WaitForSeconds wa = new WaitForSeconds(0.03f);
        WaitForSeconds wa_2 = new WaitForSeconds(5f);
        while (true)
        {
            // past is sampled before a 0.03 s wait and compared after it, so a section is only
            // built while the object's y is changing.
            past = als.plrt.position.y;
            yield return wa;
            if (past != als.plrt.position.y && move == false)
            {
                // -0.64 * nps is the offset of the last built row. For example, nps 10 gives -6.4;
                // with y at -4.0 the difference is -2.4, which is above -2.56, so a section is
                // built.
                if (-0.64f * nps - als.plrt.position.y > -2.56f)
                {
                    // move stays true through the continue below, so the next pass skips this
                    // block and only clears it; sections are built at most every other pass.
                    move = true;
                    if (first == false)
                    {
                        Wallstarter();
                    }
                    else if (testp)
                    {
                        // Test mode builds only Ep_box rooms, with enemy 4 when cvb is below 50
                        // and enemy 7 otherwise, five spawns each, with offset (3, 5).
                        int cvb = Random.Range(0, 100);
                        int randa = Random.Range(0, 150);
                        int enemynum = 0;
                        if (cvb < 50)
                        {
                            enemynum = 4;
                        }
                        else
                        {
                            enemynum = 7;
                        }
                        Ep_box(enemynum,5, 2, new Vector3(3f,5f));
                        yield return null;
                    }
                    else

                    {
                        // After bnsget + 1 level sections (counted in bnc), one bonus turn
                        // replaces the level routine. Three turns in a row build krm rooms, the
                        // fourth builds a Bonus room, then krm_stp starts over.
                        if (bnc > bnsget)
                        {
                            bnc = 0;
                            if (krm_stp < 3)//リスク×3
                            {
                                if (scn != 5)
                                {
                                    Krmstn_g();
                                }
                                else
                                {
                                    // For scn 5 the walls are clamped as in Krmstn_g (right -3..1,
                                    // left -4..0), but no plain row is built before the room.
                                    int rr = Mathf.Clamp(movin, -3, 1);
                                    int ll = Mathf.Clamp(lmvn, -4, 0);
                                    movin = rr;
                                    lmvn = ll;
                                    krmstn_krm(rr, ll);
                                }
                                krm_stp++;
                            }
                            else//リターン×１ リスク
                            {
                                Bonus();
                                krm_stp = 0;

                            }
                        }
                        else
                        {
                            if (!cantgo)
                            {
                                // bnc grows only on levels 0 to 3, so bonus turns never come on
                                // the boss levels 4 and 5.
                                if (lvp == 0) { level_1(); bnc += 1; }
                                else if (lvp == 1) { level_2(); bnc += 1; }
                                else if (lvp == 2) { level_3(); bnc += 1; }
                                else if (lvp == 3) { level_4(); bnc += 1; }
                                else if (lvp == 4)
                                {
                                    // Boss levels keep a fixed corridor, 1/-4 on level 4 and 2/-5
                                    // on level 5, three rows per pass.
                                    movin = 1;
                                    lmvn = -4;
                                    for (int i = 0; i < 3; i++)
                                    {
                                        MiniWall();
                                        WallCore(0);

                                    }
                                }//ボス階層
                                else if (lvp == 5)
                                {
                                    movin = 2;
                                    lmvn = -5;
                                    for (int i = 0; i < 3; i++)
                                    {
                                        MiniWall();
                                        WallCore(0);
                                    }
                                }//ボス階層
                            }
                        }
                        yield return null;

                        // Waits until the section coroutine clears cantgo, so distance and stage
                        // steps are only checked between complete sections.
                        while (true)
                        {
                            yield return null;
                            if (!cantgo)
                            {
                                break;
                            }
                            yield return null;
                        }
                        yield return null;
                        //ステージ解放処理
                        if (stcng * 1 <= als.dstc - paster)
                        {
                            // Each time als.dstc has grown by stcng since paster, the enemy table
                            // advances and chngcnt counts one step. After chngnum steps the stage
                            // changes below level 3, or the boss alert fires once at level 3.
                            Ene_lived();
                            paster = als.dstc;
                            chngcnt++;

                            if (chngnum <= chngcnt)
                            {
                                if (als.lvl < 3)
                                {
                                    StageChanger();
                                }
                                else
                                {
                                    if (als.lvl == 3 && !als.bsapr)
                                    {
                                        BossAlert();
                                    }
                                }
                            }

                        }

                    }
                    // The wait and continue skip the move = false at the loop's end.
                    yield return new WaitForSeconds(0.1f);
                    yield return null;
                    continue;

                }

            }
            move = false;
            yield return null;
        }
    }
    /// <summary>
    /// Spawns one wandering enemy from lem every lmlt + 1 calls. lvgn counts up to lmlt, then
    /// resets, and lmlt is redrawn as 2 to 6; the first call spawns because both start at 0. The
    /// enemy goes at a random x inside the walls, up to a row above or below row nps + 1.
    /// </summary>
    void LivedGene(int enenumber)
    {
        if (lvgn >= lmlt)
        {
            lvgn = 0;
            lmlt = Random.Range(2, 7);

            ObjectPool.instance.GetGameObject(edb.ene[lem[enenumber]].prf,
        transform.position + new Vector3(xp +
        (0.34f * Random.Range((float)(lmvn + 1), (float)(movin - 1)))
        , -0.64f * (nps + 1 + Random.Range(-1f, 1f)) + yp + 0.04f,
        -1.2f), Quaternion.Euler(0f, 0f, 0f));
        }
        else
        {
            lvgn++;
        }
    }
    /// <summary>
    /// ラッシュ抽選処理
    /// </summary>
    void RaifAct()
    {
        // A raif of 0 or 1 (2 of 150 draws) starts a raid of database enemy 1.
        int raif = Random.Range(0, 150);
        if (raif <= 1)
        {
            enemyRaid(1);
        }

    }
    /// <summary>
    /// Level 0 routine. It builds a run of WallGene sections with enemies until genecnt passes a
    /// limit of 4 to 7, redrawn each call. It then places one trap picked from pick and resets
    /// genecnt.
    /// </summary>
    void level_1()
    {
        raidn = new int[2];
        raidn[0] = (int)enemy_type.zonbii;
        raidn[1] = (int)enemy_type.pakkuman;

        int srun = Random.Range(0, 100);
        if (genecnt < 4 + Random.Range(0, 4))
        {
            // StartCoroutine runs WallGene up to its first yield, so movin and lmvn are already
            // the new walls when e_gene reads them, while nps is still the last built row.
            StartCoroutine(WallGene(2, -2));
            genecnt++;

            // srun 0 to 70 (71%) spawns one enemy, 90 to 99 spawns a few, and 71 to 89 spawns
            // none.
            if (srun <= 70)
            {
                e_gene(Random.Range(0, enen.Length));
            }
            else if (srun >= 90)
            {
                // The loop bound is redrawn on every pass, so the count is 0 with chance 1/4, 1
                // with 3/8, 2 with 9/32 and 3 with 3/32.
                for (int i = 0; i < Random.Range(0, 4); i++)
                {
                    e_gene(Random.Range(0, enen.Length));
                }
            }


            RaifAct();

        }
        else
        {
            // Out of 190 draws: 65 spike trap, 65 saw trap, 15 side spikes, 15 propeller plus an
            // enemy, 20 press and 10 box floor.
            int pick = Random.Range(0, 190);
            if (pick < 65)
            {
                StartCoroutine(TrapToge(0.8f));
            }
            else if (pick >= 65 && pick < 130)
            {
                StartCoroutine(TrapNoko(4));
            }
            else if (pick >= 130 && pick < 145)
            {
                StartCoroutine(TogeSide(false, 0.8f));
            }
            else if (pick >= 145 && pick < 160)
            {
                TrapProp();
                e_gene(Random.Range(0, enen.Length));

            }
            else if (pick >= 160 && pick < 180)
            {
                StartCoroutine(TrapPress());
            }
            else
            {
                StartCoroutine(HakoFloor(Random.Range(0, 3), 0));
            }
            // Gives a 1 in 150 chance per trap to start a rush of enemy 30 or 31 lasting 15 to 19
            // rows.
            RashActer(150, 20, 30, 31);
            genecnt = 0;
            if (srun <= 30)
            {
                e_gene(Random.Range(0, enen.Length));
            }
            else if (srun >= 94)
            {
                for (int i = 0; i < Random.Range(0, 4); i++)
                {
                    e_gene(Random.Range(0, enen.Length));
                }
            }

        }
    }

    /// <summary>
    /// Level 1 routine. It builds 3 or 4 WallGene sections with enemies and wandering enemies, then
    /// traps from two alternating tables.
    /// </summary>
    void level_2()
    {
        raidn = new int[3];
        raidn[0] = (int)enemy_type.zonbii;
        raidn[1] = (int)enemy_type.gumin;
        raidn[2] = (int)enemy_type.kabunma;

        int rand = Random.Range(0, 100);
        if (genecnt < Random.Range(3, 5))
        {
            StartCoroutine(WallGene(2, -2));
            genecnt++;
            if (rand <= 70)
            {
                e_gene(Random.Range(0, enen.Length));
                // LivedGene spawns only on some calls, so corridor rows add a wanderer every few
                // sections.
                LivedGene(Random.Range(0, 3));
            }
            else if (rand >= 90)
            {
                for (int i = 0; i < Random.Range(1, 3); i++)
                {
                    e_gene(Random.Range(0, enen.Length));
                    LivedGene(Random.Range(0, 3));
                }
            }


            RaifAct();
        }
        else
        {
            int pick = Random.Range(0,280);
            // The first table (ptn_ 0) leaves genecnt as it is. The next call therefore builds
            // another trap from the second table, unless genecnt is 3 and the redrawn limit is 4.
            // The second table then resets genecnt and ptn_.
            if (ptn_ == 0)
            {
                ptn_++;
                if (pick < 40)
                {
                    StartCoroutine(TogeSide(false, 0.8f));
                }
                else if (pick >= 40  && pick < 100)
                {
                    StartCoroutine(TrapNoko(3));
                }
                else if(pick >= 100 && pick < 130)
                {
                    // Draws 111 to 129 give the thin passage with a weirdDarkness on each wall;
                    // 100 to 110 give TrapLine. WallThin has set the walls before its first yield,
                    // so the two enemies sit against the new walls, one row above the last built
                    // row.
                    if (pick > 110)
                    {
                        StartCoroutine(WallThin(0));
                        ObjectPool.instance.GetGameObject(edb.ene[(int)enemy_type.weirdDarkness].prf, transform.position + new Vector3(xp + (0.34f * (lmvn + 0.5f)) + 0.02f, -0.64f * (nps - 1f) + yp, 0f), Quaternion.Euler(0f, 0f, 90f));
                        ObjectPool.instance.GetGameObject(edb.ene[(int)enemy_type.weirdDarkness].prf, transform.position + new Vector3(xp + (0.34f * (movin - 0.5f)) - 0.02f, -0.64f * (nps - 1f) + yp, 0f), Quaternion.Euler(0f, 0f, -90f));

                    }
                    else
                    {
                        TrapLine();
                    }
                }
                else if (pick >= 130 && pick < 190)
                {
                    TrapKakigo(0);
                }
                else if(pick >= 190 && pick <250)
                {
                    TrapTokabe(3);
                }
                else
                {
                    StartCoroutine(HakoFloor(Random.Range(0, 3), 2));
                }
            }
            else
            {
                if (pick < 40)
                {
                    StartCoroutine(TogeSide(false, 0.8f));
                }
                else if (pick >= 40 && pick < 100)
                {
                    StartCoroutine(TrapNoko(3));
                }
                else if (pick >= 100 && pick < 130)
                {
                    if (pick > 110)
                    {
                        StartCoroutine(WallThin(0));
                        ObjectPool.instance.GetGameObject(edb.ene[(int)enemy_type.weirdDarkness].prf, transform.position + new Vector3(xp + (0.34f * (lmvn + 0.5f)) + 0.02f, -0.64f * (nps - 1f) + yp, 0f), Quaternion.Euler(0f, 0f, 90f));
                        ObjectPool.instance.GetGameObject(edb.ene[(int)enemy_type.weirdDarkness].prf, transform.position + new Vector3(xp + (0.34f * (movin - 0.5f)) - 0.02f, -0.64f * (nps - 1f) + yp, 0f), Quaternion.Euler(0f, 0f, -90f));

                    }
                    else
                    {
                        TrapLine();
                    }
                }
                else if (pick >= 130 && pick < 190)
                {
                    StartCoroutine(TrapPunch());
                }
                else if (pick >= 190 && pick < 250)
                {
                    TrapBlzPanel(0);
                }
                else
                {
                    StartCoroutine(HakoFloor(Random.Range(0, 3), 2));
                }
                genecnt = 0;
                ptn_ = 0;
            }

            RashActer(150, 20, 30, 31);


            // After a trap, 0 to 50 spawns one enemy plus a LivedGene call, and 94 to 99 spawns
            // one to three of each. The redrawn bound gives 1, 2 or 3 with chances 1/3, 4/9 and
            // 2/9.
            if (rand <= 50)
            {
                e_gene(Random.Range(0, enen.Length));
                LivedGene(Random.Range(0, 3));
            }
            else if (rand >= 94)
            {
                for (int i = 0; i < Random.Range(1, 4); i++)
                {
                    e_gene(Random.Range(0, enen.Length));
                    LivedGene(Random.Range(0, 3));
                }
            }

        }
    }
    /// <summary>
    /// Level 2 routine. It switches on darker and builds corridor sections while genecnt is below 3
    /// or 4, then a trap from lv3_ptn. It adds a torch when trcder reaches a fresh draw of 5 to 11.
    /// </summary>
    void level_3()
    {
        raidn = new int[3];
        raidn[0] = (int)enemy_type.pakkuman;
        raidn[1] = (int)enemy_type.atFieldMatadaha;
        raidn[2] = (int)enemy_type.nooto;

        if (darker.activeInHierarchy == false) { darker.SetActive(true); }

        int rand = Random.Range(0, 100);

        if (genecnt < Random.Range(3, 5))
        {
            // Each branch first runs KaidanSafe against the previous walls. Draws below 60 build a
            // WallGene section. 60 to 99 build a box stage of pattern 0 to 4 with one spinner:
            // Random.Range(3, 3 + chngcnt) gives 3 when chngcnt is 0, otherwise up to 2 + chngcnt.
            if (rand < 50)
            {
                KaidanSafe();
                StartCoroutine(WallGene(2, -2));
                genecnt++;
            }
            else if (rand >= 50 && rand < 60)
            {
                KaidanSafe();
                StartCoroutine(WallGene(2, -2));
                genecnt++;
            }
            else
            {
                KaidanSafe();
                HakoStage(Random.Range(0, 5), 0);
                Togekuru(0, Random.Range(3, 3 + chngcnt), 2f, 0.8f, 0.16f, 1.60f, -1, 0f);
                genecnt++;
                WallCore(0);
            }


            int rad = Random.Range(0, 100);
            if (rad <= 60)
            {
                e_gene(Random.Range(0, enen.Length));
                LivedGene(Random.Range(0, 3));
            }
            else if (rad >= 90)
            {
                for (int i = 0; i < Random.Range(1, 3); i++)
                {
                    e_gene(Random.Range(0, enen.Length));
                    LivedGene(Random.Range(0, 3));
                }
            }
            trapg = 0;
            RaifAct();
        }
        else
        {
            // pick 0..144 picks the trap within whichever of lv3_ptn's two tables is drawn.
            int pick = Random.Range(0, 145);
            lv3_ptn(pick);
            if (rand <= 40)
            {
                e_gene(Random.Range(0, enen.Length));
                LivedGene(Random.Range(0, 3));
            }
            else if (rand >= 94)
            {
                for (int i = 0; i < Random.Range(1, 4); i++)
                {
                    e_gene(Random.Range(0, enen.Length));
                    LivedGene(Random.Range(0, 3));
                }
            }
            trapg++;
            // trapg is at least 1 here and Random.Range(0, 2) at most 1, so the reset comes after every trap.
            if (trapg >= Random.Range(0, 2))
            { genecnt = 0; trapg = 0; }
        }
        // trcder is compared against a new 5 to 11 draw on every call, so the gap between torches
        // varies.
        if (trcder >= Random.Range(5, 12))
        {
            TorchGene(false);
            trcder = 0;

        }
        else
        { trcder++; }

        // Gives a 1 in 120 chance per call to start a rush; with num_1 and num_2 both 32, the
        // enemy is always 32, dropped from above the camera.
        RashActer(120, 20, 32, 32);
    }
    /// <summary>
    /// Picks one of two trap tables at even odds, then the trap by rr. Draws of 0 to 144 cover
    /// every branch of both tables.
    /// </summary>
    void lv3_ptn(int rr)
    {
        switch (Random.Range(0, 2))
        {
            case 0:
                {
                    if (rr < 70)
                    {
                        StartCoroutine(TogeSide(false, 0.8f));
                    }
                    else if (rr >= 70 && rr < 130)
                    {
                        // Random.Range(0, 1) is always 0 and Random.Range(4, 5) always 4, so this
                        // is pattern 0 with four rows and a lag base of 4 to 6.
                        TrapKanaYo(Random.Range(0, 1), Random.Range(4, 7), Random.Range(4, 5));
                    }
                    else if (rr >= 130 && rr < 145)
                    {
                        TorchGene(false);
                        TrapTokabe(3);
                    }

                }
                break;
            case 1:
                {
                    if (rr < 45)
                    {
                        TrapNaNo(3);
                    }
                    else if (rr >= 45 && rr < 90)
                    {
                        int rrr = Random.Range(0, 100);
                        TrapLine();
                        // lx equals hx for each saw, so its x is fixed 0.48 inside its wall; ly
                        // and hy are 4.48 and 0.64, swapped between the right and the left saw.
                        Nokoge(xp + 0.34f * movin - 0.48f, xp + 0.34f * movin - 0.48f, 0.64f * 7, 0.64f, 0.5f, 0.2f, 1);
                        Nokoge(xp + 0.34f * lmvn + 0.48f, xp + 0.34f * lmvn + 0.48f, 0.64f, 0.64f * 7, 0.5f, 0.2f, 1);

                    }
                    else if (rr >= 90 && rr < 110)
                    {
                        TrapBlzPanel(Random.Range(0, 3));
                    }
                    else if (rr >= 110 && rr < 130)
                    {
                        TrapTokabe(3);
                    }

                    else if (rr >= 130)
                    {
                        TrapKaNa(0, 2, Random.Range(2, 4));
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Level 3 routine. It builds 4 or 5 corridor sections (WallGene, a box stage, or the
    /// small-spike section togechibi) with enemies, then a trap from lv4_ptn.
    /// </summary>
    void level_4()
    {
        raidn = new int[3];
        raidn[0] = (int)enemy_type.pakkuman;
        raidn[1] = (int)enemy_type.atFieldMatadaha;
        raidn[2] = (int)enemy_type.nooto;
        
        int rand = Random.Range(0, 100);
        if (genecnt < Random.Range(4, 6))//通路設置　
        {
            if (rand < 50)
            {
                
                int rad = Random.Range(0, 100);
                int radh = Random.Range(0, 100);
                // radh 0 to 70 (71%) builds a WallGene section; the rest build a box stage with
                // one spinner and a row.
                if (radh <= 70)
                {
                    StartCoroutine(WallGene(2, -2));
                }
                else
                {
                    HakoStage(Random.Range(0, 5), 0);
                    Togekuru(0, Random.Range(3, 3 + chngcnt), 2f, 0.8f, 0.16f, 1.60f, -1, 0f);
                    genecnt++;
                    WallCore(0);
                }
                if (rad <= 70)
                {
                    e_gene(Random.Range(0, enen.Length));
                    LivedGene(Random.Range(0, 3));
                }
                else if (rad >= 90)
                {
                    // Random.Range(1, 1) returns 1, so this loop runs exactly once; draws 90 to 99
                    // also add a torch.
                    for (int i = 0; i < Random.Range(1, 1); i++)
                    {
                        e_gene(Random.Range(0, enen.Length));
                        LivedGene(Random.Range(0, 3));
                    }
                    TorchGene(false);
                }
                
                RaifAct();
            }
            else if (rand >= 50 && rand < 100)
            {
                // togechibi raises cantgo, so sidewall waits for its rows before checking the
                // stage.
                StartCoroutine(togechibi());
                int rad = Random.Range(0, 100);
                if (rad <= 70)
                {
                    e_gene(Random.Range(0, enen.Length));
                }
                else if (rad >= 90)
                {
                    for (int i = 0; i < Random.Range(1, 1); i++)
                    {
                        e_gene(Random.Range(0, enen.Length));
                    }
                }
            }
            // The box-stage branch has already counted once, so that path adds two to genecnt.
            genecnt++;
        }
        else
        {

            int patto = Random.Range(0, 2);

            int pick = Random.Range(0, 220);
            // The second argument picks lv4_ptn's table at even odds; pick 0..219 picks the trap
            // within it.
            lv4_ptn(pick, Random.Range(0, 2));
            if (rand <= 50)
            {
                e_gene(Random.Range(0, enen.Length));
                LivedGene(Random.Range(0, 3));
            }
            else if (rand >= 94)
            {
                for (int i = 0; i < Random.Range(1, 2); i++)
                {
                    e_gene(Random.Range(0, enen.Length));
                    LivedGene(Random.Range(0, 3));
                }
            }
            trapg++;
            if (trapg >= Random.Range(0, 2))
            { genecnt = 0; trapg = 0; }
        }

        // Gives a 1 in 60 chance per call to start a rush; the enemy is always 33, entering from
        // beside or above the camera.
        RashActer(60, 2, 33, 33);
    }
    /// <summary>
    /// Level 3 trap tables. pp chooses the table and rr (0 to 219) the trap, and some traps build
    /// several sections in a row.
    /// </summary>
    void lv4_ptn(int rr,int pp)
    {
        switch (pp)
        {
            case 0:
                {
                    if (rr < 80)
                    {
                        TrapNaNo(3);
                    }
                    else if (rr >= 80 && rr < 130)
                    {
                        int r = Random.Range(0, 100);

                        if (r < 50)
                        {
                            // r below 50 gives enemy 5, 51 to 74 enemy 16, and 50 or 75 to 99
                            // enemy 3, because a draw of 50 fails both tests.
                            Ep_pipe(5, 3, 1, new Vector3(0f, -0.64f * 3f),Random.Range(0,3));

                        }
                        else if (r > 50 && r < 75)
                        {
                            Ep_pipe(16, 3, 1, new Vector3(0f, 0.64f), Random.Range(0, 3));
                        }
                        else
                        {
                            Ep_pipe(3, 3, 1, new Vector3(0f, 0.64f), Random.Range(0, 3));
                        }

                        // Each saw has a fixed x 0.16 inside its wall and ly, hy of 3.84 and 0,
                        // swapped between the two.
                        Nokoge(xp + 0.34f * movin - 0.16f, xp + 0.34f * movin - 0.16f, 0.64f * 6, 0f, 0.5f, 0.2f, 1);
                        Nokoge(xp + 0.34f * lmvn + 0.16f, xp + 0.34f * lmvn + 0.16f, 0f, 0.64f * 6, 0.5f, 0.2f, 1);
                    }
                    else if(rr >= 130 && rr < 145)
                    {
                        StartCoroutine(TrapNoko(Random.Range(2,4)));
                    }
                    else if (rr >= 145 && rr < 220)
                    {
                        int rrr = Random.Range(0, 100);
                        int rrrr = Random.Range(0, 150);
                        int enemynum = 0;
                        if (rrr < 50)
                        {
                            enemynum = 4;
                        }
                        else
                        {
                            enemynum = 7;
                        }
                        // The right wall goes to -3..1 with the left three columns away for one
                        // row, then Ep_box steps on from there.
                        movin = Random.Range(-3, 2);

                        lmvn = movin - 3;
                        MiniWall();
                        WallCore(0);
                        Ep_box(enemynum, 5, 2, new Vector3(3f, 5f));

                        // tare is exactly the x that Togekuru adds from movin, so an offset of
                        // -tare lands a spinner on transform.position.x.
                        float tare = xp + (0.34f * (movin - 3.5f));
                        if (rrrr < 50) { Togekuru(0, 4, 2f, 0.8f, -tare, 1.76f, -1, 0f); }
                        else if (rrrr >= 50 && rrrr < 100) 
                        {
                            // -1 + (2 - r * 2) is +1 for r 0 and -1 for r 1, so each of these
                            // spinners sits 0.32 to one side of the transform's x.
                            Togekuru(0, 6, 2f, 0.2f, -tare + (0.32f * (-1 + (2 - (Random.Range(0, 2) * 2)))), 1.76f, -1, 0f);
                            Togekuru(0, 6, 2f, 0.2f, -tare + (0.32f * (-1 + (2 - (Random.Range(0, 2) * 2)))), 1.76f, -1, 0f);
                        }
                        else { 
                            Togekuru(0, 6, 2f, 0.2f, (movin-1)*0.324f+xp, 1.76f, -1, 0f); 
                            Togekuru(0, 6, 2f, 0.2f,  (lmvn +1)*0.324f +xp, 1.76f, -1, 0f); }

                    }

                }
                break;
            case 1:
                {
                    if (rr < 80)
                    {
                        int rrr = Random.Range(0, 100);
                        
                        TrapLine();
                       
                        Nokoge(xp + 0.34f * movin - 0.48f, xp + 0.34f * movin - 0.48f, 0.64f * 7, 0.64f, 0.5f, 0.2f, 1);
                        Nokoge(xp + 0.34f * lmvn + 0.48f, xp + 0.34f * lmvn + 0.48f, 0.64f, 0.64f * 7, 0.5f, 0.2f, 1);
                        
                    }
                    else if (rr >= 80 && rr < 140)
                    {
                        TrapKaNa(0, 2, Random.Range(2, 4));
                    }
                    else if (rr >= 140 && rr < 180)
                    {
                        HakoStage(Random.Range(0, 5), 0);
                        Togekuru(0, Random.Range(3, 3 + chngcnt), 2f, 0.8f, 0.16f, 1.60f, -1, 0f);
                        genecnt++;
                        WallCore(0);
                    }
                    else if (rr >= 180 && rr < 200)
                    {
                        TrapBlzPanel(Random.Range(0, 4));
                    }
                    else
                    {
                        Traplsrs(3);
                    }
                }
                break;

        }
    }

    /// <summary>
    /// スタートスポットの壁配置
    /// </summary>
    public void Wallstarter()
    {
        // Opens the passage at 1/-4 with a mini piece just outside each wall on the first row,
        // then builds seven rows. first turns true during the loop, so later sidewall passes go to
        // the level routines.
        lmvn = -4; movin = 1;
        ObjectPool.instance.GetGameObject(mini, transform.position + new Vector3(xp + (0.34f * (movin + 1)), -0.64f * (nps + 1) + yp + 0.04f, 1.2f), transform.rotation);
        ObjectPool.instance.GetGameObject(mini, transform.position + new Vector3(xp + (0.34f * (lmvn - 1)), -0.64f * (nps + 1) + yp + 0.04f, 1.2f), transform.rotation);
        for (int i = 0; i < 7; i++)
        {
            WallCore(0);
            if (i >= 2)
            {
                first = true;
            }
        }
    }

    /// <summary>
    /// Spawns database enemy dor at a random x between one column inside each wall, on row nps + 1,
    /// at z -1.2.
    /// </summary>
    public void edel(int dor)
    {
        ObjectPool.instance.GetGameObject(edb.ene[dor].prf,
    transform.position + new Vector3(xp +
    (0.34f * Random.Range((float)(lmvn + 1), (float)(movin - 1)))
    , -0.64f * (nps + 1) + yp + 0.04f,
    -1.2f), Quaternion.Euler(0f, 0f, 0f));
    }
    /// <summary>
    /// Spawns the enemy at enen[dor]. kabe 0 or below puts it at a free x inside the walls on row
    /// nps + 1. kabe 1 sticks it to the right wall (51 of 100 draws, rotated 90) or the left wall
    /// (rotated -90), 0.02 inside. Higher kabe values spawn nothing.
    /// </summary>
    void e_gene(int dor)
    {
        if (edb.ene[enen[dor]].kabe <= 0)
        {
            ObjectPool.instance.GetGameObject(edb.ene[enen[dor]].prf,
            transform.position + new Vector3(xp +
            (0.34f * Random.Range((float)(lmvn + 1), (float)(movin - 1)))
            , -0.64f * (nps + 1) + yp + 0.04f,
            -1.2f), Quaternion.Euler(0f, 0f, 0f));
        }
        else if (edb.ene[enen[dor]].kabe == 1)
        {
            int chotoha = Random.Range(0, 100);
            if (chotoha <= 50)
            {
                ObjectPool.instance.GetGameObject(edb.ene[enen[dor]].prf,
                transform.position + new Vector3(xp +
                (0.34f + 0f) * movin - 0.02f
                , -0.64f * (nps + 1) + yp + 0.04f,
                -1.2f), Quaternion.Euler(0f, 0f, 90f));
            }
            else
            {
                ObjectPool.instance.GetGameObject(edb.ene[enen[dor]].prf,
                transform.position + new Vector3(xp +
                (0.34f + 0f) * lmvn + 0.02f
                , -0.64f * (nps + 1) + yp + 0.04f,
                -1.2f), Quaternion.Euler(0f, 0f, -90f));
            }

        }


    }
    /// <summary>
    /// 雑処理で生成
    /// </summary>
    private IEnumerator WallGene(int rmax, int lmax)
    {
        // cantgo stays true until the last row is built, so sidewall waits for this coroutine
        // before its stage check.
        cantgo = true;
        int ran = Random.Range(0, 125);
        // With rmax 2 the right wall lands on -2 to 1.
        movin = Random.Range(-2, rmax);

        if (movin >= 2)
        {
            movin = 2;
        }
        else if (movin <= -2)
        {
            movin = -2;
        }

        // The left wall is drawn from -5 to movin - 3, then moved out one more column if the gap
        // is two or less.
        lmvn = Random.Range(-5, movin - 2);
        if (Mathf.Abs(movin - lmvn) <= 2)
        {
            lmvn--;
        }
        // When both the previous and the new passage are at most 3 wide, both walls move out one
        // column. For example, wp 0 and lwp -3 with new walls 0/-3 give 1/-4.
        if (Mathf.Abs(wp - lwp) <= 3 && Mathf.Abs(movin - lmvn) <= 3)
        {
            lmvn--; movin++;
        }
        yield return null;
        // Out of 125 draws: 51 give a single row, 25 a straight run, 25 a two-step stair and 24 an
        // undulating run with boxes.
        if (ran <= 50)
        {
            //単発
            yield return null;
            MiniWall();
            WallCore(0);
        }
        else if (ran <= 75 && ran > 50)//単発×N
        {
            MiniWall();
            yield return null;

            // The bound is redrawn each pass, so the run is 3 rows with chance 1/3, 4 with 4/9 and
            // 5 with 2/9.
            for (int i = 0; i < Random.Range(3, 6); i++)
            {
                WallCore(0);
                yield return null;
            }

        }
        else if (ran <= 100 && ran > 75)//階段状
        {
            //下がる
            int rr = -1 + (2 - (Random.Range(0, 2) * 2));
            int i;
            // rr is +1 or -1. Each of the two rows shifts both walls by -rr, clamped to left -8..1
            // and right -1..2, so the stair moves one column per row until a clamp stops it.
            for (i = 1; i < 3; i++)
            {
                if (i > 0)
                {
                    movin -= (1 * rr);
                    lmvn -= (1 * rr);

                    if (lmvn <= -8)
                    {
                        lmvn = -8;
                    }
                    else if (lmvn >= 1)
                    {
                        lmvn = 1;
                    }

                    if (movin <= -1)
                    {
                        movin = -1;
                    }
                    else if (movin >= 2)
                    {
                        movin = 2;
                    }
                }

                yield return null;
                MiniWall();
                WallCore(0);

                yield return null;

            }
        }
        else if (ran <= 125 && ran > 100)//アンディション
        {
            // maxer of 3 or 4 gives 2 or 3 rows. miner is 0 when maxer is 3, or 0 to 1 when it is
            // 4.
            int maxer = Random.Range(3, 5);
            int miner = Random.Range(0, maxer - 2);
            int rr = -1 + (2 - (Random.Range(0, 2) * 2));
            int i;
            for (i = 1; i < maxer; i++)
            {
                if (i > 0)
                {
                    movin -= (1 * rr);
                    lmvn -= (1 * rr);
                    // In this pattern the left wall is capped at -1, so it stays at least two
                    // columns left of the right wall's lower clamp.
                    if (lmvn <= -8)
                    {
                        lmvn = -8;
                    }
                    else if (lmvn >= -1)
                    {
                        lmvn = -1;
                    }

                    if (movin <= -1)
                    {
                        movin = -1;
                    }
                    else if (movin >= 2)
                    {
                        movin = 2;
                    }
                }

                MiniWall();
                WallCore(0);
                yield return null;
                // Boxes are added only when the passage is wider than 3 columns, which leaves room
                // to pass them, and not on row miner.
                if (movin - lmvn > 3)
                {
                    if (i != 0 && i != miner)
                    {
                        Hakodene(2);
                        yield return null;
                    }
                }
                yield return null;

            }
        }
        yield return null;
        cantgo = false;
        yield break;
    }
    /// <summary>
    /// クルミジョンステージ
    /// </summary>
    public void Krmstn_g()
    {
        // Bonus-turn room. It clamps the walls into right -3..1 and left -4..0, builds one row,
        // then builds an item room or a krm room. At als.plrhp 2 or lower the item room's odds
        // rise from 50 to 80 of 100.
        int ran = Random.Range(0, 100);
        int rr = Mathf.Clamp(movin, -3, 1);
        int ll = Mathf.Clamp(lmvn, -4, 0);
        movin = rr;
        lmvn = ll;
        MiniWall();
        WallCore(0);
        if (als.plrhp <= 2)
        {
            if (ran >= 20f)
            {
                krmstn_itm(rr, ll);
            }
            else
            {
                krmstn_krm(rr, ll);
            }
        }
        else
        {
            if (ran >= 50)
            {
                krmstn_itm(rr, ll);

            }
            else
            {

                krmstn_krm(rr, ll);
            }
        }
    }
    /// <summary>
    /// クルミジョン排出用処理
    /// </summary>
    void Wall_krms()
    {
        MiniWall();
        WallCore(0);
    }
    /// <summary>
    /// クルミジョンの設置
    /// </summary>
    void krmstn_krm(float rr, float ll)
    {
        // A left wall below -2 keeps the right wall and moves the left to movin - 3; otherwise the
        // left stays and the right moves to lmvn + 3. Either way the room is 3 wide, and bgkrm
        // goes on the kept wall's column (rr or ll) on the just-built row.
        if (lmvn < -2)
        {
            lmvn = movin - 3;
            Wall_krms();
            ObjectPool.instance.GetGameObject(bgkrm,
     transform.position + new Vector3(xp + (0.34f * rr),
      -0.64f * nps + yp + 0.16f, 1.2f), transform.rotation);
        }
        else
        {
            movin = lmvn + 3;
            Wall_krms();
            ObjectPool.instance.GetGameObject(bgkrm,
                transform.position + new Vector3(xp + (0.34f * ll)
          , -0.64f * nps + yp + 0.16f, 1.2f), transform.rotation);
        }
    }
    /// <summary>
    /// 瘴気やボムなどのリターンアイテム設置
    /// </summary>
    void krmstn_itm(float rr, float ll)
    {
        // Same wall choice as krmstn_krm, placing bnsitm instead of bgkrm.
        if (lmvn < -2)
        {
            lmvn = movin - 3;
            Wall_krms();
            ObjectPool.instance.GetGameObject(bnsitm,
     transform.position + new Vector3(xp + (0.34f * rr),
       -0.64f * nps + yp + 0.16f, 1.2f), transform.rotation);
        }
        else
        {
            movin = lmvn + 3;
            Wall_krms();
            ObjectPool.instance.GetGameObject(bnsitm,
               transform.position + new Vector3(xp + (0.34f * ll)
         , -0.64f * nps + yp + 0.16f, 1.2f), transform.rotation);
        }
    }
    /// <summary>
    /// ナ埼世界式のトラップ
    /// </summary>
    private void TrapNaNo(int haba)
    {
        int rand = Random.Range(0, 100);
        // The right wall lands from wp - 1 to wp + 2, clamped to -2..2, with the left wall haba
        // columns further left.
        movin = Random.Range(-1, 3) + wp;

        if (movin >= 2)
        {
            movin = 2;
        }
        else if (movin <= -2)
        {
            movin = -2;
        }

        lmvn = movin - haba;
        if (Mathf.Abs(movin - lmvn) <= 2)
        {
            lmvn--;
        }
        if (Mathf.Abs(wp - lwp) <= 3 && Mathf.Abs(movin - lmvn) <= 3)
        {
            lmvn--; movin++;
        }
        KaidanSafe();
        //最終処理
        MiniWall();
        // way is -1 or +1 and sets the saws' direction sign.
        int way = -1 + (2 * Random.Range(0, 2));
        if (rand < 50)
        {
            // Three rows, each with a saw given ly = 0.32 * way * d, hy = -ly and sub = 0.2 * d;
            // for way 1, ly is 0, 0.32 and 0.64.
            for (int d = 0; d < 3; d++)
            {
                WallCore(0);
                Nokoge(xp + (0.34f * movin), xp + (0.34f * (lmvn - 1))
                    , 0.32f * way * d
                    , -0.32f * way * d
                    , 0.5f, 0.2f * d, 0);
            }
        }
        else
        {
            int anga = 1;
            int agn = 1;
            // With anga and agn both 1, this makes one saw with ly 0.64 * way, hy -0.64 * way and
            // sub 0.2, then one row.
            for (int i = 1; i <= anga; i++)
            {

                Nokoge(xp + (0.34f * movin), xp + (0.34f * (lmvn)),
                    0.64f * agn * (i / (anga * 1f)) * way,
                    -0.64f * agn * (i / (anga * 1f)) * way,
                    0.5f, 0.2f * i, 0);
            }
            for (int d = 0; d < agn; d++)
            {
                WallCore(0);
            }
        }
    }
    /// <summary>
    /// 伸びるレーンと伸びる床
    /// </summary>
    void Traplsrs(int haba)
    {

        // The right wall lands from wp - 1 to wp + 2, clamped to -2..2, with the left wall haba
        // columns further left.
        movin = Random.Range(-1, 3) + wp;

        if (movin >= 2)
        {
            movin = 2;
        }
        else if (movin <= -2)
        {
            movin = -2;
        }

        lmvn = movin - haba;
        if (Mathf.Abs(movin - lmvn) <= 2)
        {
            lmvn--;
        }
        // daku 45 (right wall at -1 or more) puts the lasers on the right wall facing -1; daku 100
        // puts them on the left wall facing 1.
        int daku = movin >= -1 ? 45 : 100;
        // One row is built one column wider on each side before the walls return to their target,
        // giving a wider row ahead of the laser rows.
        movin++; lmvn--;
        KaidanSafe();
        MiniWall();
        WallCore(0);
        movin--; lmvn++;
        MiniWall();
        if (daku < 75)
        {
            float ron = 0;
            int runa = 0;
            for (int i = 0; i < 3; i++)
            {
                WallCore(0);
                Lasers(movin, 1, -1);
                runa++;
            }
            // runa is 3, so ly and hy are 0.96 and -0.96. The shield goes on the row above the
            // last built row (ptn -1) at column movin - 0.64, or lmvn + 0.8 on the left.
            LaserShield(0.64f * runa / 2, -0.64f * runa / 2, 0.3f, 0.2f, -1f, movin - 0.64f);
        }
        else
        {
            float posit = (nps + 1) * -0.64f + yp;
            int runa = 0;
            for (int i = 1; i <= 3; i++)
            {
                WallCore(0);
                Lasers(lmvn, 1, 1);
                runa++;

            }
            LaserShield(0.64f * runa / 2, -0.64f * runa / 2, 0.3f, 0.2f, -1f, lmvn + 0.8f);

        }

        WallCore(0);


    }
    /// <summary>
    /// 伸びる鋸＆レーンや床が縮むタイプ
    /// </summary>
    IEnumerator TrapNoko(int haba)
    {
        // cantgo keeps sidewall waiting until the closing rows are built.
        cantgo = true;
        int ran = Random.Range(0, 150);
        // The right wall lands from wp - 1 to wp + 2, clamped to -2..1, so the passage never
        // reaches column 2 here.
        movin = Random.Range(-1, 3) + wp;

        if (movin >= 1)
        {
            movin = 1;
        }
        else if (movin <= -2)
        {
            movin = -2;
        }
        lmvn = movin - haba;
        if (Mathf.Abs(movin - lmvn) <= 2)
        {
            lmvn--;
        }
        if (Mathf.Abs(wp - lwp) <= 3 && Mathf.Abs(movin - lmvn) <= 3)
        {
            lmvn--; movin++;
        }
        KaidanSafe();

        //最終処理

        MiniWall();
        // ran 0..149 splits into three equal parts: a single saw, a column of saws, and two
        // vertical saws on the walls.
        if (ran < 50)
        {
            for (int i = 0; i < 3; i++)
            {
                WallCore(0);
                yield return null;
            }
            // One saw after three rows, with ly and hy both -0.32, spanning from movin to lmvn -
            // 1.
            Nokoge(xp + (0.34f * (movin)), xp + (0.34f * (lmvn - 1))
    , -0.64f * 0.5f, -0.64f * 0.5f
    , 0.5f, 0.2f, 0);
        }
        else if (ran < 100)
        {
            // gn saws are spread over wn rows. For example, gn 2 and wn 6 give saws at -1.92 and
            // -3.84 below row nps + 1 with sub 0.2 and 0.4, then six rows.
            int gn = Random.Range(1, 4);
            int wn = Random.Range(5, 8);
            for (int i = 1; i <= gn; i++)
            {

                Nokoge(xp + (0.34f * (movin)), xp + (0.34f * (lmvn)),
                    -0.64f * wn * (i / (gn * 1f)),
                    -0.64f * wn * (i / (gn * 1f)),
                    0.5f, 0.2f * i, 0);
                yield return null;
            }
            for (int i = 0; i < wn; i++)
            {
                WallCore(0);
                yield return null;
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                WallCore(0);
                yield return null;
            }
            // Each saw has a fixed x 0.16 inside its wall and ly, hy of 1.92 and 0, swapped
            // between the two.
            Nokoge(xp + (0.34f * movin) - 0.16f, xp + (0.34f * movin) - 0.16f, 0.64f * 3, 0f, 0.5f, 0.2f, 1);
            Nokoge(xp + (0.34f * lmvn) + 0.16f, xp + (0.34f * lmvn) + 0.16f, 0f, 0.64f * 3, 0.5f, 0.2f, 1);
            
        }
        // Two closing rows follow every pattern before cantgo is cleared.
        for (int i = 0; i < 2; i++)
        {
            WallCore(0);
            yield return null;
        }
        yield return null;

        cantgo = false;
        yield break;
    }
    /// <summary>
    /// トゲで壁ドンするやつ
    /// </summary>
    private void TrapTokabe(int haba)
    {
        // rand below 75 (half of 150) makes the spike walls alternate; the rest makes them step
        // up.
        int rand = Random.Range(0, 150);
        movin = Random.Range(-1, 3) + wp;

        if (movin >= 2)
        {
            movin = 2;
        }
        else if (movin <= -2)
        {
            movin = -2;
        }
        lmvn = movin - haba;
        if (Mathf.Abs(movin - lmvn) <= 2)
        {
            lmvn--;
        }
        KaidanSafe();
        //最終処理
        MiniWall();
        // ququ (1 or 2) is how many spike walls are stacked on each row.
        int ququ = Random.Range(1, 3);
        WallCore(0);
        if (rand < 75)
        {
            // sub alternates 0, 1, 0 here; the other branch uses 0.333, 0.667 and 1.0. Togekabeda
            // places on the just-built row, in the passage's middle.
            for (int d = 0; d < 3; d++)
            {
                WallCore(0);
                Togekabeda(0.34f, -0.34f, 0.3f, d % 2, ququ);
            }
        }
        else
        {
            for (int d = 1; d <= 3; d++)
            {
                WallCore(0);
                Togekabeda(0.34f, -0.34f, 0.3f, d * 0.33333f, ququ);
            }
        }
        WallCore(0);
    }
    /// <summary>
    /// 細道用,中
    /// </summary>
    private IEnumerator WallThin(int ranm)
    {
        // cantgo keeps sidewall waiting until the three rows are built.
        cantgo = true;
        int ranlr = Random.Range(0, 100);
        // Draws above 50 (49 of 100) move the right wall by one either way and set the left three
        // columns away.
        if (ranlr > 50)//右
        {
            movin += (-1 + ((2 - (Random.Range(0, 2) * 2))));
            if (movin >= 2)
            {
                movin = 2;
            }
            else if (movin <= -2)
            {
                movin = -2;
            }
            lmvn = movin - 3;
        }
        else//左
        {
            // -2 + (2 - r * 2) is 0 or -2, so the left wall stays or moves two left before being
            // clamped to -5..-2.
            lmvn += (-2 + ((2 - (Random.Range(0, 2) * 2))));
            if (lmvn >= -2)
            {
                lmvn = -2;
            }
            else if (lmvn <= -5)
            {
                lmvn = -5;
            }
            movin = lmvn + 3;
        }
        if (Mathf.Abs(movin - lmvn) <= 2)
        {
            lmvn--;
        }
        // The new gap is 3, so it widens to 5 whenever the previous gap wp - lwp was 3 or less.
        if (Mathf.Abs(wp - lwp) <= 3 && Mathf.Abs(movin - lmvn) <= 3)
        {
            lmvn--; movin++;
        }
        yield return null;
        //最終処理
        MiniWall();
        // The draw is made once, so with ranm 0, 80 of 100 draws fill every one of the three rows
        // with boxes through Hakodene(0).
        int randan = Random.Range(ranm, 100);
        for (int nora = 0; nora < 3; nora++)
        {
            WallCore(0);

            if (randan < 80)
            {
                Hakodene(0);

            }
            yield return null;
        }
        yield return null;
        cantgo = false;
        yield break;
    }
    /// <summary>
    /// 前床の位置を修正する
    /// </summary>
    void KaidanSafe()
    {
        // When either wall must move three or more columns, steps both walls toward their targets
        // one column per row. The number of rows is the right wall's distance rr, and on step i
        // each wall sits at its old column + i * its direction, clamped. For example, wp 2, lwp -2
        // and targets -2/-6 give rr 4 and rows at 2/-2, 1/-3, 0/-4 and -1/-5, leaving movin -1 and
        // lmvn -5 for the caller.
        int rr = Mathf.Abs(movin - wp);
        int met = wp;
        int ry = (int)Mathf.Sign(movin - wp);
        int mll = Mathf.Abs(lmvn - lwp);
        int mlls = lwp;
        int ryl = (int)Mathf.Sign(lmvn - lwp);
        if (rr >= 3 || mll >= 3)
        {
            for (int i = 0; i < rr; i++)
            {
                movin = met + (i * ry);
                lmvn = mlls + (i * ryl);
                if (lmvn <= -8)
                {
                    lmvn = -8;
                }
                else if (lmvn >= 1)
                {
                    lmvn = 1;
                }

                if (movin <= -1)
                {
                    movin = -1;
                }
                else if (movin >= 2)
                {
                    movin = 2;
                }
                MiniWall();
                WallCore(0);
            }
        }
    }
    /// <summary>
    /// ライン
    /// </summary>
    void TrapLine()
    {
        // The room starts at 1/-4, narrows to 0/-3 for rows 1 to 6 and widens back to 1/-4 on row
        // 7, eight rows in all.
        movin = 1;
        lmvn = movin - 5;
        for (int i = 0; i < 8; i++)
        {
            if (i == 7)
            {
                movin++; lmvn--;
            }
            else if (i == 1) { movin--; lmvn++; }
            MiniWall();
            WallCore(0);

        }
        // rx is (1 + 5) * 0.34 = 2.04. Lineflo's x is sx + 0.34 * (lmvn - 2), with no xp, so with
        // lmvn -4 it sits 1.04 left of this transform.
        Lineflo(0.32f, 0f, 1f, (movin + 5) * 0.34f, 2f, 1, 5f);

        KaidanSafe();
    }
    IEnumerator TogeSide(bool pow, float nagasa)
    {
        // cantgo keeps sidewall waiting until the four rows are built.
        cantgo = true;
        int extra = 0;
        // Only the pow variant adds up to chngcnt extra spikes per spinner.
        if (pow == false)
        {
            extra = 0;
        }
        else
        {
            extra = Random.Range(0, chngcnt + 1);
        }
        int ran = Random.Range(0, 50);
        // The right wall lands from wp - 1 to wp + 2, clamped to -1..2, with the left four columns
        // away.
        movin = Random.Range(-1, 3) + wp;

        if (movin >= 2)
        {
            movin = 2;
        }
        else if (movin <= -1)
        {
            movin = -1;
        }


        lmvn = movin - 4;
        yield return null;

        //最終処理
        MiniWall();
        if (ran < 50)
        {
            // rr is +1 or -1. The two spinners face 0 and 180 degrees at x offsets -0.17 and 1.19
            // from column movin - 3.5, one raised and one lowered by 0.24.
            int rr = -1 + (2 - ((Random.Range(0, 2)) * 2));
            Togekuru(0, 3 + extra, 2f, nagasa, -0.17f, 0.24f * rr, -1, 0f);
            Togekuru(0, 3 + extra, 2f, nagasa, 1.19f, -0.24f * rr, -1, 180f);
        }
        else
        {
            Togekuru(0, 3 + extra, 2f, nagasa, -0.17f, 0f, -1, 0f);
            Togekuru(0, 3 + extra, 2f, nagasa, 1.19f, 0f, -1, 180f);
        }

        // The spinners are placed three rows below the last row before these four rows are built,
        // so they sit inside this section.
        for (int i = 0; i < 4; i++)
        {
            WallCore(0);
            yield return null;
        }
        yield return null;
        cantgo = false;
        yield break;
    }
    IEnumerator TrapToge(float haba)
    {
        cantgo = true;
        int ran = Random.Range(0, 100);
        // The right wall lands from wp - 1 to wp + 1, clamped to -2..2; the room is seven columns
        // wide.
        movin = Random.Range(-1, 2) + wp;

        if (movin >= 2)
        {
            movin = 2;
        }
        else if (movin <= -2)
        {
            movin = -2;
        }


        lmvn = movin - 7;

        // ran below 25 gives one spinner inside a TrapBox cell. 25 to 49 gives a mirrored pair
        // offset by 0.32 in x and y. 50 to 99 gives a pair at the same height.
        if (ran < 25)
        {//トゲ分の箱生成
            TrapBox();
            Togekuru(0, 3, 2f, haba, 0f, 0f, -1, 0f);
        }
        else if (ran >= 25 && ran < 50)
        {
            int rr = -1 + (2 - ((Random.Range(0, 2)) * 2));
            Togekuru(0, 3, 2f, haba, 0.32f * rr, 0.32f, -1, 0f);
            Togekuru(0, 3, 2f, haba, -0.32f * rr, -0.32f, -1, 180f);
        }
        else
        {
            int rr = -1 + (2 - ((Random.Range(0, 2)) * 2));
            Togekuru(0, 3, 2f, haba, 0.32f * rr, 0f, -1, 0f);
            Togekuru(0, 3, 2f, haba, -0.32f * rr, 0f, -1, 180f);
        }
        // The walls are already set, so these five MiniWall calls draw no shift pieces after the
        // first.
        for (int i = 0; i < 5; i++)
        {
            MiniWall();
            WallCore(0);
            yield return null;
        }
        yield return null;
        cantgo = false;
        yield break;
    }
    IEnumerator togechibi()
    {
        // cantgo keeps sidewall waiting until the seven rows are built.
        cantgo = true;
        int ran = Random.Range(0, 150);
        // The right wall lands from wp - 1 to wp + 1, clamped to -1..2; the room is seven columns
        // wide.
        movin = Random.Range(-1, 2) + wp;

        if (movin >= 2)
        {
            movin = 2;
        }
        else if (movin <= -1)
        {
            movin = -1;
        }


        lmvn = movin - 7;





        // One row is built before the spinners, so their rows are all inside the room.
        MiniWall();
        WallCore(0);
        yield return null;

        // shift cancels the 0.34 * (movin - 3.5) that Togekuru adds. Offsets built as 0.34 * column
        // - shift therefore land at that absolute column.
        float shift = 0.34f * (movin - 3.5f);

        // Every pattern uses spinners with 6 spikes and cc 0.2; ran 0..149 splits into six equal
        // patterns.
        if (ran < 25)
        {//トゲ分の箱生成
            Togekuru(0, 6, 2f, 0.2f, 0f, 0f, -1, 0f);
        }
        else if (ran >= 25 && ran < 50)
        {
            int rr = -1 + (2 - ((Random.Range(0, 2)) * 2));
            Togekuru(0, 6, 2f, 0.2f, 0.34f * rr, 0.32f, -1, 0f);
            Togekuru(0, 6, 2f, 0.2f, -0.34f * rr, -0.32f, -1, 180f);
        }
        else if (ran >= 50 && ran < 75)
        {
            int rr = -1 + (2 - ((Random.Range(0, 2)) * 2));
            Togekuru(0, 6, 2f, 0.2f, 0.34f * rr, 0f, -1, 0f);
            Togekuru(0, 6, 2f, 0.2f, -0.34f * rr, 0f, -1, 180f);
        }
        else if (ran >= 75 && ran < 100)
        {
            // With movin 1 and lmvn -6 these land at columns -0.4 and -4.6, 1.4 columns in from
            // each wall.
            Togekuru(0, 6, 2f, 0.2f, (0.34f * (movin - 1.4f)) - shift, 0f, -1, 0f);
            Togekuru(0, 6, 2f, 0.2f, (0.34f * (lmvn + 1.4f)) - shift, 0f, -1, 180f);
        }
        else if (ran >= 100 && ran < 125)
        {
            Togekuru(0, 6, 2f, 0.2f, (0.34f * (movin - 1.4f)) - shift, 0.24f, -1, 0f);
            Togekuru(0, 6, 2f, 0.2f, (0.34f * (lmvn + 1.4f)) - shift, 0.24f, -1, 180f);
            // The third spinner is at the room's center column; for 1/-6 that is -2.5.
            Togekuru(0, 6, 2f, 0.2f, (0.34f * (movin - ((movin - lmvn) / 2f))) - shift, -0.48f, -1, 180f);
        }
        else//縦三列
        {
            // (movin - lmvn) / 2 is integer division here, so a gap of 7 gives 3. The right pair
            // sits at column movin - 3 + 0.16 and the left at lmvn + 3 - 0.16.
            Togekuru(0, 6, 2f, 0.2f, (0.34f * ((movin - ((movin - lmvn) / 2)) + 0.16f)) - shift, 0.16f, -1, 0f);
            Togekuru(0, 6, 2f, 0.2f, (0.34f * ((lmvn + ((movin - lmvn) / 2)) - 0.16f)) - shift, 0.16f, -1, 180f);
            Togekuru(0, 6, 2f, 0.2f, (0.34f * ((movin - ((movin - lmvn) / 2)) + 0.16f)) - shift, -0.16f, -1, 0f);
            Togekuru(0, 6, 2f, 0.2f, (0.34f * ((lmvn + ((movin - lmvn) / 2)) - 0.16f)) - shift, -0.16f, -1, 180f);
        }
        // Seven rows follow, all inside the room.
        for (int i = 0; i < 7; i++)
        {
            WallCore(0);
            yield return null;
        }
        yield return null;
        cantgo = false;
        yield break;
    }
    private IEnumerator TrapPunch()
    {
        cantgo = true;
        int ran = Random.Range(0, 100);

        // side below 50 puts the right wall at 0 to 2 with the left four columns away; otherwise
        // the left wall goes to -4..-2 with the right four columns away.
        int side = Random.Range(0, 100);
        if (side < 50)
        {
            movin = Random.Range(0, 3);
            lmvn = movin - 4;
        }
        else
        {
            lmvn = Random.Range(-4, -1);
            movin = lmvn + 4;
        }
        if (movin >= 2)
        {
            movin = 2;
        }
        if (lmvn <= -4)
        {
            lmvn = -4;
        }
        yield return null;

        //最終処理
        MiniWall();
        if (ran < 50)
        {
            // pow is 0.408 in both branches.
            float pow = 102 * 0.004f;
            if (pow >= 0.23f * 4) { pow = -0.28f * 4; }

            for (int d = 0; d < 3; d++)
            {
                // Three punchers 0.1 right of the right wall column, mirrored by scale -1. Each is
                // on row nps + 1, the row the next WallCore builds.
                Panc(xp + (0.34f * movin) + 0.1f, 0f, pow, -0.1f, true, -1);
                WallCore(0);

                yield return null;
            }
        }
        else if (ran >= 50)
        {
            float pow = 102 * 0.004f;

            for (int d = 0; d < 3; d++)
            {
                // Three punchers 0.1 left of the left wall column, facing the other way.
                Panc(xp + (0.34f * lmvn) - 0.1f, 0f, pow, -0.1f, true, 1);
                WallCore(0);

                yield return null;
            }
        }
        yield return null;
        cantgo = false;
        yield break;
    }
    IEnumerator TrapPress()
    {
        cantgo = true;
        int ran = Random.Range(0, 100);
        // The 1/-4 passage's center column -1.5 sits at x 0 (0.51 - 0.51), which is where
        // PressGene's x offsets are measured from.
        movin = 1;
        lmvn = movin - 5;
        if (ran < 50)
        {
            // mi -1 to 1 shifts the passage one column. One press goes at x 0.25 * mi, two rows
            // below the last built row (y -0.64 on top of row nps + 1), then three rows follow.
            int mi = Random.Range(-1, 2);
            lmvn -= 1 * mi;
            movin -= 1 * mi;

            MiniWall();
            PressGene(0.25f * mi, -0.64f);

            for (int d = 0; d < 3; d++)
            {

                WallCore(0);

                yield return null;
            }
        }
        else
        {
            int mi;
            // Otherwise the passage first moves one column away from wp's side, then three press
            // rows step it back a column each. For example, wp -1 gives mi -1 and walls 2/-3 for
            // three rows, then presses at x 0.25, 0 and -0.25 on rows at 2/-3, 1/-4 and 0/-5, then
            // two rows at 1/-4.
            if (wp <= 0)
            {
                mi = -1;
            }
            else
            {
                mi = 1;
            }

            lmvn -= 1 * mi;
            movin -= 1 * mi;

            for (int a = 0; a < 3; a++)
            {

                MiniWall();

                WallCore(0);
                yield return null;
            }

            for (int i = -1; i < 2; i++)
            {
                MiniWall();
                PressGene(0.25f * mi * i, 0f);
                WallCore(0);

                lmvn += 1 * mi;
                movin += 1 * mi;

                yield return null;
            }

            for (int i = 0; i < 2; i++)
            {
                movin = 1;
                lmvn = movin - 5;
                MiniWall();

                WallCore(0);

                yield return null;
            }
        }
        yield return null;
        cantgo = false;
        yield break;
    }
    void TrapKakigo(int ptn)
    {
        if (ptn == 0)
        {
            // For wp 0 or more: the passage narrows to 1/-2 for two rows, then the left wall
            // widens to -4 and kakigo goes at column -2.5, 2.5 rows below the last built row.
            // Three rows at 1/-4 and three at -1/-4 follow. The else branch mirrors this with
            // kakigo at column -0.5.
            if (wp >= 0)
            {//中
                movin = 1;
                lmvn = movin - 3;

                MiniWall();
                for (int i = 0; i < 2; i++) { WallCore(0); }
                lmvn = -4;
                ObjectPool.instance.GetGameObject(kakigo,
    transform.position + new Vector3(xp + (0.34f * (lmvn + 1.5f)), -0.64f * (nps + 2.5f) + yp, 1.2f), transform.rotation);

                MiniWall();
                for (int i = 0; i < 3; i++) { WallCore(0); }
                movin -= 2;
                MiniWall();
                for (int i = 0; i < 3; i++) { WallCore(0); }
            }
            else
            {//中
                movin = -1;
                lmvn = movin - 3;

                MiniWall();
                for (int i = 0; i < 2; i++) { WallCore(0); }
                movin = 1;
                ObjectPool.instance.GetGameObject(kakigo,
transform.position + new Vector3(xp + (0.34f * (movin - 1.5f)), -0.64f * (nps + 2.5f) + yp, 1.2f), transform.rotation);

                MiniWall();
                for (int i = 0; i < 3; i++) { WallCore(0); }
                lmvn += 2;
                MiniWall();
                for (int i = 0; i < 3; i++) { WallCore(0); }
            }
        }
        else
        {
            movin = 2;
            lmvn = movin - 7;

            for (int i = 0; i < 3; i++)
            {

                MiniWall();
                WallCore(0);

                // The wide pattern alternates kakigo at x +0.68 (rotated -90) and -0.68 (rotated
                // 90) from the transform over three seven-column rows.
                ObjectPool.instance.GetGameObject(kakigo,
                transform.position + new Vector3(0.34f * 2f * (-1 + (2 - ((i % 2) * 2))), -0.64f * (nps + 2.5f) + yp, 1.2f), Quaternion.Euler(0f, 0f, -90 * (-1 + (2 - ((i % 2) * 2))))
                );
            }



        }
    }
    void TrapBlzPanel(int yoko)
    {
        // The right wall lands from wp - 1 to wp + 2, clamped to -2..2.
        movin = Random.Range(-1, 3) + wp;
        if (movin >= 2)
        {
            movin = 2;

        }
        else if (movin <= -2)
        {
            movin = -2;

        }
        // The gap is 3 + 2 * yoko. Each row gets yoko + 1 panels, two columns apart from movin -
        // 1.5, with delay (i + j) * 0.2. For example, yoko 2 gives panels at movin - 1.5, -3.5 and
        // -5.5 with delays from 0 to 0.8.
        int ber = movin - 3;
        lmvn = ber - yoko * 2;
        MiniWall();
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < yoko + 1; j++)
            {
                GameObject panel = ObjectPool.instance.GetGameObject(blzpnl,
                transform.position + new Vector3(xp + (0.34f * (movin - 1.5f - 2 * j)), -0.64f * (nps + 1) + yp, 2f), transform.rotation);
                bp = panel.GetComponent<blaze_panel>();
                bp.delay = (i + j) * 0.2f;
            }
            WallCore(0);
        }
    }

    /// <summary>
    /// 通路に箱を並べる
    /// </summary>
    public void Hakodene(int ptn)
    {
        // Fills the just-built row (row nps) with |movin - lmvn - 1| boxes from movin - 1
        // leftward, one per interior column; for 1/-4 that is columns 0 to -3.
        if (ptn == 0)
        {
            for (int i = 0; i < Mathf.Abs(movin - lmvn - 1); i++)
            {
                ObjectPool.instance.GetGameObject(hako,
                transform.position + new Vector3(xp + (0.34f * (movin - 1 - i)), -0.64f * nps + yp + 0.16f, 1.2f), transform.rotation);
            }
        }
        else if (ptn == 1)
        {
            // Two stacked boxes per interior column, 0.32 apart, on the row above (nps - 1).
            for (int i = 0; i < Mathf.Abs(movin - lmvn - 1); i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    ObjectPool.instance.GetGameObject(hako,
                    transform.position + new Vector3(xp + (0.34f * (movin - 1 - i)), -0.64f * (nps - 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                }
            }
        }
        else if (ptn == 2)
        {
            // zure 0 or 1 moves the start to movin - 2 + zure and sets the count to gap - 3 +
            // zure. For 1/-4, zure 0 fills -1 and -2, leaving 0 and -3 open; zure 1 fills 0 to -2,
            // leaving -3 open.
            int zure = Random.Range(0, 2);
            for (int i = 0; i < Mathf.Abs(movin - lmvn - 1) - 2 + zure; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    ObjectPool.instance.GetGameObject(hako,
                    transform.position + new Vector3(xp + (0.34f * (movin - 2 - i + zure)), -0.64f * (nps - 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                }
            }
        }
        else if (ptn == 3)
        {
            // One box per interior column in the lower half of the row above.
            for (int i = 0; i < Mathf.Abs(movin - lmvn - 1); i++)
            {
                ObjectPool.instance.GetGameObject(hako,
                transform.position + new Vector3(xp + (0.34f * (movin - 1 - i)), -0.64f * (nps - 1) - 0.32f + yp + 0.16f, 1.2f), transform.rotation);
            }
        }
    }
    /// <summary>
    /// 箱の床を敷き詰める通路
    /// </summary>
    private IEnumerator HakoFloor(int ptn, int haba)
    {
        // cantgo keeps sidewall waiting; each box placement yields a frame, so this section
        // spreads over many frames.
        cantgo = true;
        // takasa is 3 to 5 rows; only the inner rows (not the first or last) get boxes.
        int takasa = Random.Range(3, 6);
        // The right wall lands from wp - 1 to wp + 2, clamped to -2..3.
        movin = Random.Range(-1, 3) + wp;
        if (movin >= 3)
        {
            movin = 3;
        }
        else if (movin <= -2)
        {
            movin = -2;
        }
        // The gap is 5 or 6 minus haba, so haba 2 gives 3 or 4.
        lmvn = movin - Random.Range(5, 7) + haba;
        yield return null;
        if (ptn == 0)
        {
            for (int l = 0; l < takasa; l++)
            {
                if (l > 0 && l < takasa - 1)
                {
                    // Boxes go on row nps + 1, the row the following WallCore builds, in |gap| - 3
                    // columns from movin - 2. The column next to each wall stays open; for
                    // example, a gap of 6 fills three columns and leaves movin - 1 and movin - 5.
                    for (int i = 0; i < Mathf.Abs(movin - lmvn) - 3; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (movin - i - 2)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                            yield return null;
                        }
                    }
                }
                MiniWall();
                WallCore(0);
                yield return null;
            }
        }
        else if (ptn == 1)
        {
            for (int l = 0; l < takasa; l++)
            {
                if (l > 0 && l < takasa - 1)
                {
                    // Each side gets one box column with chance 1/2, since the bound is redrawn
                    // and the second pass can never pass it.
                    for (int i = 0; i < Random.Range(0, 2); i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (movin - i - 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                            yield return null;
                        }
                    }
                    for (int i = 0; i < Random.Range(0, 2); i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (lmvn + i + 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                            yield return null;
                        }
                    }
                }
                MiniWall();
                WallCore(0);
                yield return null;
            }
        }
        else if (ptn == 2)
        {
            int kijyun = Random.Range(-2, 3);
            for (int l = 0; l < takasa; l++)
            {
                if (l > 0 && l < takasa - 1)
                {
                    // rp columns from the right wall (0 to gap - 1), then up to the remaining
                    // columns from the left, with the bound redrawn each pass.
                    int rp = Random.Range(0, movin - lmvn);
                    for (int i = 0; i < rp; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (movin - i - 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                            yield return null;
                        }
                    }
                    for (int i = 0; i < Random.Range(0, movin - lmvn - rp); i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (lmvn + i + 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                            yield return null;
                        }
                    }
                }
                MiniWall();
                WallCore(0);
                yield return null;
            }
        }
        yield return null;
        cantgo = false;
        yield break;
    }
    /// <summary>
    /// 箱ステージ
    /// </summary>
    private void HakoStage(int ptn, int haba)
    {
        // Box room built in one call. The walls are at 1 or 2 and 6 - haba columns further left,
        // for 3 to 5 rows; boxes go on the inner rows, on row nps + 1 before each WallCore.
        int takasa = Random.Range(3, 6);
        movin = Random.Range(1, 3);
        lmvn = movin - 6 + haba;
        MiniWall();
        if (ptn == 0)
        {
            for (int d = 0; d < takasa; d++)
            {
                if (d > 0 && d < takasa - 1)
                {
                    // |gap| - 3 box columns from movin - 2; with haba 0 that is three columns,
                    // leaving movin - 1 and movin - 5 open.
                    for (int i = 0; i < Mathf.Abs(movin - lmvn) - 3; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (movin - i - 2)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                        }
                    }
                }
                WallCore(0);
            }
        }
        else if (ptn == 1)
        {
            for (int d = 0; d < takasa; d++)
            {
                if (d > 0 && d < takasa - 1)
                {
                    // Up to three columns per side; the redrawn bound gives 0 to 3 with chances
                    // 1/4, 3/8, 9/32 and 3/32.
                    for (int i = 0; i < Random.Range(0, 4); i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (movin - i - 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                        }
                    }
                    for (int i = 0; i < Random.Range(0, 4); i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (lmvn + i + 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                        }
                    }
                }
                WallCore(0);
            }
        }
        else if (ptn == 2)
        {
            // kijyun is drawn once per room. Each inner row draws 0 to 4 + kijyun box columns per
            // side, so a kijyun of 2 allows up to 6 per side and the two sides can meet.
            int kijyun = Random.Range(-2, 3);
            int rkazu = 0;
            int lkazu = 0;
            for (int d = 0; d < takasa; d++)
            {
                if (d > 0 && d < takasa - 1)
                {
                    rkazu = Random.Range(0, 5 + kijyun);
                    lkazu = Random.Range(0, 5 + kijyun);
                    for (int i = 0; i < rkazu; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (movin - i - 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                        }
                    }
                    for (int i = 0; i < lkazu; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (lmvn + i + 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                        }
                    }
                }
                WallCore(0);
            }
        }
        else if (ptn == 3)
        {
            for (int d = 0; d < takasa; d++)
            {
                if (d > 0 && d < takasa - 1)
                {
                    for (int i = 0; i < Mathf.Abs(movin - lmvn) - 3; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            // Each box of pattern 3 is placed on 95 of 100 draws, so the wall has
                            // random gaps.
                            int kakuritu = Random.Range(0, 100);
                            if (kakuritu < 95)
                            {
                                ObjectPool.instance.GetGameObject(hako,
                                transform.position + new Vector3(xp + (0.34f * (movin - i - 2)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                            }
                        }
                    }
                }
                WallCore(0);
            }
        }
        else if (ptn == 4)
        {
            // The right count is 0 to 2 + kijyun and the left 0 to 2 - kijyun, so a larger kijyun
            // moves boxes to the right side. On row takasa - 2 each box column also gets a tflr
            // one row lower.
            int kijyun = Random.Range(-2, 3);
            int rkazu = 0;
            int lkazu = 0;
            for (int d = 0; d < takasa; d++)
            {
                if (d > 0 && d < takasa - 1)
                {
                    rkazu = Random.Range(0, 3 + kijyun);
                    lkazu = Random.Range(0, 3 - kijyun);
                    for (int i = 0; i < rkazu; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (movin - i - 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                        }
                        if (d == takasa - 2)
                        {
                            ObjectPool.instance.GetGameObject(tflr,
                            transform.position + new Vector3(xp + (0.34f * (movin - i - 1)), -0.64f * (nps + 1) - 0.64f + yp + 0.25f, 1.2f), transform.rotation);
                        }
                    }
                    for (int i = 0; i < lkazu; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ObjectPool.instance.GetGameObject(hako,
                            transform.position + new Vector3(xp + (0.34f * (lmvn + i + 1)), -0.64f * (nps + 1) - j * 0.32f + yp + 0.16f, 1.2f), transform.rotation);
                        }
                        if (d == takasa - 2)
                        {
                            ObjectPool.instance.GetGameObject(tflr,
                            transform.position + new Vector3(xp + (0.34f * (lmvn + i + 1)), -0.64f * (nps + 1) - 0.64f + yp + 0.25f, 1.2f), transform.rotation);
                        }
                    }
                }
                WallCore(0);
            }
        }
        else if (ptn == 5)
        {
            for (int d = 0; d < 7; d++)
            {
                WallCore(0);
                if (d == 1 || d == 3)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        ObjectPool.instance.GetGameObject(hako,
                        transform.position + new Vector3(xp + (0.34f * (movin - i - 1)), -0.64f * (nps + d) + yp + 0.16f, 1.2f), transform.rotation);
                        ObjectPool.instance.GetGameObject(tflr,
                        transform.position + new Vector3(xp + (0.34f * (movin - i - 1)), -0.64f * (nps + 0.5f + d) + yp + 0.25f, 1.2f), transform.rotation);
                        ObjectPool.instance.GetGameObject(hako,
                        transform.position + new Vector3(xp + (0.34f * (lmvn + i + 1)), -0.64f * (nps + d) + yp + 0.16f, 1.2f), transform.rotation);
                        ObjectPool.instance.GetGameObject(tflr,
                        transform.position + new Vector3(xp + (0.34f * (lmvn + i + 1)), -0.64f * (nps + 0.5f + d) + yp + 0.25f, 1.2f), transform.rotation);
                    }
                }
                else if (d == 2)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        ObjectPool.instance.GetGameObject(hako,
                        transform.position + new Vector3(xp + (0.34f * (movin - i - 2)), -0.64f * (nps + d) + yp + 0.16f, 1.2f), transform.rotation);
                        ObjectPool.instance.GetGameObject(tflr,
                        transform.position + new Vector3(xp + (0.34f * (movin - i - 2)), -0.64f * (nps + 0.5f + d) + yp + 0.25f, 1.2f), transform.rotation);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 敵の湧き口生成
    /// </summary>
    void enemypopper(int enemynum, int kaisu, int tateyoko, Vector3 veco)
    {
        // The spawner goes on the left wall column at the just-built row.
        GameObject popobj = ObjectPool.instance.GetGameObject(ene_pop,
            transform.position + new Vector3(xp + (0.34f * lmvn), -0.64f * nps + yp + 0.16f, 1.2f), transform.rotation);
        ep = popobj.GetComponent<enemy_pop>();
        ep.Generated(enemynum, kaisu, tateyoko, veco);
    }
    /// <summary>
    /// 敵の湧く広間
    /// </summary>
    void Ep_box(int enemynum, int kaisu, int tateyoko, Vector3 veco)
    {
        // From the right half (movin -1 or more) the passage steps right for three rows with gap
        // 4, and the room is entered from the right (muki -1). Otherwise it steps left, with muki
        // 1.
        bool migi = false;
        int muki = 0;
        if (movin >= -1)
        {
            for (int i = 0; i < 3; i++)
            {
                if (movin >= 2)
                {
                    movin = 2;
                }
                else
                {
                    movin++;
                }
                lmvn = movin - 4;
                MiniWall();
                WallCore(0);
            }
            migi = true;
            muki = -1;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                if (movin <= -2)
                {
                    movin = -2;
                }
                else
                {
                    movin--;
                }
                lmvn = movin - 4;
                MiniWall();
                WallCore(0);
            }
            migi = false;
            muki = 1;
        }
        // Room: walls 2/-5 for five rows, with the spawner placed after the second row.
        movin = 2;
        lmvn = movin - 7;
        MiniWall();
        for (int i = 0; i < 5; i++)
        {
            WallCore(0);
            if (i == 1)
            {
                // With lmvn -5, veco (3, 5) and muki -1, popvec is (-0.68, -3.2); muki 1 gives
                // (0.68, -3.2).
                Vector3 popvec = new Vector3(-0.34f * (lmvn + veco.x) * muki, veco.y * -0.64f);
                enemypopper(enemynum, kaisu, tateyoko, popvec);
            }
        }
        // The exit is on the side opposite the entry: 2/-1 after entering from the left, -2/-5
        // after entering from the right.
        if (!migi)
        {
            movin = 2;
            lmvn = movin - 3;
        }
        else
        {
            movin = -2;
            lmvn = movin - 3;
        }
        MiniWall();
        WallCore(0);
    }
    /// <summary>
    /// 敵の湧く土管通路
    /// </summary>
    void Ep_pipe(int enemynum, int kaisu, int tateyoko, Vector3 veco, int haba)
    {
        // Draws above 50 move the right wall by one either way and set the left 3 + haba columns
        // away; the rest move the left wall instead.
        int ranlr = Random.Range(0, 100);
        if (ranlr > 50)
        {
            movin += (-1 + (2 - (Random.Range(0, 2) * 2)));
            if (movin >= 2)
            {
                movin = 2;
            }
            else if (movin <= -2)
            {
                movin = -2;
            }
            lmvn = movin - 3 - haba;
        }
        else
        {
            // The left wall is clamped to -5..-1 and the right set 3 + haba columns to its right.
            lmvn += (-1 + (2 - (Random.Range(0, 2) * 2)));
            if (lmvn >= -1)
            {
                lmvn = -1;
            }
            else if (lmvn <= -5)
            {
                lmvn = -5;
            }
            movin = lmvn + 3 + haba;
        }
        // EscapeStop may build one row and slide the walls, which then become the walls used
        // below.
        EscapeStop();
        MiniWall();
        for (int i = 0; i < 5; i++)
        {
            WallCore(0);
            if (i == 1)
            {
                // michihaba is the gap in world units, 0.34 * (movin - lmvn); a gap of 5 gives
                // 1.7.
                float michihaba = Vector2.Distance(new Vector2(xp + (0.34f * movin), 0f), new Vector2(xp + (0.34f * lmvn), 0f));
                enemypopper(enemynum, kaisu, tateyoko, new Vector3(michihaba, veco.y));
            }
        }
    }
    /// <summary>
    /// 敵部屋生成
    /// </summary>
    void er_gene()
    {
        movin = 0;
        lmvn = movin - 3;
        MiniWall();
        for (int i = 0; i < 3; i++) { WallCore(0); }
        movin = 2;
        lmvn = movin - 7;
        MiniWall();
        for (int i = 0; i < 6; i++)
        {
            WallCore(0);
            if (i == 3)
            {
                ObjectPool.instance.GetGameObject(ene_rm_obj,
                transform.position + new Vector3(xp - 0.51f, -0.64f * (nps - 0.75f) + yp + 0.16f, 1.2f), transform.rotation);
            }
        }
    }
    /// <summary>
    /// プロペラトラップ
    /// </summary>
    void TrapProp()
    {
        // Steps the passage toward its side as Ep_box does, then opens a 1/-4 room. The propeller
        // goes on the wall of the exit side, mirrored by scale -1 on the right wall, a quarter row
        // above the last built row after two rows.
        float px = 0f;
        float sc = 0f;
        bool migi = false;
        if (movin >= -1)
        {
            for (int i = 0; i < 3; i++)
            {
                if (movin >= 2)
                {
                    movin = 2;
                }
                else
                {
                    movin++;
                }
                lmvn = movin - 4;
                MiniWall();
                WallCore(0);
            }
            migi = true;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                if (movin <= -2)
                {
                    movin = -2;
                }
                else
                {
                    movin--;
                }
                lmvn = movin - 4;
                MiniWall();
                WallCore(0);
            }
            migi = false;
        }
        movin = 1;
        lmvn = movin - 5;
        MiniWall();
        if (!migi)
        {
            px = movin;
            sc = -1f;
        }
        else
        {
            px = lmvn;
            sc = 1f;
        }
        for (int i = 0; i < 2; i++) { WallCore(0); }
        GameObject prop = ObjectPool.instance.GetGameObject(proper,
            transform.position + new Vector3(xp + (0.34f * px), -0.64f * (nps - 0.25f) + yp, 1.2f), transform.rotation);
        prop.transform.localScale = new Vector3(sc, 1f, 1f);
        if (!migi)
        {
            movin = 2;
            lmvn = movin - 3;
        }
        else
        {
            movin = -2;
            lmvn = movin - 3;
        }
        MiniWall();
        WallCore(0);
    }

    private void TrapKaTa(int ptn, float wai,int taka)
    {
        movin = 2;
        lmvn = movin - 3;

        MiniWall();
        for (int i = 0; i < 1; i++) { WallCore(0); }

        lmvn = -5;
        for (int i = 1; i <= 3; i++)
        {

            GameObject kachinyu = ObjectPool.instance.GetGameObject(kakig_ana,
                transform.position + new Vector3(xp + (0.34f * lmvn) + (0.68f * i), -0.64f * (nps + 2f) + yp, 1.2f), Quaternion.Euler(0f, 0f, 180f));
            kaan = kachinyu.GetComponent<kakigo_ana>();
            kaan.ptn = ptn;

        }
        for (int i = 1; i <= 3; i++)
        {

            GameObject kachinyu = ObjectPool.instance.GetGameObject(kakig_ana,
                transform.position + new Vector3(xp + (0.34f * lmvn) + (0.68f * i), -0.64f * (nps + 4.25f) + yp, 1.2f), Quaternion.Euler(0f, 0f, 0f));
            kaan = kachinyu.GetComponent<kakigo_ana>();
            kaan.ptn = ptn;
        }

        MiniWall();

        for (int i = 0; i < taka; i++) { WallCore(0); }

        movin -= 4;
        MiniWall();

        for (int i = 0; i < 2; i++) { WallCore(0); }
    }
    void TrapKanaYo(int ptn, float wai ,int taka)
    {
        // For wp 0 or more, KaidanDA steps right, then one 2/-1 row. The left wall then widens to
        // -5 and five kakig_ana go down column lmvn + 1, each 0.32 lower, rotated 90 with wait 2.
        // After taka rows the exit is -2/-5. The else branch mirrors this with the hazards at
        // column 1, wait 10 and exit 2/-1.
        if (wp >= 0)
        {
            KaidanDA();
            movin = 2;
            lmvn = movin - 3;

            MiniWall();
            for (int i = 0; i < 1; i++) { WallCore(0); }

            lmvn = -5;
            for (int i = 1; i < 6; i++)
            {

                GameObject kachinyu = ObjectPool.instance.GetGameObject(kakig_ana,
                    transform.position + new Vector3(xp + (0.34f * (lmvn + 1)), -0.64f * (nps + 1) - (0.32f * i) + yp, 1.2f), Quaternion.Euler(0f, 0f, 90f));
                kaan = kachinyu.GetComponent<kakigo_ana>();
                kaan.ptn = ptn;

                // lag falls by wai / 5 per hazard; for wai 5 the lags are 4, 3, 2, 1 and 0.
                kaan.lag = wai - (wai / 5) * i;
                kaan.wait = 2f;
            }

            MiniWall();
            for (int i = 0; i < taka; i++) { WallCore(0); }

            movin = lmvn + 3;
            MiniWall();
            for (int i = 0; i < 2; i++) { WallCore(0); }
        }
        else
        {
            KaidanDA();
            movin = -2;
            lmvn = movin - 3;

            MiniWall();
            for (int i = 0; i < 1; i++) { WallCore(0); }

            movin = 2;
            for (int i = 1; i < 6; i++)
            {
                GameObject kachinyu = ObjectPool.instance.GetGameObject(kakig_ana,
               transform.position + new Vector3(xp + (0.34f * (movin - 1)), -0.64f * (nps + 1) - (0.32f * i) + yp, 1.2f), Quaternion.Euler(0f, 0f, -90f));
                kaan = kachinyu.GetComponent<kakigo_ana>();

                kaan.ptn = ptn;

                kaan.wait = 10f;

                kaan.lag = wai - (wai / 5) * i;
            }

            MiniWall();
            for (int i = 0; i < taka; i++) { WallCore(0); }

            lmvn = movin - 3;
            MiniWall();
            for (int i = 0; i < 2; i++) { WallCore(0); }
        }
    }
    private void KaidanDA()
    {
        // Lead-in for a side room. When wp is 0 or more, the walls step right a column per row
        // with gap 4, up to three times, stopping before movin would reach 2; for example, movin
        // -1 gives rows at 0/-4 and 1/-3. Otherwise they step left with gap 3, stopping once lmvn
        // is -5.
        int nmov = movin;
        int nlmv = lmvn;
        if (wp >= 0)
        {
            for (int i = 0; i < 3; i++)
            {
                nmov = movin + 1;
                nlmv = nmov - 4;
                if (nmov >= 2)
                {
                    break;
                }
                else
                {
                    movin = nmov;
                    lmvn = nlmv;
                    MiniWall();
                    WallCore(0);
                }
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                nlmv = lmvn - 1;
                nmov = nlmv + 3;
                if (lmvn <= -5)
                {
                    break;
                }
                else
                {
                    movin = nmov;
                    lmvn = nlmv;
                    MiniWall();
                    WallCore(0);
                }
            }
        }
    }
    void TrapKaNa(int ptn, float wai ,int taka)
    {
        // Same entry and exit as TrapKanaYo, but four kakig_ana lie across row nps + 1.25, at
        // columns -4 to -1, or 1 to -2 when mirrored.
        if (wp >= 0)
        {
            KaidanDA();
            movin = 2;
            lmvn = movin - 3;

            MiniWall();
            for (int i = 0; i < 1; i++) { WallCore(0); }

            lmvn = -5;
            for (int i = 1; i < 5; i++)
            {

                GameObject kachinyu = ObjectPool.instance.GetGameObject(kakig_ana,
                    transform.position + new Vector3(xp + (0.34f * (lmvn + i)), -0.64f * (nps + 1.25f) + yp, 1.2f), transform.rotation);
                kaan = kachinyu.GetComponent<kakigo_ana>();
                kaan.ptn = ptn;

                // For wai 2, as lv3_ptn and lv4_ptn pass, the lags are 1.6, 1.2, 0.8 and 0.4.
                kaan.lag = wai - (wai / 5) * i;
            }

            MiniWall();
            for (int i = 0; i < taka; i++) { WallCore(0); }

            movin = lmvn + 3;
            MiniWall();
            for (int i = 0; i < 2; i++) { WallCore(0); }
        }
        else
        {
            KaidanDA();
            movin = -2;
            lmvn = movin - 3;

            MiniWall();
            for (int i = 0; i < 1; i++) { WallCore(0); }

            movin = 2;
            for (int i = 1; i < 5; i++)
            {
                GameObject kachinyu = ObjectPool.instance.GetGameObject(kakig_ana,
               transform.position + new Vector3(xp + (0.34f * (movin - i)), -0.64f * (nps + 1.25f) + yp, 1.2f), transform.rotation);
                kaan = kachinyu.GetComponent<kakigo_ana>();
                kaan.ptn = ptn;

                kaan.lag = wai - (wai / 5) * i;
            }

            MiniWall();
            for (int i = 0; i < taka; i++) { WallCore(0); }

            lmvn = movin - 3;
            MiniWall();
            for (int i = 0; i < 2; i++) { WallCore(0); }
        }
    }
    void EscapeStop()
    {

        // When the new left wall would sit within one column of the previous right wall wp, one
        // extra row is built with the right wall at wp and the new gap kept; likewise for the new
        // right wall near the previous left wall. For example, wp 0 with targets 3/0 builds the
        // row at 0/-3, and the caller goes on from 0/-3.
        if (lmvn - wp >= -1 && lmvn - wp <= 1)
        {
            int mov = movin;
            int lmv = lmvn;
            movin = wp;
            lmvn = movin - (mov - lmv);
            MiniWall();
            WallCore(0);
        }
        else if (movin - lwp >= -1 && movin - lwp <= 1)
        {
            int mov = movin;
            int lmv = lmvn;
            lmvn = lwp;
            movin = lmvn + (mov - lmv);
            MiniWall();
            WallCore(0);
        }

    }
    /// <summary>
    /// bonus
    /// </summary>
    public void Bonus()
    {
        // Seven-column room for three rows. On the second row, the center column movin - 3.5 gets
        // mirr for 100 of 500 draws (20%) and offe otherwise, half a row below that row.
        movin = 2;
        lmvn = movin - 7;
        int rr = Random.Range(0, 500);
        MiniWall();
        for (int i = 0; i < 3; i++)
        {
            WallCore(0);
            if (i == 1)
            {
                if (rr < 100)
                {
                    ObjectPool.instance.GetGameObject(mirr,
                 transform.position + new Vector3(xp + (0.34f * (movin - 3.5f)),
                  -0.64f * (nps + i - 0.5f) + yp + 0.16f, 1.2f), transform.rotation);
                }
                else
                {
                    ObjectPool.instance.GetGameObject(offe,
                transform.position + new Vector3(xp + (0.34f * (movin - 3.5f)),
                 -0.64f * (nps + i - 0.5f) + yp + 0.16f, 1.2f), transform.rotation);
                }
            }
        }
    }

    /// <summary>
    /// のこげーとついせき
    /// </summary>
    public void Nokoge(float lx, float hx, float ly, float hy, float s, float pos,int ptn)

    {
        // Places one saw at this transform's x on row nps + 1 at z -2. lx and hx are passed
        // through as given, already including xp and the wall columns, and min is fixed at 1.
        for (int a = 0; a < 1; a++)
        {
            GameObject gname = ObjectPool.instance.GetGameObject(nko_obj,
            transform.position + new Vector3(0f,
            -0.64f * a - 0.64f * (nps + 1) + yp + 0.04f
          , -2f), transform.rotation);
            nk = gname.GetComponent<noko>();

            nk.lx = lx;
            nk.hx = hx;


            nk.ly = ly;
            nk.hy = hy;

            nk.speed = s;
            nk.sub = pos;
            nk.min = 1f;
        }
    }


    /// <summary>
    /// とげきゅるー
    /// </summary>
    private void Togekabeda(float lx, float hx, float s, float pos, int ptn)
    {
        // ptn spike walls go in the passage's middle column, movin - gap / 2, stacked 0.32 apart
        // downward from the just-built row.
        for (int a = 0; a < ptn; a++)
        {
            GameObject gname = ObjectPool.instance.GetGameObject(tgkb,
            transform.position + new Vector3(xp + (0.34f * (movin - ((movin - lmvn) / 2f))),
            -0.32f * a - 0.64f * nps + yp
          , -2f), transform.rotation);
            tgb = gname.GetComponent<togrkabe>();

            tgb.lx = lx;
            tgb.hx = hx;
            tgb.speed = s;
            tgb.sub = pos;
            tgb.min = 1f;
        }
    }
    /// <summary>
    /// 縁縁縁縁縁えん
    /// </summary>
    void Lasers(float koko, int kazu, float mk)
    {
        // kazu laser sites go on column koko from the just-built row downward, 0.32 apart, each
        // given facing mk.
        for (int a = 0; a < kazu; a++)
        {
            GameObject gname = ObjectPool.instance.GetGameObject(lzst,
            transform.position + new Vector3(xp + (0.34f * koko),
            -0.32f * a - 0.64f * nps + yp
          , -2f), transform.rotation);
            ls_ = gname.GetComponent<lasersite>();

            ls_.muki = mk;
        }
    }
    /// <summary>
    /// 縁シールド
    /// </summary>
    void LaserShield(float ly, float hy, float s, float pos, float ptn, float koko)
    {
        // y is -0.64 * (nps + ptn), so a ptn of -1 puts the shield on the row above the last built
        // row.
        for (int a = 0; a < 1; a++)
        {
            GameObject gname = ObjectPool.instance.GetGameObject(l_sld,
            transform.position + new Vector3(xp + (0.34f * koko),
            -0.32f * a - 0.64f * (nps + ptn) + yp
          , -2f), transform.rotation);
            _sl = gname.GetComponent<hieldls_sg>();

            _sl.ly = ly;
            _sl.hy = hy;
            _sl.speed = s;
            _sl.sub = pos;
            _sl.min = 1f;
        }
    }
    /// <summary>
    /// とげTEG
    /// </summary>
    void Togekuru(int r, int tn, float p, float cc, float x, float y, float nega, float stp)
    {
        // The spinner sits at column movin - 3.5 plus x, three rows below the last built row plus
        // y. Its num is tn plus als.diff, so the difficulty value raises the count each caller
        // asks for.
        for (int a = 0; a < 1; a++)
        {
            GameObject gname = ObjectPool.instance.GetGameObject(toge_obj,
            transform.position + new Vector3(xp + (0.34f * (movin - 3.5f)) + x,
          y - 0.64f * (nps + 3) + yp + 0.04f
          , -2f), transform.rotation);
            tk = gname.GetComponent<spiner>();
            tk.num = tn + als.diff;
            tk.yp = cc;
            tk.p = p;

            tk.startpos = stp;
            tk.nega = nega;
        }
    }
    /// <summary>
    /// ライン部分
    /// </summary>
    void Lineflo(float yp, float stp, float sx, float rx, float s, int ptn, float lv)
    {
        // The parameter yp hides the field yp here, so the row offset is the argument (0.32 from
        // TrapLine), not -2.56.
        GameObject seije;
        seije = ObjectPool.instance.GetGameObject(liner_obj, transform.position + new Vector3(sx + 0.34f * (lmvn - 2), -0.64f * (nps + 3) + yp, 0f), transform.rotation);
        li = seije.GetComponent<line_spark>();
        li.hy = yp;
        li.stp = stp;
        li.recx = rx;
        li.ptn = ptn;
        li.speed = s;
        li.lv = lv;
    }
    /// <summary>
    /// パンチャー
    /// </summary>
    void Panc(float sx, float sy, float ad, float speed, bool actio, int muki)
    {
        // The puncher goes on row nps + 1; localScale.x = muki mirrors it for the right wall.
        GameObject gns;
        gns = ObjectPool.instance.GetGameObject(punch_obj, transform.position + new Vector3(sx, sy - 0.64f * (nps + 1) + yp, 1.2f), transform.rotation);
        gns.transform.localScale = new Vector3(muki, 1f, 1f);
        pa = gns.GetComponent<pancher>();
        pa.adx = ad;
        pa.sped = speed;
        pa.auto = actio;
    }

    void TorchGene(bool l)
    {
        GameObject ar;
        // The torch goes at the midpoint of the two walls on row nps + 1; for 1/-4 that is column
        // -1.5.
        ar = ObjectPool.instance.GetGameObject(trch_obj,
               transform.position + new Vector3(xp + ((movin + lmvn) / 2f) * 0.34f, 0 - 0.64f * (nps + 1) + yp, 1.2f), transform.rotation);
        tr = ar.GetComponent<torch>();
        tr.lg_outer = l;
    }
    /// <summary>
    /// 開閉スイッチ生成
    /// </summary>
    void PressGene(float x, float y)
    {
        // x is measured from the transform without xp, and y is added to row nps + 1.
        ObjectPool.instance.GetGameObject(press_obj, transform.position + new Vector3(x, -0.64f * (nps + 1) + yp + y, 1.2f), transform.rotation);
    }
    void WallSide(int posi)//横壁プール用
    {
        ObjectPool.instance.GetGameObject(prb,
 transform.position + new Vector3(xp + 0.34f * (posi),
 -0.64f * (nps + 1) + yp, 1.2f), transform.rotation);
        for (int i = 0; i < 2; i++)
        {
            ObjectPool.instance.GetGameObject(prb2,
    transform.position + new Vector3(xp + 0.34f * (posi),
    -0.64f * (nps + 1 + i) + yp, 1.2f), transform.rotation);
        }
        ObjectPool.instance.GetGameObject(prb3,
transform.position + new Vector3(xp + 0.34f * (posi),
-0.64f * (nps + 3) + yp, 1.2f), transform.rotation);
    }
    /// <summary>
    /// 標識系生成
    /// </summary>
    void SignGenel(int r, int max, int dore, int ob, bool pt)
    {
        GameObject sg = ObjectPool.instance.GetGameObject(sign_obj[ob],
           transform.position + new Vector3(xp,
           -0.64f * (nps + 3) + yp, 0f), transform.rotation);

        cs = sg.GetComponent<c_sign>();

        if (pt)
        {
            cs.x = Camera.main.WorldToViewportPoint(als.plrt.position).x;
        }
        else
        {
            cs.x = (max - r) / (max + 1f);
        }
        cs.r = 1 * (1 + r);

        cs.rand = dore;
        sg.transform.SetParent(cui, false);

    }
    /// <summary>
    /// ガードの挙動
    /// </summary>
    public void wallcoreguard()
    {
        // Runs at the start of each MiniWall, before any shift piece is drawn. Guard rows use
        // Corecore instead of WallCore, so they never spawn rush enemies.
        int lmvnsave = 0;
        int movinsave = 0;

        // With a gap of 0 or 1 (either order), two guard rows at 3/-6 each get a walgd, then the
        // walls are reset to 1/-2 instead of the target.
        if (Mathf.Abs(movin - lmvn) == 1 || movin - lmvn == 0)
        {
            //視界１列
            lmvnsave = lmvn;//左を保存
            movinsave = movin;//右を保存
            movin = 3; lmvn = -6; for (int i = 0; i < 2; i++) { ObjectPool.instance.GetGameObject(walgd, transform.position + new Vector3(0f, -0.64f * (nps + 1) + yp, 1.2f), transform.rotation); MiniWall(); Corecore(); }
            movin = 1; lmvn = movin - 3; MiniWall(); Corecore();
            Debug.Log("あいだあけた");
        }
        else if (movin <= lmvn)//回転して出る場合
        {
            // When the walls are crossed by two or more, the two values are swapped after the
            // guard rows; for example, movin -3 and lmvn 0 become 0/-3.
            lmvnsave = lmvn;//左を保存
            movinsave = movin;//右を保存
            movin = 3; lmvn = -6; for (int i = 0; i < 2; i++) { ObjectPool.instance.GetGameObject(walgd, transform.position + new Vector3(0f, -0.64f * (nps + 1) + yp, 1.2f), transform.rotation); MiniWall(); Corecore(); }
            movin = lmvnsave; lmvn = movinsave; MiniWall(); Corecore();
            Debug.Log("いれかえた");
        }
        else if ((movin >= wp && movin >= lwp && lmvn >= wp && lmvn >= lwp) || (movin <= wp && movin <= lwp && lmvn <= wp && lmvn <= lwp) || ((Mathf.Abs(movin - lwp) == 1) && movin <= wp) || ((Mathf.Abs(lmvn - wp) == 1) && lmvn >= lwp))
        {
            // Fires when the new passage lies wholly on one side of the old walls, or when one new
            // wall is one column from the old opposite wall. Two guard rows are built, then the
            // target walls are restored. For example, wp 1, lwp -2 with targets -2/-5 match the
            // at-or-left case.
            lmvnsave = lmvn;//左を保存
            movinsave = movin;//右を保存
            movin = 3; lmvn = -6; for (int i = 0; i < 2; i++) { ObjectPool.instance.GetGameObject(walgd, transform.position + new Vector3(0f, -0.64f * (nps + 1) + yp, 1.2f), transform.rotation); MiniWall(); Corecore(); }
            movin = movinsave; lmvn = lmvnsave; MiniWall(); Corecore();
            Debug.Log("ガードした");
        }
    }

    public void WallCore(int ptn)
    {
        Corecore();
        // During a rush, every row spawns one enemyRash batch and counts ercnt down; RashActer
        // ends the rush once ercnt is 0 or less.
        if (era)
        {
            enemyRash(ernum);
            ercnt--;
        }
    }

    ///<summary>
    ///ずらしとかの兼ね合いでKaidansafeが反映されないので、手動で整地
    /// </summary>
    public void Corecore()
    {
        // mov and lmv hold this row's walls; each wall column gets prb2 on row nps + 1.
        int mov = movin;
        int lmv = lmvn;
        ObjectPool.instance.GetGameObject(prb2,
transform.position + new Vector3(xp + (0.34f * (mov)), -0.64f * (nps + 1) + yp, 1.2f), transform.rotation);
        // When the right wall moved, prb goes at the new column one row up and prb3 at the old
        // column wp. A change after unchanged rows (oc > 0) and a change after another change (dc
        // > 0) place the same pieces; only a change with both counters at 0 places no prb3.
        if (movin != wp)
        {

            if (dc > 0 && oc == 0)
            {
                ObjectPool.instance.GetGameObject(prb,
                transform.position + new Vector3(xp + (0.34f * (mov))
                , -0.64f * (nps) + yp, 1.2f), transform.rotation);
                ObjectPool.instance.GetGameObject(prb3,
   transform.position + new Vector3(xp + (0.34f * (wp)),
   -0.64f * (nps + 1) + yp, 1.2f), transform.rotation);
            }
            else if (dc <= 0 && oc == 0)
            {
                ObjectPool.instance.GetGameObject(prb,
                transform.position + new Vector3(xp + (0.34f * (mov))
                , -0.64f * (nps) + yp, 1.2f), transform.rotation);
            }
            else if (oc > 0)
            {
                ObjectPool.instance.GetGameObject(prb,
                transform.position + new Vector3(xp + (0.34f * (mov))
                , -0.64f * (nps) + yp, 1.2f), transform.rotation);
                ObjectPool.instance.GetGameObject(prb3,
   transform.position + new Vector3(xp + (0.34f * (wp)),
   -0.64f * (nps + 1) + yp, 1.2f), transform.rotation);
            }
            // oc counts unchanged rows in a row and dc changed rows; each update zeroes the other.
            oc = 0;
            dc++;
        }
        else
        {
            oc++;
            dc = 0;
        }
        wp = mov;

        ObjectPool.instance.GetGameObject(prb2,
transform.position + new Vector3(xp + (0.34f * (lmv)), -0.64f * (nps + 1) + yp, 1.2f), transform.rotation);

        // The left wall goes through the same cases with its own counters l_oc and l_dc and lwp.
        if (lmvn != lwp)
        {

            if (l_dc > 0 && l_oc == 0)
            {
                ObjectPool.instance.GetGameObject(prb,
                transform.position + new Vector3(xp + (0.34f * (lmv))
                , -0.64f * (nps) + yp, 1.2f), transform.rotation);
                ObjectPool.instance.GetGameObject(prb3,
   transform.position + new Vector3(xp + (0.34f * (lwp)),
   -0.64f * (nps + 1) + yp, 1.2f), transform.rotation);
            }
            else if (l_dc <= 0 && l_oc == 0)
            {
                ObjectPool.instance.GetGameObject(prb,
                transform.position + new Vector3(xp + (0.34f * (lmv))
                , -0.64f * (nps) + yp, 1.2f), transform.rotation);
            }
            else if (l_oc > 0)
            {
                ObjectPool.instance.GetGameObject(prb,
                transform.position + new Vector3(xp + (0.34f * (lmv))
                , -0.64f * (nps) + yp, 1.2f), transform.rotation);
                ObjectPool.instance.GetGameObject(prb3,
   transform.position + new Vector3(xp + (0.34f * (lwp)),
   -0.64f * (nps + 1) + yp, 1.2f), transform.rotation);
            }
            l_oc = 0;
            l_dc++;
        }
        else
        {
            l_oc++;
            l_dc = 0;
        }
        lwp = lmv;
        // nps advances after the pieces are placed, so from here on the row just built is row nps;
        // BackGene then decorates it.
        nps++;
        BackGene();


    }

    /// <summary>
    /// Places 0 or 1 copy of piece (Random.Range(0, 2)) on a random column between the previous and
    /// the new wall position, half a row up. docer false works on the right wall and true on the
    /// left wall. The chance of running is 66% on the right (ranpow &lt;= 65) and 54% on the left
    /// (ranpow &gt; 45).
    /// </summary>
    void kowashiGene(int ka, bool docer, GameObject piece)
    {

        if (ka == 0)
        {
            return;
        }
        int ranpow = Random.Range(0, 100);
        if (docer == false)
        {//movinに固定化
            if (movin != wp && ranpow <= 65)
            {
                int rand = Random.Range(0, 2);
                // rr is a one-column step from wp toward movin, so col is a float from just past
                // the old wall up to the new one; for example, wp -2 and movin 1 draw col between
                // -1 and 1.
                float rr = wp > movin && (Mathf.Abs(movin - wp) != 0) ? -1 : 1;
                float col = Random.Range(wp + rr, movin);
                for (int i = 0; i < rand; i++)
                {
                    ObjectPool.instance.GetGameObject(piece,
                    transform.position + new Vector3(xp + 0.34f * (1f * col),
                    -0.64f * (nps + 0.5f) + yp + 0.04f, 1.2f), transform.rotation);
                }

            }
        }
        else//lmvnに固定化
        {
            if (lmvn != lwp && ranpow > 45)
            {
                int rand = Random.Range(0, 2);
                float rr = lwp > lmvn && (Mathf.Abs(lmvn - lwp) != 0) ? -1 : 1;
                float col = Random.Range(lwp + rr, lmvn);
                for (int i = 0; i < rand; i++)
                {
                    ObjectPool.instance.GetGameObject(piece,
                transform.position + new Vector3(xp + 0.34f * (1f * col),
                -0.64f * (nps + 0.5f) + yp + 0.04f, 1.2f), transform.rotation);
                }

            }

        }

    }

    private void enemyRaid(int enemynum)
    {
        // The bound is redrawn each pass, so a raid has 4 enemies with chance 1/3, 5 with 4/9 and
        // 6 with 2/9.
        for (int e = 0; e < Random.Range(4, 7); e++)
        {
            // Each raider goes at a random x between half a column inside each wall, around the
            // row above the last built row, jittered by up to 0.4.
            float E_gene_x = 0.34f * Random.Range(lmvn + 0.5f, movin - 0.5f);
            float E_gene_y = -0.64f * (nps - 1f + Random.Range(-0.5f, 0.5f));
            float E_gene_pos = Random.Range(-0.4f, 0.4f);



            ObjectPool.instance.GetGameObject(edb.ene[enemynum].prf,
        transform.position + new Vector3(xp + E_gene_x,
        E_gene_y + yp + E_gene_pos
        , 0f), Quaternion.Euler(0f, 0f, 0f));
        }

        // A new rdcnt is drawn after every raid.
        RaidCnt();
    }
    private void enemyRash(int enemynum)
    {
        // The enemy is always ernum, whatever is passed.
        enemynum = ernum;
        float E_gene_x = 0f, E_gene_y = 0f;
        int KEIROU = 0;
        switch (enemynum)
        {

            case 30:
                // Case 30 spawns across columns -5 to 2, around the rows near the last built row.
                E_gene_x = 0.34f * Random.Range(-5f, 2f);
                E_gene_y = -0.64f * (nps - 1f + Random.Range(-1f, 0.5f));
                break;


            case 31:
                KEIROU = Random.Range(0, 2);
                if (KEIROU <= 0)
                {
                    // Case 31 spawns outside the walls: columns -5 to lmvn - 2 on the left, or
                    // movin + 1 to 2 on the right.
                    E_gene_x = 0.34f * Random.Range(-5, lmvn - 1);
                }
                else
                {
                    E_gene_x = 0.34f * Random.Range(movin + 1, 3);
                }

                E_gene_y = -0.64f * (nps - 1f + Random.Range(-1f, 0.5f));
                break;

            case 32:
                E_gene_x = 0.34f * Random.Range(-5f, 2f);
                // Case 32 spawns 0.32 to 0.64 above the camera's top edge; yp is subtracted
                // because it is added back at spawn.
                E_gene_y = Camera.main.ViewportToWorldPoint(new Vector3(0f, 1f)).y + Random.Range(0.32f, 0.64f * 1f) - yp;
                break;
            case 33:

                KEIROU = Random.Range(0, 2);
                if (KEIROU <= 0)
                {
                    // Case 33 spawns just past the right edge (viewport 1.1) or the left (-0.3),
                    // either near the last rows or one row above the camera's top.
                    E_gene_x = Camera.main.ViewportToWorldPoint(new Vector3(1.1f, 1f)).x;
                }
                else
                {
                    E_gene_x = Camera.main.ViewportToWorldPoint(new Vector3(-0.3f, 1f)).x;
                }
                KEIROU = Random.Range(0, 2);
                if (KEIROU <= 0)
                {
                    E_gene_y = -0.64f * (nps - 1f + Random.Range(-1f, 0.5f));
                }
                else
                {
                    E_gene_y = Camera.main.ViewportToWorldPoint(new Vector3(1f, 1f)).y + 0.64f * 1f;
                }


                break;

        }

        // Other ernum values leave both offsets at 0. The redrawn bound gives 0, 1 or 2 enemies
        // with chances 1/3, 4/9 and 2/9.
        for (int d = 0; d < Random.Range(0, 3); d++)
        {
            float E_gene_pos = Random.Range(-0.4f, 0.4f);

            ObjectPool.instance.GetGameObject(edb.ene[enemynum].prf,
  transform.position + new Vector3(xp + E_gene_x,
  E_gene_y + yp + E_gene_pos
  , 0f), Quaternion.Euler(0f, 0f, 0f));
        }




    }
    private void RashActer(int max, int rac, int num_1, int num_2)
    {
        // A rush starts only when rash equals max - 1 (1 in max) while none runs, with ercnt drawn
        // from 15 to rac - 1. A running rush ends on the first call after ercnt has reached 0.
        int rash = Random.Range(0, max);
        if (era == false && rash >= max - 1)
        {
            ernum = Random.Range(num_1, num_2 + 1);
            ercnt = Random.Range(15, rac);
            era = true;
        }
        else if (era && ercnt <= 0)
        {
            era = false;
        }
    }
    /// <summary>
    /// 背景生成
    /// </summary>
    public void BackGene()
    {
        float size = backer.GetComponent<SpriteRenderer>().bounds.size.x;
        // bsize is the number of interior columns, movin - lmvn - 1.
        int bsize = movin - lmvn - 1;

        int rand = Random.Range(0, 150);

        // Rows with four or more interior columns get bh - 1 tiles from the right and gig - 1 from
        // the left, two columns apart, starting 1.5 columns in. For example, bsize 6, bh 4 and gig
        // 1 give right tiles at movin - 1.5, -3.5 and -5.5 and none on the left.
        if (bsize >= 4)
        {
            int bh = Random.Range(0, bsize);
            int gig = Random.Range(0, bsize - bh);
            for (int i = 1; i < bh; i++)
            {

                bgg = ObjectPool.instance.GetGameObject(backer,
transform.position + new Vector3(xp + 0.34f * (movin - (1.5f + (i - 1) * 2)),
-0.64f * nps + yp, 1.2f), transform.rotation);
            }
            for (int i = 1; i < gig; i++)
            {

                bgg = ObjectPool.instance.GetGameObject(backer,
transform.position + new Vector3(xp + 0.34f * (lmvn + (1.5f + (i - 1) * 2)),
-0.64f * nps + yp, 1.2f), transform.rotation);
            }
        }
        else if (rand <= 70)
        {
            // On narrower rows, draws 0 to 70 (71 of 150) place a tile beside the right wall, 80
            // to 149 (70) beside the left, and 71 to 79 nothing.
            bgg = ObjectPool.instance.GetGameObject(backer,
            transform.position + new Vector3(xp + 0.34f * (movin - 1.5f) - 0.02f
            , -0.64f * nps + yp, 1.2f), transform.rotation);
            SpriteRenderer spr = bgg.GetComponent<SpriteRenderer>();



        }
        else if (rand >= 80)
        {
            bgg = ObjectPool.instance.GetGameObject(backer,
            transform.position + new Vector3(xp + 0.34f * (lmvn + 1.5f) + 0.02f
            , -0.64f * nps + yp, 1.2f), transform.rotation);
        }
        else if (bsize >= 4)
        {
            bgg = ObjectPool.instance.GetGameObject(backer,
            transform.position + new Vector3(xp + 0.34f * (movin - 1.5f) - 0.02f
            , -0.64f * nps + yp, 1.2f), transform.rotation);
            bgg = ObjectPool.instance.GetGameObject(backer,
            transform.position + new Vector3(xp + 0.34f * (lmvn + 1.5f) + 0.02f
            , -0.64f * nps + yp, 1.2f), transform.rotation);

        }

        // Once set, bgact blocks further sprite changes until StageChanger clears it; stgnmbg
        // needs an entry for each lvp.
        if (bgact || bgg == null)
        {
            return;
        }
        bgg.GetComponent<SpriteRenderer>().sprite = stgnmbg[lvp];
        bgact = true;
        return;


    }
    public void MiniWall()
    {
        // The guard may build rows and change movin and lmvn first, so the values read below are
        // the ones after it.
        wallcoreguard();
        int kai_ta = movin;
        int kai_ha = lmvn;

        // A right wall shift draws |wp - movin| mini pieces on row nps + 1, from one column past
        // the new wall to the old column. For example, wp 2 and movin -1 give columns 0, 1 and 2
        // and a sou of 2.
        if (kai_ta != wp)
        {
            int rr = wp - kai_ta;
            int sou = 0;
            GameObject vb = null;
            for (int gf = 0; gf < Mathf.Abs(rr); gf++)
            {

                ObjectPool.instance.GetGameObject(mini,
                transform.position + new Vector3(xp + 0.34f * (movin + (1f * Mathf.Sign(rr)) + gf * Mathf.Sign(rr))
                , -0.64f * (nps + 1) + yp + 0.04f, 1.2f), transform.rotation);
                sou++;
            }
            // sou ends one below the piece count, so a one-column shift (sou 0) adds nothing in
            // kowashiGene.
            sou--;
            // From lvp 2 on, the right side uses kowashi for draws 81 to 99 (19%) and tubo
            // otherwise; the left side below uses kowashi for 41 to 99 (59%).
            if (lvp >= 2)
            {
                int w = Random.Range(0, 100);
                if (w > 80)
                {
                    vb = kowashi;
                }
                else
                {
                    vb = tubo;
                }
                kowashiGene(sou, false, vb);
            }
            else
            {
                kowashiGene(sou, false, kowashi);
            }

        }
        if (kai_ha != lwp)
        {
            int sou = 0;
            int rr = lwp - kai_ha;
            GameObject vb = null;
            for (int gf = 0; gf < Mathf.Abs(rr); gf++)
            {

                ObjectPool.instance.GetGameObject(mini,
                transform.position + new Vector3(xp + 0.34f * (lmvn + 1f * Mathf.Sign(rr) + gf * Mathf.Sign(rr))
                , -0.64f * (nps + 1) + yp + 0.04f, 1.2f), transform.rotation);

                sou++;
            }
            sou--;
            if (lvp >= 2)
            {
                int w = Random.Range(0, 100);
                if (w > 40)
                {
                    vb = kowashi;
                }
                else
                {
                    vb = tubo;
                }
                kowashiGene(sou, true, vb);
            }
            else
            {
                kowashiGene(sou, true, kowashi);
            }
        }
    }
    /// <summary>
    /// とげ用箱
    /// </summary>
    void TrapBox()
    {
        //床
        ObjectPool.instance.GetGameObject(mini,
transform.position + new Vector3(xp + 0.34f * (movin - 3.5f)
, -0.64f * (nps + 2.75f) + yp + 0.04f, 1.2f), transform.rotation);

        // Cell around column movin - 3.5, where Togekuru puts its spinner three rows down: a mini
        // floor, prb2 sides one column either way at row nps + 2.75, with prb above and prb3 below
        // each side.
        ObjectPool.instance.GetGameObject(prb2,
transform.position + new Vector3(xp + 0.34f * (movin - 2.5f),
-0.64f * (nps + 2.75f) + yp, 1.2f), transform.rotation);
        ObjectPool.instance.GetGameObject(prb2,
transform.position + new Vector3(xp + 0.34f * (movin - 4.5f),
-0.64f * (nps + 2.75f) + yp, 1.2f), transform.rotation);

        ObjectPool.instance.GetGameObject(prb,
transform.position + new Vector3(xp + 0.34f * (movin - 2.5f),
-0.64f * (nps + 1.75f) + yp, 1.2f), transform.rotation);
        ObjectPool.instance.GetGameObject(prb3,
transform.position + new Vector3(xp + 0.34f * (movin - 2.5f),
-0.64f * (nps + 3.75f) + yp, 1.2f), transform.rotation);

        ObjectPool.instance.GetGameObject(prb,
 transform.position + new Vector3(xp + 0.34f * (movin - 4.5f),
 -0.64f * (nps + 1.75f) + yp, 1.2f), transform.rotation);
        ObjectPool.instance.GetGameObject(prb3,
transform.position + new Vector3(xp + 0.34f * (movin - 4.5f),
-0.64f * (nps + 3.75f) + yp, 1.2f), transform.rotation);
    }
}
