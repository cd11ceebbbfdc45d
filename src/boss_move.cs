/*
 * Runs a multi-part boss (body, head, two chained arms, side cannons and a charger) as a set of
 * coroutines that schedule attacks by writing shared phase fields, while Update reads those fields
 * every frame to move the parts with Lerp and SmoothStep curves. Rootin is the scheduler: it sets
 * act, canoact, canoptn, ptn and the timers tm and canotm, and starts Hontai_move and MissileRand
 * for each round. OnTriggerEnter2D takes hits, lowering hp and raising hitter until Cyu_tenmetdu
 * finishes its flash. At hp 4 bakuhatu plays once; at hp 0 every attack coroutine is stopped and
 * Deathed, then Deathed_2 after a soul contact, run the defeat sequence. Awake caches components,
 * and OnEnable resets state and starts the four looping coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// hp is lowered by one per accepted hit in OnTriggerEnter2D; Update reacts at 4 (half-damage
/// explosions) and at 0 (death). hitter is true from a hit until Cyu_tenmetdu's flash ends, and no
/// further hit counts while it is set.
/// </summary>
public class boss_move : MonoBehaviour {
    //HP
    [SerializeField]
    private int hp;
    //当たり判定処理
    [SerializeField]
    private bool hitter;

    //両腕及び各種ギミック
    [SerializeField]
    private GameObject[] arm;
    /// <summary>
    /// chain[k] becomes the obj of the k-th arms entry, so it is the midpoint joint between chu and
    /// arm[k] for the line effects.
    /// </summary>
    [SerializeField]
    private GameObject[] chain;
    [SerializeField]
    private GameObject[] cano;
    /// <summary>
    /// One renderer per cano, filled in Awake; the bullet attack swaps sprites from cans on
    /// cano_spr[canoptn], so cano needs at least two entries.
    /// </summary>
    SpriteRenderer[] cano_spr;
    [SerializeField]
    private GameObject[] shksy;
    [SerializeField]
    private GameObject head, chu, hontai, cge;
    [SerializeField]
    private GameObject[] cnn_cg;
    //blowhand専用ポイント
    [SerializeField]
    private GameObject[] hands;
    [SerializeField]
    private GameObject death_hontai;
    //SpriteRender
    [SerializeField]
    private Sprite[] cans;
    /// <summary>
    /// Its starting color is saved in col in Awake and serves as the base color for every flash
    /// effect.
    /// </summary>
    private SpriteRenderer _head;
    private SpriteRenderer _chu;
    private SpriteRenderer _hontai;
    private SpriteRenderer _cge;
    private SpriteRenderer[] _shksy;
    /// <summary>
    /// Its offset is rewritten every frame in Update to follow hontai while alive and death_hontai
    /// after death.
    /// </summary>
    private BoxCollider2D bxd;
    /// <summary>
    /// ShlLoop reads shk and hdm with the same index, so hdm must have at least as many entries as
    /// shk.
    /// </summary>
    public Sprite[] shk;
    public Sprite[] hdm;
    /// <summary>
    /// Cycled on the middle part at ten frames per second by cyuLoop.
    /// </summary>
    public Sprite[] ccch;
    /// <summary>
    /// The charger loops use the frames before the last three as build-up, the last two as the
    /// holding loop, and all but the last five as the firing animation, so five or fewer entries
    /// gives an empty firing loop.
    /// </summary>
    public Sprite[] cgefct;
    public Sprite nakaw;
    public Sprite body_2;
    /// <summary>
    /// Indices 0 to 2 are played in the final charge shot, so at least three sprites are needed.
    /// </summary>
    public Sprite[] cf_spr;
    /// <summary>
    /// ShlLoop shows these in order during the entrance; only indices 0 to 3 get their own effect
    /// offset, and later ones reuse the last offset.
    /// </summary>
    [SerializeField]
    private Sprite[] honts;
    //SE
    public AudioClip[] chgclp;
    /// <summary>
    /// One source plays most boss sounds; Deathed randomizes its pitch and then restores it to 1.
    /// </summary>
    [SerializeField]
    private AudioSource adsc;
    [SerializeField]
    private GameObject tl;
    //Clearer
    [SerializeField]
    private BoxCollider2D[] bxcs;
    /// <summary>
    /// Recorded and then Strtrec are called on it once, when the boss dies.
    /// </summary>
    [SerializeField]
    private go_panel gog;
    //腕の距離を記録
    private float[] amyp;
    //Spawnオブジェクト
    [SerializeField]
    private GameObject[] laz;
    /// <summary>
    /// Thirty are fired per cannon bullet attack in Rootin.
    /// </summary>
    public GameObject bullet;
    /// <summary>
    /// Three are fired per volley of the charger attack, each given an upward velocity of 3.2.
    /// </summary>
    public GameObject dekablt;
    /// <summary>
    /// A single one is launched straight up at 1.2 by the final charge shot.
    /// </summary>
    public GameObject db_spr;
    /// <summary>
    /// Target x for the body slide in the charger attack; Hontai_move clamps it to the range -0.85
    /// to 0.85.
    /// </summary>
    private float hxp;           
    /// <summary>
    /// OnEnable appends one entry per arm; lineAct walks every entry, and Deathed uses indices 0
    /// and 1.
    /// </summary>
    public List<arms> ams = new List<arms>();

    private Rigidbody2D[] argd;
    private Rigidbody2D[] crgd;

    private Vector2[] tage;
    private Vector2[] posi;
    private Rigidbody2D rgd_h;
    private Vector2 h_t;
    private Vector2 h_p;

    /// <summary>
    /// Shared body-animation timer; Update advances it in the phases that animate, and coroutines
    /// reset it to 0 whenever they change ptn or act so each SmoothStep curve restarts from its
    /// beginning.
    /// </summary>
    private float tm;
    /// <summary>
    /// Arm and cannon timer advanced in Update and reset by Rootin between arm attacks.
    /// </summary>
    private float canotm;
    /// <summary>
    /// Body action read by Update: -1 entrance, 0 rest, 1 slam, 2 enemy launch, 3 charger slide, 4
    /// lowered pose. Hontai_move sets it back to 0 when its action ends, which also ends Rootin's
    /// arm loop.
    /// </summary>
    private int act;
    /// <summary>
    /// Arm action read by Update: -1 entrance, 0 hover, 1 laser, 2 cannon bullets.
    /// </summary>
    private int canoact;
    /// <summary>
    /// True during the big charge phase; Update then uses the alternate arm and body layout and
    /// MissileRand only waits.
    /// </summary>
    private bool cgeshot;
    /// <summary>
    /// Sub-step within the current body action or charge phase, and the stage number of the death
    /// sequence.
    /// </summary>
    private int ptn;
    /// <summary>
    /// Picks the cannon or arm (0 or 1) for bullets; during the laser it selects which arm eases (2
    /// moves arm 0, 1 moves arm 1, 0 moves neither).
    /// </summary>
    private int canoptn;
    /// <summary>
    /// Completed attack rounds; at 3 Rootin runs the charge phase and resets it, and the round
    /// whose count equals tklp gets the slam attack.
    /// </summary>
    [SerializeField]
    private int mvcnt;
    /// <summary>
    /// Lowest y seen on als.plrt; Update places the boss at honp - 1.536 every frame, so it only
    /// ever follows downward.
    /// </summary>
    private float honp;
    /// <summary>
    /// Body x latched by one phase so later phases in the same action hold or return from that x.
    /// </summary>
    private float kaku;
    private float kay;
    [SerializeField]
    private GameObject misslie;

    /// <summary>
    /// Base color from the head, used so flash colors are offsets from the original tint.
    /// </summary>
    private Vector4 col;

    /// <summary>
    /// Spawned by enemypopper for the enemy-launch action.
    /// </summary>
    public GameObject ene_pop;
    /// <summary>
    /// Holds the component of the most recently spawned ene_pop.
    /// </summary>
    eb_insty ep;

    public GameObject hit_efc;
    public GameObject app_efc;
    /// <summary>
    /// timestopper calls timestopper and then timestarter on it for the hit pause.
    /// </summary>
    public pause pse;

    /// <summary>
    /// Explosion object spawned by bakuhatu and when the arms break in Deathed.
    /// </summary>
    public GameObject bossbreak;

    /// <summary>
    /// Set once when hp first reaches 4 or less; afterwards rounds choose only act 2 or 3 and run
    /// MissileRand alongside.
    /// </summary>
    private bool hanbun;
    /// <summary>
    /// Turned on at the start of Deathed.
    /// </summary>
    [SerializeField]
    public GameObject burn;
    /// <summary>
    /// Deathed enables indices 0 to 4, so five renderers are required.
    /// </summary>
    [SerializeField]
    private SpriteRenderer[] spks;
    /// <summary>
    /// White overlay whose alpha Update and the death coroutines animate.
    /// </summary>
    [SerializeField]
    private SpriteRenderer fls;
    /// <summary>
    /// Hidden when Deathed_2 finishes.
    /// </summary>
    [SerializeField]
    private GameObject fls_obj;
    /// <summary>
    /// Indices 0 to 7 are played across the attacks and the death sequence.
    /// </summary>
    [SerializeField]
    private AudioClip[] adc;
    /// <summary>
    /// Once true, Update runs only the death-stage switch and no attack logic.
    /// </summary>
    private bool death;
    /// <summary>
    /// Guards Deathed_2 so the soul contact after the ending starts it only once.
    /// </summary>
    [SerializeField]
    private bool dh_brk;

    private camerasys cams;
    /// <summary>
    /// Shown by Deathed_2 and then moved each frame in death stage 3 at a fraction of the camera's
    /// motion.
    /// </summary>
    [SerializeField]
    private GameObject back_souko;
    /// <summary>
    /// Reference y for that motion, set in Deathed_2.
    /// </summary>
    private float bs_y;
    private GameObject pause_b;

    [SerializeField]
    [Header("SE")]
    private AudioClip ses;

    private float ppp;

    /// <summary>
    /// Random 0 to 2; Hontai_move forces the slam attack on the round where mvcnt equals this, and
    /// Rootin re-rolls it after each charge phase.
    /// </summary>
    private int tklp;

    [SerializeField]
    private bgm_changer bgc;

    se_tarminal seta;

    /// <summary>
    /// Bundles one arm's chain joint and arm object with the two spawned line objects and their
    /// particle systems; lineAct stretches each line between its endpoints.
    /// </summary>
    [System.Serializable]
    public class arms{
        public GameObject obj;
        public ParticleSystem slpl;
        public GameObject line;
        public GameObject am;
        public ParticleSystem alpl;
        public GameObject line_2;
        public arms(GameObject obj,GameObject line,ParticleSystem slpl,GameObject am,ParticleSystem alpl,GameObject line_2){
            this.obj = obj;
            this.line = line;
            this.slpl = slpl;
            this.am = am;
            this.alpl = alpl;
            this.line_2 = line_2;
        }
    }
    /// <summary>
    /// Caches renderers, the collider and scene objects and allocates the two-slot arrays before
    /// OnEnable uses them.
    /// </summary>
    private void Awake(){
        seta = GameObject.FindGameObjectWithTag("se_tarminal").GetComponent<se_tarminal>();
        bgc.BGMstart(5);
        // Random.Range with int bounds excludes the upper bound, giving 0, 1 or 2.
        tklp = Random.Range(0,3);
            hanbun = false;
        hxp = 0;
            death = false;
            dh_brk = false;
            // The broken body stays hidden until Deathed swaps it in.
            death_hontai.SetActive(false);
            _head = head.GetComponent<SpriteRenderer>();
            // Taken before any flash runs, so col holds the untinted head color.
            col = _head.color;
            pause_b = GameObject.FindGameObjectWithTag("pause_b");
            cams = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<camerasys>();
            cano_spr = new SpriteRenderer[cano.Length];
            for (int i = 0; i < cano.Length; i++) {
                cano_spr[i] = cano[i].GetComponent<SpriteRenderer>();
            }
            _cge = cge.GetComponent<SpriteRenderer>();
            _chu = chu.GetComponent<SpriteRenderer>();
            _hontai = hontai.GetComponent<SpriteRenderer>();
            bxd = this.GetComponent<BoxCollider2D>();
            // Sized for two, so shksy must hold at most two objects; ShlLoop writes both slots.
            _shksy = new SpriteRenderer[2];
            amyp = new float[2];
            for (int i = 0; i < shksy.Length; i++) {
                _shksy[i] = shksy[i].GetComponent<SpriteRenderer>();
            }

            rgd_h = this.GetComponent<Rigidbody2D>();
        argd = new Rigidbody2D[2];
        crgd = new Rigidbody2D[2];
        tage = new Vector2[2];
        posi =  new Vector2[2];
    }
   
    /// <summary>
    /// Resets phase state, builds the line effects and starts the four looping coroutines. Starting
    /// them by name lets Update and Rootin stop them later with StopCoroutine(string).
    /// </summary>
    private void OnEnable() {
        tm = 0;
        canotm = 0;
        ptn = -1;
        canoptn = -1;
        act = 0;
        // Clears the hit guard so the boss can be damaged from the start.
        hitter = false;
        //アーム座標
        for (int k = 0; k < 2; k++) {
            // obj draws the segment from chu to chain[k] and obj2 the segment from chain[k] to
            // arm[k].
            GameObject obj = Instantiate(tl, transform.position, transform.rotation);
            GameObject obj2 = Instantiate(tl, transform.position, transform.rotation);
            ams.Add(new arms(chain[k], obj, obj.GetComponent<ParticleSystem>(),arm[k], obj2.GetComponent<ParticleSystem>(),obj2));
            argd[k] = arm[k].GetComponent<Rigidbody2D>();
            crgd[k] = chain[k].GetComponent<Rigidbody2D>();
        }

        // Rootin immediately sets act and canoact to -1, so the entrance curves in Update start on
        // the first frame.
        StartCoroutine("Rootin");
        StartCoroutine("ShlLoop");
        StartCoroutine("Cyu_tenmetdu");
        StartCoroutine("cyuLoop");
    }
    
    /// <summary>
    /// Moves every part each frame from the phase fields the coroutines write, checks the damage
    /// thresholds, and keeps the boss a fixed distance below honp.
    /// </summary>
    private void Update() {

        // While paused, no timers advance and no parts move.
        if(Time.timeScale <= 0)
        {
            return;
        }

        //LineAct
        lineAct();

        // Keeps honp at the lowest player y reached; a player moving back up does not pull the
        // boss up.
        if (honp > als.plrt.position.y)
        {
            honp = als.plrt.position.y;
        }
        else
        {
        }

        // Death stages are driven by ptn, which Deathed and Deathed_2 set.
        if (death)
        {
            switch (ptn)
            {
                case 0:
                    als.plrm.soul.SetActive(true);
                    tm += Time.deltaTime;
                    // The overlay fades in fast: tm * 6 reaches 1 after about 0.17 s.
                    fls.color = new Vector4(1, 1, 1, Mathf.SmoothStep(0, 1, tm * 6));
                    break;
                case 1:
                    als.plrm.soul.SetActive(true);
                    // The arms are drawn to 0.96 above the boss origin while the overlay fades out
                    // over one second.
                    arm[0].transform.position = new Vector2(-0.85f, Mathf.Lerp(arm[0].transform.position.y, 0.96f + transform.position.y, 0.1f));
                    arm[1].transform.position = new Vector2(0.85f, Mathf.Lerp(arm[1].transform.position.y, 0.96f + transform.position.y, 0.1f));
                    hontai.transform.localPosition = new Vector2(Mathf.Lerp(hontai.transform.localPosition.x, 0, 0.1f), Mathf.Lerp(hontai.transform.localPosition.y, 0.0f, 0.1f));
                    tm += Time.deltaTime;
                    fls.color = new Vector4(1, 1, 1, Mathf.SmoothStep(1, 0, tm));
                    break;
                case 2:
                    als.plrm.soul.SetActive(true);
                    // Scaled by 0.3, so the fade-out and the rise of the broken body to 1.23 take
                    // about 3.3 s.
                    tm += Time.deltaTime * 0.3f;
                    fls.color = new Vector4(1, 1, 1, Mathf.SmoothStep(1, 0, tm));
                    death_hontai.transform.localPosition = new Vector2(0, Mathf.SmoothStep(0, 1.23f, tm));
                    break;
                case 3:
                    // Example: bs_y 0 and camera at y -10 place back_souko at -7, so it moves at
                    // 70% of the camera's speed.
                    back_souko.transform.position = new Vector3(0, bs_y + (Camera.main.transform.position.y - bs_y) * 0.7f, 10);
                    break;
                default:
                    break;
            }

            // The hitbox follows the broken body so the soul contact in OnTriggerEnter2D lands on
            // it.
            bxd.offset = new Vector2(death_hontai.transform.localPosition.x, death_hontai.transform.localPosition.y);
        }
        else
        {
            // Fixed offset plus the body's local position keeps the hitbox on the body as it
            // moves.
            bxd.offset = new Vector2(0.002217151f + hontai.transform.localPosition.x, -0.3166516f + hontai.transform.localPosition.y);

            // Charge phase layout: both arms settle at 0.42 - 0.48 = -0.06 above the boss origin.
            if (cgeshot)
            {
                //腕
                float arm_Adjust_y = -0.48f;
                arm[0].transform.position = new Vector2(-0.85f, Mathf.Lerp(arm[0].transform.position.y, 0.42f + transform.position.y + (arm_Adjust_y), 0.1f));
                arm[1].transform.position = new Vector2(0.85f, Mathf.Lerp(arm[1].transform.position.y, 0.42f + transform.position.y + (arm_Adjust_y), 0.1f));
                switch (ptn)
                {
                    case 0:
                        hontai.transform.localPosition = new Vector2(Mathf.Lerp(hontai.transform.localPosition.x, 0, 0.1f), Mathf.Lerp(hontai.transform.localPosition.y, arm_Adjust_y, 0.1f));
                        break;
                    case 1:
                        tm += Time.deltaTime;
                        // Slides the body x toward the player's x, with the SmoothStep factor
                        // growing as tm * 0.1 so the pull strengthens over time.
                        hontai.transform.localPosition = new Vector2(Mathf.SmoothStep(hontai.transform.position.x,als.plrt.position.x, tm * 0.1f), arm_Adjust_y);
                        break;
                    case 2:
                        tm += Time.deltaTime;
                        // Recoil after the shot: y starts at -0.48 - 0.16 = -0.64 and returns to
                        // -0.48 after 0.2 s, with x held at kaku.
                        hontai.transform.localPosition = new Vector2(kaku, arm_Adjust_y + Mathf.SmoothStep(0f - 0.32f * 0.5f, 0f, tm*5f));
                        break;
                }
            }
            else
            {
                switch (canoact)
                {
                    // Entrance: arm 0 rises 6.96 from -3 to 3.96 between canotm 0.3 and 1.3, then
                    // drops 3.92 between 2.4 and 3.4, ending at 0.04; arm 1 follows the same curve
                    // 0.9 s later.
                    case -1:
                        canotm += Time.deltaTime;
                        arm[0].transform.localPosition = new Vector2(-0.85f, Mathf.SmoothStep(-3f, 3.96f, canotm-0.3f)+ Mathf.SmoothStep(0f,-3.92f, canotm - 2.4f));
                        arm[1].transform.localPosition = new Vector2(0.85f, Mathf.SmoothStep(-3f,3.96f,canotm-1.2f) + Mathf.SmoothStep(0f, -3.92f, canotm - 3.3f));
                        break;
                    case 0:
                        // Idle hover: both arms ease 10% per frame toward 0.96 above the boss
                        // origin.
                        arm[0].transform.position = new Vector2(-0.85f, Mathf.Lerp(arm[0].transform.position.y, 0.96f + transform.position.y, 0.1f));
                        arm[1].transform.position = new Vector2(0.85f, Mathf.Lerp(arm[1].transform.position.y, 0.96f + transform.position.y, 0.1f));
                        break;
                    case 1:
                        //Arm Movement Start
                        canotm += Time.deltaTime;
                        //アーム角度調整部
                        if(canoptn == 2)
                        {
                            // Before canotm 1.5 the factor is negative, and SmoothStep clamps it
                            // to 0, so the arm holds still; afterwards it eases toward 1.28, with
                            // amyp passed back in as the start each frame.
                            amyp[0] = Mathf.SmoothStep(amyp[0],1.28f,(canotm - 1.5f) / 29);
                        }
                        else if(canoptn == 1)
                        {
                            amyp[1] = Mathf.SmoothStep(amyp[1], 1.28f, (canotm - 1.5f) / 29);
                        }
                        arm[0].transform.position = new Vector2(-0.85f, Mathf.Lerp(arm[0].transform.position.y, amyp[0] + transform.position.y, 0.1f));
                        arm[1].transform.position = new Vector2(0.85f, Mathf.Lerp(arm[1].transform.position.y, amyp[1] + transform.position.y, 0.1f));

                        //LazerSpawn
                        if (canotm >= 1.5f)
                        {
                            for (int i = 0; i < 2; i++)
                            {
                                laz[i].SetActive(true);
                            }
                        }

                        //Arm Movement End
                        break;

                    case 2:
                        // i2 = 1 - 2 * canoptn, so cannon 0 gives 1 and arm x -0.85, and cannon 1
                        // gives -1 and arm x 0.85.
                        int i2 = (-1 + (2 - canoptn * 2));
                        // The cannon slides in from 0.16 toward the outside to 0 over the first
                        // 0.5 s.
                        cano[canoptn].transform.localPosition = new Vector2(Mathf.SmoothStep(-0.16f * i2, 0f, canotm * 2), 0.1049f);
                        canotm += Time.deltaTime;
                        // Between canotm 2 and 4 amyp sweeps from -0.64 to 0.64, so the arm
                        // travels from 0.64 to 1.92 above the boss origin while it fires.
                        amyp[canoptn] = Mathf.SmoothStep(-0.32f * 2, 0.32f * 2, (canotm - 2) / 2);
                        arm[canoptn].transform.position = new Vector2(-0.85f * i2, Mathf.Lerp(arm[canoptn].transform.position.y, amyp[canoptn] + transform.position.y + 1.28f, 0.1f));
                        break;
                    default:
                        break;
                }

                //hontai move
                switch (act)
                {
                    case -1:
                        tm += Time.deltaTime;
                        // Entrance: the body rises from -2.4 to 0.64 between tm 3 and 4 and drops
                        // 0.3 between 3.2 and 4.2, resting at 0.34 before act 0 eases it to 0.
                        hontai.transform.localPosition = new Vector2(0, Mathf.SmoothStep(-0.32f * 7.5f, 0.32f * 2, tm-3)+Mathf.SmoothStep(0,-0.3f,tm-3.2f));
                        break;
                    case 0:
                        // Rest: eases 10% per frame back to the local origin.
                        hontai.transform.localPosition = new Vector2(Mathf.Lerp(hontai.transform.localPosition.x, 0, 0.1f), Mathf.Lerp(hontai.transform.localPosition.y, 0.0f, 0.1f));
                        break;
                    case 1:
                        tm += Time.deltaTime;
                        switch (ptn)
                        {
                            case 0:
                                // Wind-up: x chases the player 10% per frame with ±0.01 random
                                // jitter while y sinks to -0.2 over two seconds; kaku records the
                                // x reached.
                                hontai.transform.localPosition = new Vector2(Mathf.Lerp(hontai.transform.position.x, als.plrt.position.x, 0.1f) + Mathf.SmoothStep(-0.01f, 0.01f, Random.Range(0f, 1f)), Mathf.SmoothStep(-0.01f, 0.01f, Random.Range(0f, 1f)) + Mathf.SmoothStep(0f, -0.2f, tm / 2));
                                kaku = hontai.transform.position.x;
                                break;
                            case 1:
                               hontai.transform.localPosition = new Vector2(kaku,-0.2f);
                                    break;
                            case 2:
                               // Slam: y shoots from -0.2 to 2.56 within 1/7 s and loses 0.2
                               // within 1/3 s, ending at 2.36.
                               hontai.transform.localPosition = new Vector2(kaku, Mathf.SmoothStep(-0.2f,0.32f * 8f,tm*7)+Mathf.SmoothStep(0,-0.2f,tm*3));
                                    break;
                            case 3:
                                // Starts from 2.36, the end of the slam, and returns to 0 over two
                                // seconds, so there is no jump.
                                hontai.transform.localPosition = new Vector2(kaku, Mathf.SmoothStep(2.36f, 0.0f, tm/2));
                                    break;
                        }
                        break;
                    // Enemy launch happens in Hontai_move; the body is not moved here.
                    case 2:
                        break;
                    case 3:
                            switch (ptn)
                            {
                                case 0:
                                    hontai.transform.localPosition = new Vector2(hontai.transform.localPosition.x, 0);
                                    break;
                                case 1:
                                    tm += Time.deltaTime;
                                    // Slides x from kaku to the clamped hxp in 1/3 s for each
                                    // charger volley.
                                    hontai.transform.localPosition = new Vector2(Mathf.SmoothStep(kaku, hxp, tm * 3f), 0);
                                    break;
                            }
                        break;
                    case 4:
                        // Lowered pose, the same -0.48 height the charge phase uses.
                        float arm_Adjust_y = -0.48f;
                        hontai.transform.localPosition = new Vector2(Mathf.Lerp(hontai.transform.localPosition.x, 0f, 0.1f), Mathf.Lerp(hontai.transform.localPosition.y, arm_Adjust_y, 0.1f));
                        break;
                    default:
                        break;
                }
            }
        }

        // hanbun makes the half-damage explosion run once, and death can only follow on a later
        // frame, after hanbun is set.
        if(!death && !hanbun && hp <= 4)
        {
            StartCoroutine("bakuhatu");
            hanbun = true;
        }
        else
        {
            if (!death && hanbun && hp <= 0)
            {
                //Boss Death Animation
                StopCoroutine("Rootin");
                StopCoroutine("ShlLoop");
                StopCoroutine("Cyu_tenmetdu");
                StopCoroutine("cyuLoop");
                StopCoroutine("Hontai_move");
                StopCoroutine("MissileRand");
                for (int i = 0; i < 2; i++)
                {
                    laz[i].SetActive(false);
                }
                // Persists the defeat flag under the key boss_defeated.
                PlayerPrefs.SetInt("boss_defeated", 1);
                pause_b.SetActive(false);
                als.ending = true;
                gog.Recorded();
                gog.Strtrec();
                als.kills[0]++;
                als.endposi = Camera.main.transform.position.y - 9999f;
                StartCoroutine("Deathed");
                // ptn 0 and tm 0 start death stage 0, the overlay fade-in, on the next frame.
                ptn = 0;
                tm = 0;
                act = 0;
                death = true;
                als.ending = true;
            }
        }

        // Lerp at 0.8 puts the boss 1.536 below honp; for example, honp 10 gives y 8.464, with x
        // fixed at 0.
        transform.position = new Vector2(0, Mathf.Lerp(honp, honp - 1.92f,0.8f));
    }

    /// <summary>
    /// For each arm, places two particle lines: one midway between chu and the chain joint, one
    /// midway between the joint and the arm. Each shape radius is 40% of the segment length, so a
    /// segment 2 long gets radius 0.8, and each line is pointed at its far end.
    /// </summary>
    private void lineAct()
    {
        foreach (arms ap in ams)
        {
            var sl = ap.slpl.shape;
            ap.line.transform.position = Vector3.Lerp(chu.transform.position, ap.obj.transform.position, 0.5f);
            sl.radius = Vector3.Distance(chu.transform.position, ap.obj.transform.position) * 0.4f;
            
            ap.line.transform.LookAt2D(ap.obj.gameObject.transform, Vector2.left);


            var sls = ap.alpl.shape;
            ap.line_2.transform.position = Vector3.Lerp(ap.obj.transform.position, ap.am.transform.position, 0.5f);
            sls.radius = Vector3.Distance(ap.obj.transform.position, ap.am.transform.position) * 0.4f;

            ap.line_2.transform.LookAt2D(ap.am.transform, Vector2.left);
        }
    }

    /// <summary>
    /// Entrance then idle animation for the shell parts: hidden for five seconds, then honts plays
    /// frame by frame with an appear effect near chu every 0.07 s, and afterwards shk and hdm cycle
    /// forever.
    /// </summary>
    IEnumerator ShlLoop()
    {
        // Cleared so nothing of the shell shows during the five-second entrance.
        _hontai.sprite = null;
        _shksy[0].sprite = null;
        _shksy[1].sprite = null;
        yield return new WaitForSeconds(5f);
        seta.Sounds(11);
        Vector3 posin = Vector3.zero;
        for (int i = 0; i < honts.Length; i++)
        {
            _hontai.sprite = honts[i];
            // Each frame's effect is offset from chu in steps of 0.32 units (0.16, 0.24 or 0.08
            // for the fractional cases).
            switch (i)
            {
                case 0:
                    posin = new Vector3(0, 0.32f);
                    break;
                case 1:
                    posin = new Vector3(0 - 0.32f * 0.5f, 0.32f * 0.25f);
                    break;
                case 2:
                    posin = new Vector3(0 - 0.32f * 0.75f, 0 - 0.32f * 0.25f);
                    break;
                case 3:
                    posin = new Vector3(0, 0 - 0.32f);
                    break;
            }
            ObjectPool.instance.GetGameObject(app_efc, chu.transform.position + posin, transform.rotation);
            yield return new WaitForSeconds(0.07f);
        }
        ObjectPool.instance.GetGameObject(hit_efc, chu.transform.position, transform.rotation);
        yield return null;
        while (true)
        {
            for (int i = 0; i < shk.Length; i++)
            {
                _shksy[0].sprite = shk[i];
                _shksy[1].sprite = shk[i];
                _head.sprite = hdm[i];
                yield return new WaitForSeconds(0.07f);
            }
        }
    }
    /// <summary>
    /// Never ends on its own; Update stops it at death.
    /// </summary>
    IEnumerator cyuLoop()
    {
        while (true)
        {
            for(int i =0; i < ccch.Length; i++)
            {
                _chu.sprite = ccch[i];
                yield return new WaitForSeconds(1f / 10);
            }
        }
    }
    /// <summary>
    /// Without a hit, chu alternates between base and brightened color every 0.05 s; a hit switches
    /// to a 24-step blink and then clears hitter, which reopens the boss to damage.
    /// </summary>
    IEnumerator Cyu_tenmetdu()
    {
        while (true)
        {

            if (!hitter)
            {
                for (int i = 0; i < 2; i++)
                {
                    // i % 2f is 0 or 1, so each channel is col or col + 0.5.
                    _chu.color = new Vector4(col.x + i % 2f * 0.5f, col.y + i % 2f * 0.5f, col.z + i % 2f * 0.5f, 1f);
                    // Stops the calm flicker at once when a hit arrives so the hit blink starts
                    // promptly.
                    if (hitter)
                    {
                        break;
                    }
                    yield return new WaitForSeconds(1f / 20);
                }
            }
            else
            {
                // 24 steps of 0.03 s give about 0.72 s of damage protection, with alpha
                // alternating 0.5 and 1.5.
                for (int i = 0; i < 24; i++)
                {
                    _chu.color = new Vector4(col.x + i % 2f * 0.5f, col.y + i % 2f * 0.5f, col.z + i % 2f * 0.5f, i % 2f + 0.5f);
                    yield return new WaitForSeconds(0.03f);
                }
                yield return null;
                hitter = false;
                yield return null;

            }

        }
    }
    /// <summary>
    /// Four explosions 0.05 s apart at 0.24 to either side of the body with up to ±0.05 random
    /// jitter; on the second one the hands appear and the body sprite changes to body_2.
    /// </summary>
    IEnumerator bakuhatu()
    {
        for (int i = 0; i < 4; i++)
        {
            // muki alternates between 1 and -1 so the explosions fall on either side of the body.
            int muki = -1 + (2 - (i % 2 * 2));
            ObjectPool.instance.GetGameObject(bossbreak, hontai.transform.position + new Vector3(0.32f * 0.75f * muki + Random.Range(-5, 6) * 0.01f, -0.01f * 3 + Random.Range(-5, 6) * 0.01f), this.transform.rotation);
            // True only for i == 1, so the swap happens once.
            if(i >= 1 && i < 2)
            {
                hands[0].SetActive(true);
                hands[1].SetActive(true);
                _hontai.sprite = body_2;
            }
            yield return new WaitForSeconds(0.05f);
        }
    }
    /// <summary>
    /// Runs beside each round after half damage; picks a barrage, waits six seconds, and repeats.
    /// During the charge phase it only waits three seconds per pass.
    /// </summary>
    IEnumerator MissileRand()
    {
        while (true)
        {
            if (!cgeshot)
            {
                // rand is 0 to 99, so the player-aimed branch is taken for 91 of 100 values.
                int rand = Random.Range(0, 100);
                Vector3 max = Camera.main.ViewportToWorldPoint(new Vector3(1, 1));
                float ppp = max.x;
                yield return new WaitForSeconds(1);
                if(rand <= 90)
                {
                    // Zero to four missiles at the player's x, five seconds apart, then a
                    // three-second pause.
                    int kosuu = Random.Range(0,5);
                    for (int i = 0; i < kosuu; i++)
                    {
                        ObjectPool.instance.GetGameObject(misslie
                            , new Vector3(als.plrt.position.x, transform.position.y - 1.8f, transform.position.z), transform.rotation);
                        yield return new WaitForSeconds(5f);
                    }
                    yield return new WaitForSeconds(3f);
                }
                else
                {
                    int kosuu = Random.Range(0, 3);
                    // Widening pattern: one at centre, then a pair at ±0.32, then a pair at ±0.64,
                    // one second apart, all 1.8 below the boss.
                    if (kosuu == 0)
                    {
                        for (int i = 0; i < 1; i++)
                        {
                            ObjectPool.instance.GetGameObject(misslie
                                , new Vector3(transform.position.x, transform.position.y - 1.8f, transform.position.z), transform.rotation);
                            yield return new WaitForSeconds(1f);
                        }
                        for (int i = 0; i < 2; i++)
                        {
                            ObjectPool.instance.GetGameObject(misslie
                                , new Vector3(transform.position.x + 0.32f * (1 - i * 2), transform.position.y - 1.8f, transform.position.z), transform.rotation);
                        }
                        yield return new WaitForSeconds(1f);
                        for (int i = 0; i < 2; i++)
                        {
                            ObjectPool.instance.GetGameObject(misslie
                                , new Vector3(transform.position.x + 0.32f * 2 * (1 - i * 2), transform.position.y - 1.8f, transform.position.z), transform.rotation);
                        }
                    }
                    else
                    {
                        // Narrowing pattern: the ±0.64 pair, then ±0.32, then centre.
                        if (kosuu == 1)
                        {
                            for (int i = 0; i < 2; i++)
                            {
                                ObjectPool.instance.GetGameObject(misslie
                                    , new Vector3(transform.position.x + 0.32f * 2 * (1 - i * 2), transform.position.y - 1.8f, transform.position.z), transform.rotation);
                            }
                            yield return new WaitForSeconds(1f);
                            for (int i = 0; i < 2; i++)
                            {
                                ObjectPool.instance.GetGameObject(misslie
                                    , new Vector3(transform.position.x + 0.32f * (1 - i * 2), transform.position.y - 1.8f, transform.position.z), transform.rotation);
                            }
                            yield return new WaitForSeconds(1f);
                            ObjectPool.instance.GetGameObject(misslie
                                , new Vector3(transform.position.x, transform.position.y - 1.8f, transform.position.z), transform.rotation);
                            yield return new WaitForSeconds(1f);
                        }
                        else
                        {
                            // mukiki is 1 or -1; the sweep runs from -0.64 * mukiki to 0.64 *
                            // mukiki in steps of 0.32 (offsets -0.64, -0.32, 0, 0.32, 0.64 when
                            // mukiki is 1), 1.2 s apart.
                            int mukiki = 1 - Random.Range(0, 2) * 2;
                            for (int i = 0; i < 5; i++)
                            {
                                ObjectPool.instance.GetGameObject(misslie
                                    , new Vector3(transform.position.x - 0.32f * 2 * mukiki + 0.32f * i * mukiki, transform.position.y - 1.8f, transform.position.z), transform.rotation);
                                yield return new WaitForSeconds(1.2f);
                            }
                        }
                    }
                }
                yield return new WaitForSeconds(6);
            }
            else
            {
                yield return new WaitForSeconds(3);
            }
            yield return null;
        }

    }
    /// <summary>
    /// Main schedule: five-second entrance and two-second rest, then endless rounds. Each round
    /// starts a body action and repeats arm attacks until that action ends; after three rounds a
    /// charge phase runs and the count restarts.
    /// </summary>
    IEnumerator Rootin()
    {

        act = -1;
        tm = 0;
        canotm = 0;
        canoact = -1;

        yield return new WaitForSeconds(0.8f);
        seta.Sounds(10);
        yield return new WaitForSeconds(0.8f);
        seta.Sounds(10);
        // 0.8 + 0.8 + 3.4 = 5 s, matching the entrance curves in Update for act and canoact -1.
        yield return new WaitForSeconds(3.4f);

        act = 0; // hontai
        tm = 0;
        canotm = 0;
        canoact = 0;
        yield return new WaitForSeconds(2f);


        while (true)
        {
            if (mvcnt < 3)
            {
                //行動
                if (hanbun)
                {
                    // Stopping first keeps a single MissileRand running when the next round
                    // restarts it.
                    StopCoroutine("MissileRand");
                    StartCoroutine("MissileRand");
                    // Range(2,4) gives 2 or 3 after half damage; Range(2,5) below gives 2, 3 or 4.
                    act = Random.Range(2,4);
                }
                else
                {
                    act = Random.Range(2, 5);
                }
                // Hontai_move may replace act with 1 on the tklp round and sets act to 0 when
                // done, which ends the loop below.
                StartCoroutine("Hontai_move");
                //腕
            
                while (act != 0)
                {
                    // 1 is the laser and 2 is the cannon bullets.
                    canoact = Random.Range(1, 3);
                    switch (canoact)
                    {
                        case 1://LazerAttack
                            canoptn = Random.Range(0, 2);
                            // idc is 1 or -1.
                            int idc = -1 + (2 - Random.Range(0, 2) * 2);
                            for (int i = 0; i < 2; i++)
                            {

                                // One arm starts at 1.92 and the other at 0.64; with idc 1,
                                // amyp[0] = 1.92 and amyp[1] = 0.64.
                                amyp[i] = (-1 + (2 - i * 2)) * idc * 0.64f + 1.28f;

                            }

                            // When canoptn is 1, it becomes 1 or 2 so that the lower arm is the
                            // one Update eases to 1.28 (idc 1 moves amyp[1], idc -1 moves
                            // amyp[0]); canoptn 0 leaves both arms still.
                            if (canoptn == 1 && amyp[0] > amyp[1])
                            {
                                canoptn = 1;
                            }
                            else if (canoptn == 1 && amyp[0] <= amyp[1])
                            {
                                canoptn = 2;
                            }
                            // The lasers show from canotm 1.5, so about 3.5 s of beam.
                            yield return new WaitForSeconds(5f);
                            canotm = 0;
                            for (int i = 0; i < 2; i++)
                            {
                                laz[i].SetActive(false);
                            }
                            canoact = 0;
                            break;
                        case 2://BulletAttack
                            canoptn = Random.Range(0, 2);
                            adsc.PlayOneShot(adc[4]);
                            yield return new WaitForSeconds(0.3f);
                            // Spin-up: cans 0 to 3 play three times with frame times 0.2, 0.1 and
                            // about 0.067 s, so the spin speeds up.
                            for (int q = 0; q < 3; q++)
                            {
                                for (int i = 0; i < 4; i++)
                                {
                                    cano_spr[canoptn].sprite = cans[i];
                                    seta.Sounds(12);
                                    yield return new WaitForSeconds(0.2f / (q + 1));
                                }
                            }
                            yield return null;
                            // Thirty shots, each after two frames of 1/30 s, so about 2 s of fire;
                            // y offsets cycle -0.07, 0 and 0.07 via i % 3.
                            for (int i = 0; i < 30; i++)
                            {
                                for (int q = 5; q < 7; q++)
                                {
                                    cano_spr[canoptn].sprite = cans[q];
                                    yield return new WaitForSeconds(1f / 30);
                                }
                                adsc.PlayOneShot(adc[5]);
                                seta.Sounds(12);
                                var spawned = ObjectPool.instance.GetGameObject(bullet,
                                    cano[canoptn].transform.position + new Vector3(0.36f * (-1 + (2 - canoptn * 2)), (i % 3) * 0.07f - 0.07f, 0), transform.rotation);
                                // Direction is 1 - 2 * canoptn: cannon 0 fires toward +x, cannon 1
                                // toward -x, with up to ±0.1 random vertical drift.
                                spawned.GetComponent<Rigidbody2D>().velocity = new Vector2(1 * (-1 + (2 - canoptn * 2)), Random.Range(-0.1f, 0.1f));
                                // The x scale is the negative of the firing direction, so the
                                // bullet sprite faces the same way for either cannon.
                                spawned.transform.localScale = new Vector3(-1 * (-1 + (2 - canoptn * 2)), 1, 1);
                            }
                            yield return null;
                            // Wind-down mirrors the spin-up with frame times growing back to 0.2
                            // s.
                            for (int q = 2; q >= 0; q--)
                            {
                                for (int i = 0; i < 4; i++)
                                {
                                    cano_spr[canoptn].sprite = cans[i];
                                    seta.Sounds(12);
                                    yield return new WaitForSeconds(0.2f / (q + 1));
                                }
                            }
                            // cans[4] is the resting frame, so cans needs at least seven sprites.
                            cano_spr[canoptn].sprite = cans[4];
                            yield return null;
                            canotm = 0;
                            canoact = 0;
                            break;
                        default:
                            break;
                    }
                    // One second between consecutive arm attacks.
                    yield return new WaitForSeconds(1f);
                }
                yield return null;
                canoact = 0;
                canoptn = 0;
                // One round finished; at 3 the next pass takes the charge branch.
                mvcnt++;
                yield return null;
            }
            else
            {
                // cgeshot switches Update to the charge layout, and MissileRand is stopped for the
                // duration.
                cgeshot = true;
                StopCoroutine("MissileRand");
                ptn = 0;
                yield return new WaitForSeconds(1f);
                //charger
                cge.SetActive(true);
                adsc.PlayOneShot(chgclp[1]);
                cnn_cg[0].SetActive(true);
                cnn_cg[1].SetActive(true);
                _cge.sprite = null;
                for (int i = 0; i < cgefct.Length - 3; i++)
                {
                    _cge.sprite = cgefct[i];
                    yield return new WaitForSeconds(0.04f);
                }
                yield return null;
                ptn = 0;
                kaku = 0;
                tm = 0;
                hxp = 0f;
                // Ten passes over the last two frames at 0.04 s each, about 0.8 s of holding
                // charge.
                for (int q = 0; q < 10; q++)
                {
                    for (int i = cgefct.Length - 2; i < cgefct.Length; i++)
                    {
                        _cge.sprite = cgefct[i];
                        yield return new WaitForSeconds(0.04f);
                    }
                }
                _cge.sprite = nakaw;
                adsc.PlayOneShot(chgclp[2]);
                yield return new WaitForSeconds(0.04f);
                for (int q = 0; q < 8; q++)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        _cge.sprite = cf_spr[i];
                        yield return new WaitForSeconds(0.04f);
                    }
                }
                // ptn 1 makes Update slide the body toward the player's x while the cannons'
                // charge objects turn off.
                ptn = 1;
                cnn_cg[0].SetActive(false);
                cnn_cg[1].SetActive(false);
                for (int q = 0; q < 7; q++)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        _cge.sprite = cf_spr[i];
                        yield return new WaitForSeconds(0.04f);
                    }
                }
                // Reset so the ptn 1 slide has restarted its curve from here before the shot.
                tm = 0;
                for (int q = 0; q < 1; q++)
                {
                    var spawned = ObjectPool.instance.GetGameObject(db_spr, cge.transform.position, transform.rotation);
                    spawned.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1.2f);
                }
                yield return null;
                // kaku captures the current x so the ptn 2 recoil in Update holds the body there.
                kaku = hontai.transform.localPosition.x;
                tm = 0;
                _cge.sprite = null;
                ptn = 2;
                yield return new WaitForSeconds(1f);
                tm = 0;
                act = 0;
                ptn = 0;
                // Resets the round count, and a new tklp may move the slam to a different round.
                mvcnt = 0;
                cgeshot = false;
                tklp = Random.Range(0, 3);
                yield return null;
            }
            // Shared reset after either branch, followed by a one-second pause.
            act = 0;
            ptn = 0;
            canoact = 0;
            canoptn = 0;
            yield return new WaitForSeconds(1f);
            yield return null;
        }
    }
    /// <summary>
    /// After the ending, only the first soul contact counts and starts Deathed_2; before that, an
    /// atk or soul contact costs one hp unless hitter is set, and a soul contact also calls
    /// Eating(true).
    /// </summary>
    private void OnTriggerEnter2D(Collider2D c)
    {
        if (als.ending)
        {
            if(c.gameObject.tag == "soul" && !dh_brk)
            {
                dh_brk = true;
                // Disables the collider Deathed re-enabled, so the trigger fires only once.
                bxcs[3].enabled = false;
                StartCoroutine("Deathed_2");
            }
        }
        else if (c.gameObject.tag == "atk" && !hitter)
        {
            hp--;
            // Blocks further damage until Cyu_tenmetdu's blink clears it.
            hitter = true;
            ObjectPool.instance.GetGameObject(hit_efc, chu.transform.position, transform.rotation);
            StartCoroutine("timestopper");
        }
        else if (c.gameObject.tag == "soul" && !hitter)
        {
            hp--;
            hitter = true;
            ObjectPool.instance.GetGameObject(hit_efc, chu.transform.position, transform.rotation);
            als.plrm.Eating(true);
            StartCoroutine("timestopper");
        }
    }
    IEnumerator timestopper()
    {
        pse.timestopper(true);
        // WaitForSecondsRealtime counts unscaled time, so the 0.4 s pause is not affected by
        // Time.timeScale.
        yield return new WaitForSecondsRealtime(0.4f);
        pse.timestarter(false);
        yield break;
    }

    /// <summary>
    /// Started once per round by Rootin; runs one body action, rests 0.5 s, resets act, ptn and tm,
    /// then stops itself, so the loop body does not repeat.
    /// </summary>
    IEnumerator Hontai_move()
    {

        while (true)
        {
            // On the round whose number equals tklp, the chosen action is replaced with the slam.
            act = (tklp == mvcnt) ? 1 : act;
            switch (act)
            {
                //hansha
                case 1:
                    // Wind-up of two seconds (body tracks the player and sinks), then an 11-step
                    // flash at 1/22 s, a four-second slam and a two-second return, each step read
                    // by Update through ptn.
                    ptn = 0;
                    adsc.PlayOneShot(adc[6]);
                    yield return new WaitForSeconds(2f);
                    ptn = 1;
                    tm = 0;
                    for (int i = 0; i < 11; i++)
                    {
                        // i % 2f alternates 0 and 1, brightening every channel by 0.5 on odd
                        // steps.
                        _hontai.color = new Vector4(col.x + i % 2f * 0.5f, col.y + i % 2f * 0.5f, col.z + i % 2f * 0.5f, 1f);
                        _head.color = new Vector4(col.x + i % 2f * 0.5f, col.y + i % 2f * 0.5f, col.z + i % 2f * 0.5f, 1f);
                        _shksy[0].color = new Vector4(col.x + i % 2f * 0.5f, col.y + i % 2f * 0.5f, col.z + i % 2f * 0.5f, 1f);
                        _shksy[1].color = new Vector4(col.x + i % 2f * 0.5f, col.y + i % 2f * 0.5f, col.z + i % 2f * 0.5f, 1f);

                        yield return new WaitForSeconds(1f / 22);
                    }
                    yield return null;
                    ptn = 2;
                    tm = 0;
                    adsc.PlayOneShot(adc[7]);
                    yield return new WaitForSeconds(4f);
                    ptn = 3;
                    tm = 0;
                    yield return new WaitForSeconds(2f);
                    break;
                //engaged Enemy launch
                case 2:
                    for (int i = 0; i < 3; i++)
                    {
                        // Three enemies at x offsets -0.3, 0 and 0.3, 0.06 s apart, each passed
                        // 33.
                        enemypopper(33, 0.3f * (i - 1));
                        yield return new WaitForSeconds(0.06f);
                    }
                    yield return null;
                    break;
                //charger
                case 3:
                    cge.SetActive(true);
                    adsc.PlayOneShot(chgclp[0]);
                    _cge.sprite = null;
                    ptn = 0;
                    for (int i = 0; i < cgefct.Length - 3; i++)
                    {
                        _cge.sprite = cgefct[i];
                        yield return new WaitForSeconds(0.04f);
                    }
                    yield return null;
                    // Three volleys: each picks a side toward the player, slides there, holds the
                    // charge for 0.32 s and fires three large shots.
                    for (int q = 0; q < 3; q++) {
                        ptn = 0;
                        kaku = hontai.transform.localPosition.x;
                        tm = 0;
                        float muki = 0;
                        if (als.plrt.position.x >= hontai.transform.position.x)
                        {
                            muki = 1f;
                        }
                        else
                        {
                            muki = -1f;
                        }
                        // Random.Range(3,5) is 3 or 4, so the slide is 0.96 or 1.28; for example,
                        // kaku 0.2 with the player to the right and a 4 gives 1.48, clamped to
                        // 0.85.
                        hxp = Random.Range(3,5) * 0.32f * muki + kaku;
                        if (hxp >= 0.85f)
                        {
                            hxp = 0.85f;
                        }
                        else
                        {
                            if(hxp <= -0.85f)
                            {
                                hxp = -0.85f;
                            }
                        }
                        ptn = 1;
                        for (int r = 0; r < 4; r++) {
                            for (int i = cgefct.Length - 2; i < cgefct.Length; i++)
                            {
                                _cge.sprite = cgefct[i];
                                yield return new WaitForSeconds(1f / 25);
                            }
                        }
                        for (int w = 0; w < 3; w++)
                        {
                            var spawned = ObjectPool.instance.GetGameObject(dekablt, cge.transform.position, transform.rotation);
                            spawned.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 3.2f);
                            for (int i = 0; i < cgefct.Length - 5; i++)
                            {
                                _cge.sprite = cgefct[i];
                                yield return new WaitForSeconds(0.03f);
                            }
                        }
                        _cge.sprite = null;
                        yield return null;
                    }
                    cge.SetActive(false);
                    yield return null;
                    break;

                //hukushuu
                case 4:
                    // The same three patterns as MissileRand's rarer branch, played once.
                    int kosuu = Random.Range(0, 3);
                    Vector3 max = Camera.main.ViewportToWorldPoint(new Vector3(1, 1));
                    float ppp = max.x;
                    yield return new WaitForSeconds(1);
                        if (kosuu == 0)
                        {
                            for (int i = 0; i < 1; i++)
                            {
                                ObjectPool.instance.GetGameObject(misslie
                                    , new Vector3(transform.position.x, transform.position.y - 1.8f, transform.position.z), transform.rotation);
                                yield return new WaitForSeconds(1f);
                            }
                            for (int i = 0; i < 2; i++)
                            {
                                ObjectPool.instance.GetGameObject(misslie
                                    , new Vector3(transform.position.x + 0.32f * (1 - i * 2), transform.position.y - 1.8f, transform.position.z), transform.rotation);
                            }
                            yield return new WaitForSeconds(1f);
                            for (int i = 0; i < 2; i++)
                            {
                                ObjectPool.instance.GetGameObject(misslie
                                    , new Vector3(transform.position.x + 0.32f * 2 * (1 - i * 2), transform.position.y - 1.8f, transform.position.z), transform.rotation);
                            }
                        }
                        else
                        {
                            if (kosuu == 1)
                            {
                                for (int i = 0; i < 2; i++)
                                {
                                    ObjectPool.instance.GetGameObject(misslie
                                        , new Vector3(transform.position.x + 0.32f * 2 * (1 - i * 2), transform.position.y - 1.8f, transform.position.z), transform.rotation);
                                }
                                yield return new WaitForSeconds(1f);
                                for (int i = 0; i < 2; i++)
                                {
                                    ObjectPool.instance.GetGameObject(misslie
                                        , new Vector3(transform.position.x + 0.32f * (1 - i * 2), transform.position.y - 1.8f, transform.position.z), transform.rotation);
                                }
                                yield return new WaitForSeconds(1f);
                                ObjectPool.instance.GetGameObject(misslie
                                    , new Vector3(transform.position.x, transform.position.y - 1.8f, transform.position.z), transform.rotation);
                                yield return new WaitForSeconds(1f);
                            }
                            else
                            {
                                int mukiki = 1- Random.Range(0,2)*2;
                                for (int i = 0; i < 5; i++)
                                {
                                    ObjectPool.instance.GetGameObject(misslie
                                        , new Vector3(transform.position.x-0.32f*2*mukiki+0.32f*i*mukiki, transform.position.y - 1.8f, transform.position.z), transform.rotation);
                                    yield return new WaitForSeconds(1.2f);
                                }
                            }

                    }
                    break;
                default:
                    break;
            }
            // The reset after this pause sets act to 0, which ends Rootin's arm-attack loop for
            // the round.
            yield return new WaitForSeconds(0.5f);
            ptn = 0;
            tm = 0;
            act = 0;
            StopCoroutine("Hontai_move");
            yield return null;
        }
    }

    /// <summary>
    /// Death sequence: stops music, hides the lines and colliders, draws in and bursts the arms,
    /// plays five sparks with a camera shake, flashes white, then swaps in the broken body and
    /// re-enables bxcs[3] for the soul contact. Each ptn change drives the matching stage in
    /// Update.
    /// </summary>
    IEnumerator Deathed()
    {
        while (true)
        {
            bgc.BGMkil();
            ptn = 0;
            tm = 0;
            burn.SetActive(true);
            adsc.PlayOneShot(adc[2]);
            for (int i = 0; i < 2; i++)
            {
                ams[i].line.SetActive(false);
                ams[i].line_2.SetActive(false);
            }
            // All four colliders turn off so no hit lands during the sequence.
            for (int i = 0; i < 4; i++)
            {
                bxcs[i].enabled = false;
            }
            yield return new WaitForSeconds(1f);
            ptn = 1;
            tm = 0;
            yield return new WaitForSeconds(1f);
            for (int i = 0; i < 2; i++)
            {
                // One explosion before the arm hides and one after, 0.03 s apart.
                ObjectPool.instance.GetGameObject(bossbreak, arm[i].transform.position, this.transform.rotation);
                arm[i].SetActive(false);
                yield return new WaitForSeconds(0.03f);
                ObjectPool.instance.GetGameObject(bossbreak, arm[i].transform.position, this.transform.rotation);
                yield return new WaitForSeconds(0.06f);
            }
            for (int i = 0; i < 4; i++)
            {
                spks[i].enabled = true;
                adsc.PlayOneShot(adc[0]);
                adsc.pitch= Random.Range(0.8f,1.5f);
                // Sparks come 0.3 to 0.6 s apart at random pitch; the pitch goes back to 1 with
                // the fifth.
                yield return new WaitForSeconds(Random.Range(0.3f,0.6f));
            }
            spks[4].enabled = true;
            adsc.PlayOneShot(adc[1]);
            adsc.pitch = 1;
            cams.ShakeAnothStart();
            yield return new WaitForSeconds(2f);
            for (int i = 0; i < 10; i++)
            {
                // The factor alternates 0.7 and 1.7; SmoothStep gives about 0.784 and then clamps
                // to 1, so the overlay flickers between those alphas.
                fls.color = new Vector4(1, 1, 1, Mathf.SmoothStep(0, 1, (i % 2f) + 0.7f));
                yield return new WaitForSeconds(0.04f);
            }
            yield return null;
            fls.color = new Vector4(1, 1, 1, 1);
            yield return new WaitForSeconds(1f);
            cams.ShakeAnothStop();
            hontai.SetActive(false);
            death_hontai.SetActive(true);
            tm = 0;
            ptn = 2;
            // Re-enabled so OnTriggerEnter2D can see the soul contact that starts Deathed_2.
            bxcs[3].enabled = true;
            yield return new WaitForSeconds(3f);
            StopCoroutine("Deathed");
            yield return null;
        }
    }
    /// <summary>
    /// Final stage after the soul contact: full white flash, broken body hidden, a three-second
    /// fade (death stage 2), then back_souko placed 3.2 below the player and stage 3 parallax
    /// started.
    /// </summary>
    IEnumerator Deathed_2()
    {
        while (true)
        {
            adsc.PlayOneShot(adc[3]);
            fls.color = new Vector4(1, 1, 1, 1);
            death_hontai.SetActive(false);
            tm = 0;
            ptn = 2;
            yield return new WaitForSeconds(3f);
            back_souko.transform.position = new Vector2(0, als.plrt.position.y - 3.2f);
            // bs_y sits 1.6 below back_souko's starting y, the reference the stage-3 formula in
            // Update uses.
            bs_y = als.plrt.position.y - 3.2f - 1.6f;
            als.endposi = Camera.main.transform.position.y - 11.4f;
            back_souko.SetActive(true);
            tm = 0;
            ptn = 3;
            fls_obj.SetActive(false);
            StopCoroutine("Deathed_2");
            yield return null;
        }
    }
    
    /// <summary>
    /// Spawns ene_pop 0.64 below the boss, shifted by xp, and passes enemynum to its Generated
    /// method.
    /// </summary>
    private void enemypopper(int enemynum, float xp)
    {
        var spawned = ObjectPool.instance.GetGameObject(ene_pop, transform.position + new Vector3(xp, -0.32f*2, 0), transform.rotation);
        ep = spawned.GetComponent<eb_insty>();
        ep.Generated(enemynum);
    }
}
