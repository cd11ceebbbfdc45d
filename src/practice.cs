/*
 * Controls a player body and a separate soul object that follows it around the screen. Each frame,
 * Update caps the shared counters in als, runs ShotRay to set grounded and wall state, places the
 * soul, handles pull and attack input and runs the death sequence; FixedUpdate then moves the
 * Rigidbody2D from als.pow and als.grav. Coroutines started and stopped by name animate the body
 * (PlayerAnim, HipparareAnim, HippaEnd) and the soul (SoulAnimation, Attack, Eat), and they share
 * counters such as akubi, neru and planbl. Collision and trigger callbacks apply damage, start a
 * blinking invulnerability window and toggle the wall flag move. OnEnable has to run first because
 * it resets als and caches the components every other method reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

public class practice : MonoBehaviour {
    public GameObject rww;
    [SerializeField]
    Image[] ims;
    [SerializeField]
    GameObject keyset;
    [SerializeField]
    GameObject[] keys;
    [SerializeField]
    GameObject moveron;
    public Vector3 ds;
    public Vector3 dn;
    public Camera cam;
    public float gpow;
    public float gmax;
    public bool move;
    /// <summary>
    /// Multiplier on gravity in FixedUpdate. Update sets it to 1 off walls or 0.8 on a wall right
    /// after ShotRay, which replaces the zero ShotRay writes on ground contact.
    /// </summary>
    float zeroer;
    /// <summary>
    /// Multiplier on the pull velocity in FixedUpdate. A value of 0 cancels the pull while grounded
    /// and tklp is not negative.
    /// </summary>
    float pzr;
    GameObject dammy;
    [SerializeField]
    uitexs utx;

    public bool soulacter;
    public Sprite[] p_ss;
    SpriteRenderer p_sr;
    Rigidbody2D rgd;
    BoxCollider2D col;
    public int kabemuki;
    public bool migi;
    public bool hidari;

    float invt;
    float rewink;
    bool invnow;
    /// <summary>
    /// Current blink alpha in Invisi. It is eased from mi to ma and flips direction whenever it
    /// lands exactly on 0 or 1.
    /// </summary>
    float p;
    float mi;
    float ma = 1;
    SpriteRenderer psr;

    public GameObject kabeka;
    public GameObject dmgect;

    public skill_select skilp;

    bool dead;
    public Animator ovani;
    public GameObject Deathe;
    public Button paub;
    public GameObject soul;
    CircleCollider2D sl_col;
    public Transform itmscl;
    public CircleCollider2D itmcol;
    public GameObject sb;
    ParticleSystem sps;
    Vector3 po;
    public Vector3 ofset;
    Vector3 re;
    float rad;
    float gdecl;
    //skills
    public GameObject blaze;
    public GameObject tkb;
    public GameObject huhatu;
    public GameObject hadou;
    public GameObject bubble;
    //skills
    bool once, actnow;
    /// <summary>
    /// Pull strength scale. It rests at 1, is eased down from tp - 0.8 during a pull, and blocks
    /// damage while it is 1.6 or more.
    /// </summary>
    public float tklp;
    float tm;
    [SerializeField]
    float hstrt;
    [SerializeField]
    float hend;
    float baisoku;
    float healtime;
    public GameObject hlgui;
    public Transform gauge_heal;
    public Transform heal_tex_trs;
    public TextMesh hltmtex;
    public SpriteRenderer[] hlgg;
    Vector4 ggclr;
    float kaitm;
    public GameObject heal_effect;
    public GameObject heal_kan;
    bool hlok;
    float tp;
    int dr;
    public guage_actkarma gkr;
    public soul_color scl;
    public ParticleSystem bbl__;
    public ParticleSystem hinshi;
    public Sprite[] ssn;
    int ssnum;
    SpriteRenderer srr;
    camerasys camsys;
    public ParticleSystem soul_part;

    float bsksize;
    float slblzsize;
    public ParticleSystem slpl;
    public GameObject line;
    Vector2 min;
    Vector2 max;
    Vector2 pos;
    Vector2 soulpos;
    Vector2 posi;
    mover mv;
    RaycastHit hit;
    public LayerMask mask;
    /// <summary>
    /// Scale on vertical movement in FixedUpdate. It is 1 in free air and reduced while airborne
    /// against a wall.
    /// </summary>
    float rayp;
    /// <summary>
    /// Box-casts 0.16 units straight down and picks one of four states from hit and move, where
    /// move is false while touching a wall: grounded, airborne on a wall, grounded against a wall,
    /// or free in the air. Each state sets the gravity growth rate gpow and the movement scales
    /// that FixedUpdate uses.
    /// </summary>
    void ShotRay() {
        if (!isEnable) {
            return;
        }
        // The box side tracks world scale, for example a lossyScale.x of 10 gives a 0.16 box.
        float boxside = transform.lossyScale.x * 0.016f;
        isHit = Physics2D.BoxCast(transform.position,Vector2.one*boxside,0,-transform.up,0.16f,mask);
        // The bump sound and the record.bump count fire once per landing, because hitsnd is
        // cleared only in the free-air branch below. They are skipped while the body sprite is
        // hidden.
        if (isHit && !hitsnd && p_sr.enabled == true) {
            var sds = isHit.transform.gameObject.GetComponent<sounds_tag>();
            if (sds != null) {
                kotu.PlayOneShot(atamas[sds.sdnum]);
            }
            record.bump++;
            hitsnd = true;
        }
        if (isHit && !move) {
            als.grav = 0;
            zeroer = 0;
            gpow = 0;
            // When tklp is not negative, pzr becomes 0, and that zeroes the pull velocity in
            // FixedUpdate while standing.
            pzr = tklp < 0 ? 1f : 0;
            col.size = new Vector2(0.08147497f,0.2574258f);
        }
        else if (!isHit && !move) {
            // Wall sliding slows vertical motion. For example, skl_n[12] = 0.25 gives rayp = 0.8 *
            // 0.75 = 0.6.
            rayp = 0.8f * (1 - als.skl_n[12]);
            gpow = 1;
            pzr = 1;
        }
        else if (isHit && move) {

            if (dev)
            {

            }else
            {
            als.grav = 0;
            zeroer = 0;
            gpow = 0;
            // Only upward push (a negative pow.y) survives on ground contact, because FixedUpdate
            // moves down for a positive pow.y. For example, pow (5, 30) becomes (5, 0), while (5,
            // -20) is kept.
            float clpn = als.pow.y < 0 ? als.pow.y : 0;
            pzr = tklp < 0 ? 1f : 0;
            als.pow = new Vector2(als.pow.x,clpn);
            col.size = new Vector2(0.08147497f,0.2574258f);
            }
        }
        else {
            pzr = 1;
            hitsnd = false;
            // The double negative means sp grows while airborne. For example, skl_n[15] = 0.5 adds
            // 0.03 per second.
            als.sp -= Time.deltaTime * (-als.skl_n[15] * 0.06f);
            rayp = 1;
            gpow = 1.6f;
        }
    }

    void OnDisable () {

        // Hides the key set whenever this component is disabled.
        keyset.SetActive(false);
    }

     /// <summary>
     /// Resets the run state in als and on this object, caches components, and starts the two
     /// looping animation coroutines. Later code depends on every cached reference set here.
     /// </summary>
     void OnEnable() {
        ims[0].enabled = true;
        ims[1].enabled = true;
        ims[2].enabled = true;
        keyset.SetActive(false);
        rww.SetActive(true);
        soul.SetActive(true);
        // Fresh 30-slot skill arrays. Every sk_act or skl_n index read in this class is below 30.
        als.sk_act = new bool[30];
        als.skl_n = new float[30];
        for (int i = 0; i < 30; i++) {
            als.sk_act[i] = false;
            als.skl_n[i] = 0;
        }
        hitsnd = false;
        soulacter = true;
        uvs = 0;
        utm = 0;
        blziro = 1;
        tuto = PlayerPrefs.GetInt("tutorial");
        als.haahaa = false;
        hlok = false;
        als.ending = false;
        // Publishes this transform and its player component through als so other objects can reach
        // the player.
        als.plrt = this.transform;
        als.plrm = this.GetComponent<player>();
        p_sr = GetComponent<SpriteRenderer>();
        // Each lookup needs an object with that tag present at enable time, otherwise GetComponent
        // is called on null and throws.
        mv = GameObject.FindGameObjectWithTag("btncr").GetComponent<mover>();
        camsys = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<camerasys>();
        scl = GameObject.FindGameObjectWithTag("system").GetComponent<soul_color>();
        bgmc = GameObject.FindGameObjectWithTag("bgmmanager").GetComponent<bgm_changer>();
        als.cs = camsys;
        basho = 0;
        col = GetComponent<BoxCollider2D>();
        sps = sb.GetComponent<ParticleSystem>();
        psr = this.GetComponent<SpriteRenderer>();
        srr = soul.GetComponent<SpriteRenderer>();
        rgd = this.GetComponent<Rigidbody2D>();
        sl_col = soul.GetComponent<CircleCollider2D>();
        // Max hp starts at 6 plus the bonus, for example adhp = 2 gives 8, and current hp starts
        // full.
        als.plrhp_max = 6 + als.adhp;
        als.plrhp = als.plrhp_max;
        als.krmnum = 0;
        als.combo = 0;
        als.maxcb = 0;
        als.g_slmn = 0;
        als.eattime = 0;
        hend -= als.adcrg * 0.1f;
        als.ending = false;
        als.bsapr = false;
        als.ap = 0;
        als.brave = false;
        als.brvout = false;
        als.atk = false;
        als.tkl = false;
        actnow = false;
        once = false;
        invnow = false;
        dead = false;
        invt = 0;
        als.sp = 0;
        // For example, adblz = 2 gives spmax = 1 + 0.3 = 1.3.
        als.spmax = 1 + als.adblz * 0.15f;
        als.grav = 0;
        als.ctime = 0;
        als.combo = 0;
        bsksize = 0;
        rad = 32;
        gdecl = 1;
        move = true;
        zeroer = 1;
        tklp = 1;
        healtime = 0;
        slblzsize = 0;
        col.enabled = true;
        itmcol.radius = 0.6f;
        // Started by string so the StopCoroutine("SoulAnimation") and StopCoroutine("PlayerAnim")
        // calls elsewhere can find them.
        StartCoroutine("SoulAnimation");
        StartCoroutine("PlayerAnim");
        // Dev mode raises the gravity cap and turns off the body collider, so wall and enemy
        // collisions stop.
        if (dev) {
            gmax = 5;
            col.enabled = false;
        }

    }

    [SerializeField]
    bool isEnable;
    RaycastHit2D isHit;
    public GameObject dark_cam;
    public GameObject mask_point;
    public GameObject burster;
    GameObject gege;
    float basho;
    float xbsh;
    [SerializeField]
    guage_actheat gah;
    public AudioSource kotu;
    [SerializeField]
    AudioClip[] atamas;
    bool hitsnd;
    public GameObject cntblz;
    [SerializeField]
    AudioClip[] adc;
    [SerializeField]
    AudioSource kamu;
    [SerializeField]
    RawImage hgim;
    [SerializeField]
    Image hgim_chg;
    float uvs;
    float utm;
    [SerializeField]
    _knockbackplayer knk;
    [SerializeField]
    GameObject ecdefc;
    [SerializeField]
    bool dev;
    [SerializeField]
    bgm_changer bgmc;
    int tuto;

    void Update() {
        // Caps shared counters every frame. Current hp is then cut down to the capped max.
        als.krmnum = als.krmnum > 9999 ? 9999 : als.krmnum;
        als.spmax = als.spmax > 9.99f ? 9.99f : als.spmax;
        als.plrhp_max = als.plrhp_max > 99 ? 99 : als.plrhp_max;
        als.plrhp = als.plrhp_max < als.plrhp ? als.plrhp_max : als.plrhp;
        als.combo = als.combo > 999 ? 999 : als.combo;
        als.eatmax = als.eatmax > 99 ? 99 : als.eatmax;
        ShotRay();


        if (als.lvl == 3) {
            Darker();
        }
        // The pickup radius grows from 0.6 by skill slot 2.
        itmcol.radius = 0.6f + als.skl_n[2];
        als.dstc = Mathf.Clamp(als.dstc,0,9999);
        als.diff = -2;

        // The cap is applied before the increase, so grav can pass the cap by one frame of gpow *
        // deltaTime. For example, gmax 5, gdecl 0.8 and skl_n[6] 0 give a cap of 4.
        if (als.grav > gmax * gdecl + als.skl_n[6]) {
            als.grav = gmax * gdecl + als.skl_n[6];
        }
        als.grav += gpow * Time.deltaTime;
        if (move) {
            zeroer = 1;
        }
        else if (!move) {
            zeroer = 0.8f;
        }

        // Soul movement, the link line and the low-hp effect are skipped while time is paused.
        if (Time.timeScale != 0) {
            Eyemove();
            SoulLine();
            hishiEffecter();
        }
        Hp_part_col();
        if (invnow) {
            Invisi();
        }

        if (als.plrhp <= 0 && dead == false) {
            // When the stored tutorial value is 0 or more (GetInt returns 0 for a missing key), hp
            // is held at 1 and no death occurs.
            if (tuto >= 0)
            {
                als.plrhp = 1;
            }
            else
            {
            // The death sequence stops pausing, collisions and the camera, opens the over
            // animation and switches music. dead keeps it from repeating on later frames.
            gmax = 0.2f;
            paub.interactable = false;
            this.col.enabled = false;
            Instantiate(Deathe,soul.transform.position,soul.transform.rotation);
            soul.SetActive(false);
            camsys.enabled = false;
            ovani.SetBool("open", true);
            dead = true;
            for (int i = 0; i < keys.Length; i++) {
                keys[i].SetActive(false);
            }
            bgmc.BGMkil();
            StartCoroutine("DeadBGM");
            }
        }
        else if (als.plrhp > 0) {
            MoveSys();
            // utm advances 3 radians per second, so uvs falls between 1.05 and 1.75 units per
            // second.
            utm += Time.deltaTime * 3f;
            uvs += -Time.deltaTime * 0.7f * (Mathf.Sin(utm) * 0.5f + 2f);

            if (!als.bsapr) {
                // Distance is whole 0.32-unit steps below the origin. For example, a camera at y =
                // -3.2 gives 10.
                als.dstc = Mathf.RoundToInt(-cam.transform.position.y / 0.32f);
            }
            if (als.ending) {
                hinshi.Stop();
            }
            else {

            }

        }
        // Leaves the wall state once ExistorActive on the last wall touched returns true.
        if (move == false && kabeka.ExistorActive()) {
            move = true;
        }
        if (als.sk_act[6]) {
            bubble.SetActive(true);
        }
    }
    /// <summary>
    /// Waits one second after death before restarting music on track 6.
    /// </summary>
    IEnumerator DeadBGM(){
        yield return new WaitForSeconds(1);
        bgmc.BGMReborn();
        bgmc.BGMstart(6);
    }
    void FixedUpdate() {
        if (als.tkl) {
            // Pull velocity is po times 2 * tp times tklp times pzr, with the y part scaled by
            // rayp. For example, tp = 3, tklp = 2 and pzr = 1 give po * 12.
            rgd.velocity = new Vector3(po.x,po.y * rayp,0) * tklp * ((tp / 3f) * 6) * pzr;
        }
        else {
        }
        // Position is also moved directly each step. For example, pow (0, 0), grav 4, zeroer 1 and
        // rayp 1 lower y by 4 * fixedDeltaTime, and a negative grav lifts the body.
        rgd.position += new Vector2(-als.pow.x * 0.008f,((-als.grav * zeroer) + (-als.pow.y * 0.008f)) * rayp) * Time.fixedDeltaTime;
    }
    void Darker() {
        mask_point.transform.position = po * tklp * 1.5f + itmscl.position + ofset;
        // Assigning through Vector2 sets the mask point's local z to 0.
        mask_point.transform.localPosition = new Vector2(mask_point.transform.localPosition.x,mask_point.transform.localPosition.y);
    }
    void hishiEffecter() {
        // At 1 hp or less, the bubble particle system allows more particles at a lower emission
        // rate.
        if (als.plrhp <= 1) {
            bbl__.maxParticles = 7;
            var emission = bbl__.emission;
            emission.rate = new ParticleSystem.MinMaxCurve(0.31f);
        }
        else {
            bbl__.maxParticles = 3;
            var emission = bbl__.emission;
            emission.rate = new ParticleSystem.MinMaxCurve(0.87f);
        }

    }
    /// <summary>
    /// Centres the line between body and soul, sizes the particle shape to 30% of their distance,
    /// and turns it toward the soul.
    /// </summary>
    void SoulLine() {
        var shape = slpl.shape;
        line.transform.position = Vector3.Lerp(transform.position,soul.transform.position,0.5f);
        shape.radius = Vector3.Distance(transform.position,soul.transform.position) * 0.3f;
        line.transform.LookAt2D(soul.transform,Vector2.left);
    }
    void Eyemove() {
        if (soulacter) {
            rad = 0.32f + als.skl_n[8] + als.chnrng;
            gdecl = 0.8f;
            // The soul offset is the body's viewport point minus als.pvec / 10, clamped to length
            // rad. The soul is drawn at 1.2 times that offset and the item scaler at that offset
            // again beyond the soul.
            po = Vector3.ClampMagnitude(Camera.main.WorldToViewportPoint(transform.position + ofset) - als.pvec / 10f,rad);
            soul.transform.position = po * tklp * 1.2f + transform.position + ofset + new Vector3(0,0,-1);
            itmscl.position = po * tklp + soul.transform.position + ofset;
            // An attack starts only when no action is running and no pull is active. actnow stays
            // set until Attack finishes.
            if (als.atk && !actnow && !als.tkl) {
                actnow = true;
                rgd.velocity = Vector2.zero;
                StartCoroutine("Attack");
            }
            else if (als.tkl && !als.atk) {
                actnow = true;
                sl_col.enabled = false;
                rgd.velocity = Vector2.zero;
                // Below 95% of spmax, the first frame of a pull (guarded by once) spawns tkb, sets
                // tp to 3 * (1 + skl_n[5]), adds to sp and sets grav to 0.8.
                if ((als.haahaa == false) && als.sp < als.spmax * 0.95f) {
                    if (once == false) {
                        StopCoroutine("HipparareAnim");
                        StartCoroutine("HipparareAnim");
                        StopCoroutine("PlayerAnim");
                        healtime = 0;
                        GameObject tkb_ = ObjectPool.instance.GetGameObject(tkb,soul.transform.position,soul.transform.rotation);
                        var tkbren = tkb_.GetComponent<Renderer>();
                        tkbren.sortingLayerName = "ui";
                        tkbren.sortingOrder = 23;
                        tp = 3f * (1 + als.skl_n[5]);
                        als.sp += (als.blzp + (als.ap * 0.1f)) * (1f - als.skl_n[13]);
                        als.grav = 0.8f;
                        sps.maxParticles = (100);
                        once = true;
                        sps.Play();

                    }

                }
                else if (als.haahaa || als.sp >= als.spmax * 0.95f) {
                    ObjectPool.instance.GetGameObject(huhatu,soul.transform.position,soul.transform.rotation);
                    tp = 1.5f * (1 + als.skl_n[5]);
                    sps.maxParticles = (10);
                }
                tm += Time.deltaTime * 3;
                als.pow = als.pow.normalized * 1.2f;
                // tm rises by 3 per second, so tklp eases from tp - 0.8 down to 1 over about a
                // third of a second. For example, tp = 3 starts at 2.2, while tp = 1.5 starts at
                // 0.7, which is at most 1, so the pull ends that same frame.
                tklp = Mathf.SmoothStep(tp - 0.8f, 1, tm);
                // Ending the pull restores the soul collider, clears the action flags and zeroes
                // pow and tm, ready for the next pull.
                if (tklp <= 1) {
                    tklp = 1;
                    rgd.velocity = Vector3.zero;
                    once = false;
                    sl_col.enabled = true;
                    als.tkl = false;
                    als.atk = false;
                    actnow = false;
                    tm = 0;
                    als.pow = new Vector3(0,0,0);
                }
                soul.transform.position += re;
            }
            else if (als.atk == false && als.tkl == false) {
                soul.transform.position += re;
            }
        }
        if (als.pow.x > 0) {
            srr.flipX = true;
        }
        else {
            srr.flipX = false;
        }
        float soulh = 0;
        if (als.haahaa) {
            // Downward pow.y gives no value here; soulsp below uses it instead.
            soulh = als.pow.y <= 0 ? 3 : (als.pow.y * 0.12f) + 3;
            healtime += Time.deltaTime * 1;
            healtime = healtime <= 0 ? 0 : healtime;


        }
        else {
            soulh = als.pow.y <= 0 ? 0 : (als.pow.y * 0.12f) + 3;
            healtime += Time.deltaTime * 1;
            healtime = healtime <= 0 ? 0 : healtime;
        }
        healtime = srr.enabled ? healtime : 0;
        float soulsp = 0;
        // An upward pow.y changes sp. For example, pow.y = -20 gives 0.6, so sp drops 0.006 per
        // second, while pow.y = -50 gives -3, so sp rises 0.03 per second.
        soulsp = als.pow.y < 0 ? (als.pow.y * 0.12f) + 3 : 0;
        als.sp -= Time.deltaTime * soulsp * 0.01f;
        // ssnum is the sprite offset that SoulAnimation's idle case adds. The low-hp, normal and
        // over-threshold states each choose among three offsets by whether pow.y is at or beyond
        // -50 or 50.
        if (als.plrhp <= 1) {
            if (als.pow.y <= -50) {
                ssnum = 72;
            }
            else if (als.pow.y >= 50) {
                ssnum = 66;
            }
            else {
                ssnum = 60;
            }
        }
        else if (als.haahaa == false && als.sp < als.spmax * 0.95f) {
            if (als.pow.y <= -50) {
                ssnum = 12;
            }
            else if (als.pow.y >= 50) {
                ssnum = 6;
            }
            else {
                ssnum = 0;
            }
        }
        else if (als.haahaa || als.sp >= als.spmax * 0.95f) {
            if (als.pow.y <= -50) {
                ssnum = 48;
            }
            else if (als.pow.y >= 50) {
                ssnum = 42;
            }
            else {
                ssnum = 36;
            }

        }
        // haahaa latches at 95% of spmax, for example 1.235 when spmax is 1.3. Only OnEnable
        // clears it.
        if (als.sp >= als.spmax * 0.95f) {
            als.haahaa = true;
        }
        // Particle size shrinks linearly from 0.2 at sp 0 to 0.12 at sp equal to spmax.
        soul_part.startSize = ((0.12f + (0.08f * (1 - (als.sp / als.spmax)))));
    }
    /// <summary>
    /// Keeps both the body and the soul inside the main camera's visible world rectangle.
    /// </summary>
    void MoveSys() {
        min = Camera.main.ViewportToWorldPoint(new Vector3(0,0));
        max = Camera.main.ViewportToWorldPoint(new Vector3(1,1));

        pos = rgd.position;
        soulpos = soul.transform.position;
        pos.x = Mathf.Clamp(pos.x,min.x,max.x);
        pos.y = Mathf.Clamp(pos.y,min.y,max.y);
        soulpos.x = Mathf.Clamp(soulpos.x,min.x,max.x);
        soulpos.y = Mathf.Clamp(soulpos.y,min.y,max.y);
        rgd.position = pos;
        soul.transform.position = soulpos;

    }
    /// <summary>
    /// Advances one soul frame every 0.06 seconds, looping nowha within [min, max]. Once akubi
    /// reaches 32, 48 or 64, it plays a three-phase sequence over 41 ticks, increments neru and
    /// rolls rab from 0 to 99. A rab over 80 instead plays frames 94 to 99 for 19 ticks. At neru 3
    /// or more it loops frames 89 to 93 at half speed with dimmed particles. Otherwise it shows
    /// idle frames 0 to 5 offset by ssnum.
    /// </summary>
    IEnumerator SoulAnimation() {
        WaitForSeconds wait = new WaitForSeconds(0.06f);
        int max = 0, min = 0;
        int nowha = 0;
        int seqtick = 0;
        int rab = 0;
        int akubikand = Random.Range(2, 5) * 16;
        while (true) {
            if (nowha > max) {
                nowha = min;
            }
            else if (nowha < min) {
                nowha = min;
            }
            if (akubi >= akubikand && neru < 3 && rab <= 80) {
                if (seqtick <= 2) {
                    max = 80;
                    min = 78;
                    seqtick++;
                }
                else if (seqtick > 2 && seqtick <= 38) {
                    max = 83;
                    min = 81;
                    seqtick++;
                }
                else if (seqtick > 38) {
                    max = 85;
                    min = 84;
                    seqtick++;
                    if (seqtick >= (38 + 3)) {
                        rab = Random.Range(0, 100);
                        seqtick = 0;
                        akubi = 0;
                        akubikand = Random.Range(2, 5) * 16;
                        neru++;
                    }
                }
                srr.sprite = ssn[nowha];
            }
            else if (neru < 3 && rab > 80) {
                if (seqtick >= 0) {
                    max = 99;
                    min = 94;
                    seqtick++;
                    if (seqtick >= (18 + 1)) {
                        seqtick = 0;
                        akubi = 0;
                        rab = 0;
                    }
                }
                srr.sprite = ssn[nowha];
            }
            else if (neru >= 3) {
                if (seqtick <= 2) {
                    max = 88;
                    min = 86;
                    seqtick++;
                }
                else {
                    blziro = 0.5f;
                    max = 93;
                    min = 89;
                    seqtick++;

                }
                srr.sprite = ssn[nowha];
                // This extra wait doubles the frame time in the neru case to 0.12 seconds.
                yield return wait;
            }
            else {
                blziro = 1;
                max = (5);
                min = (0);
                seqtick = 0;
                rab = 0;
                if (nowha > max) {
                    nowha = ((0));
                }
                else if (nowha < min) {
                    nowha = min;
                }
                srr.sprite = ssn[nowha + ssnum];
            }
            nowha++;
            yield return wait;

        }


    }
    void Utsuro() {
    }
    public void bersak() {
        // Shrinks the soul's circle collider to a radius of 0.13.
        sl_col.radius = 0.13f;
        bsksize = 0.1f;
    }
    void Hp_part_col() {
        // Green and blue fade with the hp ratio. Alpha follows blziro, which SoulAnimation halves
        // during its neru frames.
        soul_part.startColor = new Vector4(1,als.plrhp / als.plrhp_max,als.plrhp / als.plrhp_max,blziro);
    }
    void Invisi() {
        // invt gains 0.5 - skl_n[11] per second, so the blink lasts about two seconds with no
        // skill. It ends only on a frame where alpha has returned to 1.
        invt += (0.5f - als.skl_n[11]) * Time.deltaTime;
        rewink += 3 * Time.deltaTime;
        p = Mathf.SmoothStep(mi,ma,rewink);
        // SmoothStep returns exactly its end value once rewink reaches 1, about every third of a
        // second. The endpoints then swap so the alpha ping-pongs.
        if (p == 0) {

            mi = 0;
            ma = 1;
            rewink = 0;
        }
        else if (p == 1) {
            mi = 1;
            ma = 0;
            rewink = 0;
        }

        psr.color = new Vector4(psr.color.r,psr.color.g,psr.color.b,Mathf.Lerp(0,1,p));

        if (invt >= 1) {
            if (psr.color.a >= 1) {
                invnow = false;
                psr.color = new Vector4(psr.color.r,psr.color.g,psr.color.b,1);
            }
        }

    }
    public void Eating(bool naru) {
        if (naru) {
            // The chewing sound pitch varies between 1 and 1.5.
            kamu.pitch = 1 + Random.Range(0,0.5f);
            kamu.PlayOneShot(kamu.clip);
        }
        StartCoroutine("Eat");
        if (als.sk_act[1]) {
            als.sp -= als.skl_n[1];
        }
    }
    IEnumerator Eat() {
        // Pauses the soul loop and clears the yawn counters. It then shows frames 31 to 35 at 0.03
        // real seconds each, unaffected by timeScale, before restarting the loop.
        StopCoroutine("SoulAnimation");
        akubi = 0;
        neru = 0;
        yield return null;
        for (int i = 1; i < 6; i++) {
            srr.sprite = ssn[i + 30];
            yield return new WaitForSecondsRealtime(0.03f);
        }
        yield return null;
        StartCoroutine("SoulAnimation");
        StopCoroutine("Eat");
    }
    public void Hadow() {
        if (als.sk_act[4]) {
            ObjectPool.instance.GetGameObject(hadou,soul.transform.position,transform.rotation);
        }

    }


    /// <summary>
    /// The body runs once, because StopCoroutine("Attack") halts this coroutine at its next yield.
    /// </summary>
    IEnumerator Attack() {
        WaitForSeconds wait = new WaitForSeconds(0.06f);
        while (true) {
            als.pow = new Vector3(0,0,0);
            StopCoroutine("SoulAnimation");
            if (als.haahaa == false && als.sp < als.spmax * 0.95f) {
                for (int i = 0; i < 1; i++) {
                    healtime = 0;
                    als.sp += (als.blzp + (als.ap * 0.1f)) * (1f - als.skl_n[13]);
                    GameObject blz = ObjectPool.instance.GetGameObject(blaze,soul.transform.position,soul.transform.rotation);
                    // This reads the pooled instance's child, not the prefab's.
                    Renderer awaren = blz.transform.FindChild("awa").GetComponent<Renderer>();
                    var blzren = blz.GetComponent<Renderer>();
                    blzren.sortingLayerName = "ui";
                    blzren.sortingOrder = 23;
                    awaren.sortingLayerName = "ui";
                    awaren.sortingOrder = 22;
                    // dr picks the frame block. 0 plays frames 18 to 23, while agvp shifts the
                    // block when over the threshold.
                    dr = 0;
                }
            }
            else if (als.haahaa || als.sp >= als.spmax * 0.95f) {
                for (int i = 0; i < 1; i++) {
                    ObjectPool.instance.GetGameObject(huhatu,soul.transform.position,soul.transform.rotation);
                    dr = als.agvp;
                }
            }
            // With dr 0, grav becomes -0.1 * agvp, so FixedUpdate lifts the body. For example,
            // agvp 10 gives an upward 1 unit per second. Over the threshold, grav becomes 0.
            als.grav = ((als.agvp - dr) * -0.1f);
            yield return null;
            for (int i = 0; i < 6; i++) {
                srr.sprite = ssn[i + 18 + dr];
                yield return wait;
            }
            yield return null;
            actnow = false;
            als.atk = false;
            als.tkl = false;
            StartCoroutine("SoulAnimation");
            als.pow = new Vector3(0,0,0);
            StopCoroutine("Attack");
            yield return null;
        }
    }
    /// <summary>
    /// Plays four body frames from hipa at 0.07 seconds each. It resumes PlayerAnim only if planbl
    /// is false, which HipparareAnim sets and PlayerAnim clears back to true.
    /// </summary>
    IEnumerator HippaEnd() {
        for (int i = hipa; i < hipa + 4; i++) {
            p_sr.sprite = p_ss[i];
            yield return new WaitForSeconds(0.07f);
        }
        if (planbl == false) {
            StartCoroutine("PlayerAnim");
        }
    }
    int hipa;
    bool planbl;
    int akubi;
    int neru;
    float blziro;
    public int spnmuki;
    public int spncnt;
    /// <summary>
    /// Loops body frames 40 to 43, or 45 to 47 for a negative pow.x, for the duration of a pull. It
    /// then hands off to HippaEnd with hipa set to maxer + 4, which is 48 or 52.
    /// </summary>
    IEnumerator HipparareAnim() {
        float frametime = 0;
        int maxer = 0, miner = 0;
        planbl = false;
        StopCoroutine("HippaEnd");

        if (als.pow.x >= 0) {
            miner = 40;
            maxer = 44;
        }
        else {
            miner = 45;
            maxer = 48;
        }
        while (true) {
            for (int i = miner; i < maxer; i++) {
                p_sr.sprite = p_ss[i];
                if (als.pow.x == 0) {
                    frametime = 0.08f;
                }
                else {
                    // Faster horizontal push shortens frames. For example, pow.x = 100 gives 0.08
                    // / 2 = 0.04, and anything slower than 0.08 is capped.
                    frametime = 0.08f / Mathf.Abs(als.pow.x * 0.02f);
                    if (frametime > 0.08f) {
                        frametime = 0.08f;
                    }
                }
                if (als.tkl == false) {
                    hipa = maxer + 4;
                    StartCoroutine("HippaEnd");
                    yield break;
                }
                yield return new WaitForSeconds(frametime);
            }
        }
    }
    /// <summary>
    /// Picks body frames by state every frametime seconds. Grounded uses idle and lying frames,
    /// free air uses spin frames, and wall contact uses frames chosen by kabemuki.
    /// </summary>
    IEnumerator PlayerAnim() {
        planbl = true;
        int houkou = 0;
        float frametime = 0;
        int maxer = 0, miner = 0;
        int taore = 0;
        int huwa = 0;
        while (true) {
            if (als.pow.x == 0) {
                frametime = 0.1f;
            }
            else {
                // For example, pow.x = 100 gives 0.1 / 2.4, about 0.042, capped at 0.1.
                frametime = 0.1f / Mathf.Abs(als.pow.x * 0.024f);
                if (frametime > 0.1f) {
                    frametime = 0.1f;
                }
            }
            if (isHit) {
                if (als.pow.x <= 0) {
                    maxer = 17;
                    miner = 14;
                }
                else {
                    maxer = 21;
                    miner = 18;
                }

                // taore counts ticks with zero pow. Ticks 30 to 33 show frames 22 to 25, tick 34
                // counts one sleep, and every later tick raises akubi, which triggers
                // SoulAnimation's yawn.
                if (taore >= 30 && taore < 34) {
                    maxer = 25;
                    miner = 22;
                }
                else if (taore >= 34 && taore < 35) {
                    maxer = 29;
                    miner = 26;
                    record.sleep++;
                }
                else if (taore >= 35) {
                    maxer = 29;
                    miner = 26;
                    akubi++;

                }
                if (als.pow.x == 0 && als.pow.y == 0) {
                    taore++;
                }
                else if (als.pow.x != 0 || als.pow.y != 0) {
                    taore = 0;
                    akubi = 0;
                    neru = 0;
                }
                if (houkou > maxer) {
                    houkou = miner;
                }
                else if (houkou < miner) {
                    houkou = miner;
                }
                p_sr.sprite = p_ss[houkou];
                houkou++;
            }
            else if (isHit == false && move == true || isHit == false && move == false && kabemuki <= 0) {
                maxer = 13;
                miner = 0;
                taore = 0;
                akubi = 0;
                neru = 0;
                int tuika = 0;
                // spncnt builds with fast frames and decays with slow ones within 0 to 32. It
                // picks sprite offset 70 at 24 or more, 56 from 12 to 23, and 0 below 12.
                if (frametime < 0.09f && frametime >= 0.04f) {
                    als.spncnt++;
                }
                else if (frametime < 0.04f) {
                    als.spncnt += 2;
                }
                else {
                    als.spncnt--;
                }
                als.spncnt = Mathf.Clamp(als.spncnt,0,32);
                if (als.spncnt >= 24) {
                    tuika = 70;
                    frametime = 0.04f;
                }
                else if (als.spncnt < 24 && als.spncnt >= 12) {
                    tuika = 56;
                    frametime = 0.07f;
                }
                else {
                    frametime = 0.1f;
                    tuika = 0;
                }
                // Vertical push overrides the offset. A pow.y above 70 steps huwa so that once it
                // reaches 6, ticks go 6 to offset 56, 7 to 70, and 8 to 56 before restarting at 0.
                if (als.pow.y <= -70 & als.pow.y > -120) {
                    tuika = 56;
                }
                else if (als.pow.y <= -120) {
                    tuika = 70;
                }
                else if (als.pow.y > 70) {
                    frametime = 0.08f;
                    huwa++;
                    switch (huwa) {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            tuika = 0;
                            huwa += Random.Range(0,3);
                            huwa = huwa >= 6 ? 6 : huwa;
                            break;
                        case 6:
                            tuika = 56;
                            break;
                        case 7:
                            tuika = 70;
                            break;
                        case 8:
                            tuika = 56;
                            huwa = 0;
                            break;
                    }
                }
                if (houkou > maxer) {
                    houkou = miner;
                }
                else if (houkou < miner) {
                    houkou = maxer;
                }
                // spnmuki sets the spin direction. Decreasing frames wrap from below 0 back to 13.
                if (als.spnmuki > 0) {
                    p_sr.sprite = p_ss[houkou + tuika];
                    houkou++;
                }
                else {
                    p_sr.sprite = p_ss[houkou + tuika];
                    houkou--;
                }
            }
            else if (isHit == false && move == false && kabemuki >= 1) {
                // For example, kabemuki 1 uses frames 30 to 32 and kabemuki 2 uses 33 to 35.
                maxer = 29 + kabemuki * 3;
                miner = 27 + kabemuki * 3;
                taore = 0;
                akubi = 0;
                neru = 0;
                if (houkou > maxer) {
                    houkou = miner;
                }
                else if (houkou < miner) {
                    houkou = maxer;
                }
                if (als.pow.x > 0) {
                    p_sr.sprite = p_ss[houkou];
                    houkou++;
                }
                else {
                    p_sr.sprite = p_ss[houkou];
                    houkou--;
                }
            }
            yield return new WaitForSeconds(frametime);
        }
    }
    void OnCollisionStay2D(Collision2D c) {
        // Holds the wall state for every physics step of contact and remembers the wall for
        // Update's ExistorActive check.
        if (c.gameObject.tag == "wall") {
            kabeka = c.gameObject;
            move = false;
        }
    }
    void OnCollisionEnter2D(Collision2D c) {
        if (c.gameObject.tag == "wall") {

        }
        // Damage needs no active blink, no ending, and a tklp below 1.6, so strong pulls pass
        // through enemies. invnow also stops a trigger hit in the same frame from counting twice.
        if (c.gameObject.tag == "enemy" && invnow == false && als.ending == false && tklp < 1.6f) {
            utx.LateGaugeAct();
            invt = 0;
            // Starting at mi 1 and ma 0 makes the blink fade out first.
            mi = 1;
            ma = 0;
            rewink = 0;
            als.plrhp -= 1;
            if (als.haahaa == false) {
                healtime = 0;
            }

            als.ctime = 0;
            als.cs.ShakeStart();
            ObjectPool.instance.GetGameObject(dmgect,transform.position,transform.rotation);
            invnow = true;
            if (als.sk_act[19]) {

                ObjectPool.instance.GetGameObject(cntblz,soul.transform.position,transform.rotation);
            }
            // With skill slot 20 active, any hit empties sp.
            if (als.sk_act[20]) {
                als.sp = 0;
            }
            if (als.plrhp <= 1 && hinshi.isPlaying == false) {
                hinshi.Play();

            }

        }
    }
    void OnTriggerEnter2D(Collider2D c) {
        // Enemy and trap triggers apply the same damage steps as enemy collisions.
        if (c.gameObject.tag == "enemy" || c.gameObject.tag == "trap") {
            if (invnow == false && als.ending == false && tklp < 1.6f) {
                utx.LateGaugeAct();
                invt = 0;
                mi = 1;
                ma = 0;
                rewink = 0;
                als.plrhp -= 1;
                if (als.haahaa == false) {
                    healtime = 0;
                }
                als.ctime = 0;
                als.cs.ShakeStart();
                ObjectPool.instance.GetGameObject(dmgect,transform.position,transform.rotation);
                invnow = true;

                if (als.sk_act[19]) {

            
                    ObjectPool.instance.GetGameObject(cntblz,soul.transform.position,transform.rotation);
                }
                if (als.sk_act[20]) {
                    als.sp = 0;
                }

                if (als.plrhp <= 1 && hinshi.isPlaying == false) {
                    hinshi.Play();

                }
            }
        }
        if (c.gameObject.tag == "item") {
            // Item sounds are chosen by object name. metal_0 plays only with skill slot 21 active.
            if (c.gameObject.name == "karma_stone_big") {
                kotu.PlayOneShot(adc[1]);
            }
            else if (c.gameObject.name == "karma_stone") {
                kotu.PlayOneShot(adc[0]);
            }
            else if (c.gameObject.name == "metal_0") {
                if (als.sk_act[21]) {
                    kotu.PlayOneShot(adc[2]);
                }

            }

        }



    }
    void OnCollisionExit2D(Collision2D c) {
        if (c.gameObject.tag == "wall") {

            // Leaving a wall restores free movement for ShotRay and PlayerAnim.
            move = true;
        }
    }

}
