/*
 * Drives a 2D player made of a body and a separate soul object, keeping most of its shared state
 * in static fields on `als`. Each frame, Update clamps the `als` values, box-casts below the body
 * to set grounding and gravity factors, and moves the soul from the body's viewport position. It
 * also runs the attack and tackle, the charge-and-heal gauge, damage with blinking
 * invulnerability, and death. FixedUpdate turns grav, pow, tklp, pzr, rayp and zeroer into
 * rigidbody motion. Sprite animation runs in coroutines started and stopped by string name, and
 * they share ssnum, akubi, neru and hipa, so starting one often stops another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Awake reads SpriteRenderer, BoxCollider2D and Rigidbody2D from this object. It also looks up
/// objects tagged "btncr", "shop", "MainCamera", "system" and "bgmmanager"; if any tag has no
/// object, the GetComponent call on the null result throws.
/// </summary>
public class player : MonoBehaviour {
    /// <summary>
    /// Every entry is deactivated when the death sequence runs.
    /// </summary>
    [SerializeField] GameObject[] keys;
    public Vector3 ds, dn;
    public Camera cam;
    /// <summary>
    /// gpow is added to als.grav each second. gmax, scaled by gdecl and raised by skl_n[6], caps
    /// it. dev mode sets gmax to 5 and death sets it to 0.2.
    /// </summary>
    public float gpow, gmax;
    /// <summary>
    /// Set false every physics step while touching a "wall" collision, and true again on exit.
    /// </summary>
    public bool move;
    /// <summary>
    /// zeroer scales gravity in FixedUpdate. Update sets it after ShotRay each frame, so
    /// FixedUpdate sees 1 or 0.8. pzr multiplies tackle velocity: 0 when grounded with tklp &gt;=
    /// 0, otherwise 1.
    /// </summary>
    float zeroer, pzr;
    GameObject dammy;
    [SerializeField] uitexs utx;
    public bool soulacter;
    public Sprite[] p_ss;
    SpriteRenderer p_sr;
    Rigidbody2D rgd;
    BoxCollider2D col;
    public int kabemuki;
    public bool migi, hidari;
    /// <summary>
    /// invt measures progress through invulnerability; rewink is the SmoothStep parameter of the
    /// current blink half-cycle.
    /// </summary>
    float invt, rewink;
    bool invnow;
    /// <summary>
    /// p is the blink alpha, eased from mi to ma; damage sets mi 1 and ma 0 so the blink starts by
    /// fading out.
    /// </summary>
    float p, mi, ma = 1;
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
    /// <summary>
    /// Soul offset taken from the viewport, clamped to length rad; it also feeds tackle velocity
    /// and the mask position.
    /// </summary>
    Vector3 po;
    public Vector3 ofset;
    Vector3 re;
    float rad;
    float gdecl;
    public GameObject blaze, tkb, huhatu, hadou;
    public GameObject bubble;
    bool once, actnow;
    /// <summary>
    /// Tackle multiplier, 1 at rest. During a tackle it eases from tp - 0.8 down to 1, and contact
    /// damage is ignored while it is 1.6 or more.
    /// </summary>
    public float tklp;
    float tm;
    [SerializeField] float hstrt, hend;
    float baisoku;
    /// <summary>
    /// Seconds since the last attack, tackle or hit without haahaa; the heal gauge appears once it
    /// reaches hstrt.
    /// </summary>
    float healtime;
    public GameObject hlgui;
    public Transform gauge_heal, heal_tex_trs;
    public TextMesh hltmtex;
    public SpriteRenderer[] hlgg;
    Vector4 ggclr;
    float kaitm;
    public GameObject heal_effect, heal_kan;
    bool hlok;
    /// <summary>
    /// Peak tackle strength: 3 × (1 + skl_n[5]) for a normal tackle, or half that in the overflow
    /// state.
    /// </summary>
    float tp;
    /// <summary>
    /// Sprite offset added in Attack: 0 normally, als.agvp in the overflow state.
    /// </summary>
    int dr;
    public guage_actkarma gkr;
    public soul_color scl;
    public ParticleSystem bbl__, hinshi;
    public Sprite[] ssn;
    /// <summary>
    /// Base index into ssn chosen from HP, overflow state and vertical pow; the idle soul animation
    /// adds 0..5 to it.
    /// </summary>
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
    Vector2 pos, soulpos, posi;
    mover mv;
    RaycastHit hit;
    public LayerMask mask;
    float rayp;
    [SerializeField] bool isEnable;
    RaycastHit2D isHit;
    public GameObject dark_cam, mask_point;
    public GameObject burster;
    GameObject gege;
    float basho, xbsh;
    [SerializeField] guage_actheat gah;
    public AudioSource kotu;
    bool hitsnd;
    public GameObject cntblz;
    [SerializeField] AudioClip[] adc;
    [SerializeField] AudioSource kamu;
    [SerializeField] RawImage hgim;
    [SerializeField] Image hgim_chg;
    float uvs, utm;
    [SerializeField] _knockbackplayer knk;
    [SerializeField] GameObject ecdefc;
    [SerializeField] bool dev;
    [SerializeField] bgm_changer bgmc;
    /// <summary>
    /// From PlayerPrefs "tutorial". GetInt returns 0 for a missing key, so the player cannot die
    /// unless a negative value was saved.
    /// </summary>
    int tuto;
    [SerializeField] AudioClip[] atamas;
    [SerializeField] se_tarminal seta;
    int hipa;
    bool planbl;
    /// <summary>
    /// akubi counts still ticks on the ground, feeding the yawn sequence in SoulAnimation; neru
    /// counts finished yawns.
    /// </summary>
    int akubi, neru;
    /// <summary>
    /// Alpha of the soul particle colour; 0.5 during the sleep loop, otherwise 1.
    /// </summary>
    float blziro;
    public int spnmuki;
    public int spncnt;
    void ShotRay() {
        if (!isEnable) { return; }
        // Box side scales with world scale: a lossyScale.x of 10 gives a 0.16 box, cast 0.16 units
        // straight down against mask.
        float boxside = transform.lossyScale.x * 0.016f;
        isHit = Physics2D.BoxCast(transform.position, Vector2.one * boxside, 0, -transform.up, 0.16f, mask.value);
        // The bump sound and record.bump fire once per landing; hitsnd is cleared only in the
        // airborne, free-moving branch.
        if (isHit && !hitsnd && p_sr.enabled) {
            sounds_tag sts = isHit.transform.gameObject.GetComponent<sounds_tag>();
            // The sounds_tag on the hit object picks the clip by index into atamas.
            if (sts != null) kotu.PlayOneShot(atamas[sts.sdnum]);
            record.bump++;
            hitsnd = true;
        }

        // On ground and against a wall: gravity stops, and pzr is 0 unless tklp is negative, which
        // freezes tackle velocity.
        if (isHit && !move) {
            als.grav = 0;
            zeroer = 0;
            gpow = 0;
            pzr = tklp < 0 ? 1 : 0;
            col.size = new Vector2(0.08147497f, 0.2574258f);
        } else if(!isHit && !move) {
            rayp = 0.8f * (1 - als.skl_n[12]);
            gpow = 1;
            pzr = 1;
        } else if (isHit && move) {
            if (dev) {
                
            }else {
                als.grav = 0;
                zeroer = 0;
                gpow = 0;
                float clpn = als.pow.y < 0 ? als.pow.y : 0;
                pzr = tklp < 0 ? 1 : 0;
                als.pow = new Vector2(als.pow.x, clpn);
                col.size = new Vector2(0.08147497f, 0.2574258f);
            }
        }else {
            pzr = 1;
            hitsnd = false;
            als.sp -= Time.deltaTime * (-als.skl_n[15] * 0.06f);
            rayp = 1;
            gpow = 1.6f;
        }       
    }
    //初期化
    void Awake() {
        hitsnd = false;
        soulacter = true;
        uvs = 0;
        utm = 0;
        blziro = 1;
        tuto = PlayerPrefs.GetInt("tutorial");
        als.haahaa = false;
        hlok = false;
        als.ending = false;
        
        ovani.Play(string.Empty);
        als.plrt = transform;
        als.plrm = GetComponent<player>();
        p_sr = GetComponent<SpriteRenderer>();
        // Tagged scene objects must exist before this runs; the next lines also replace some
        // inspector-set references.
        mv = GameObject.FindGameObjectWithTag("btncr").GetComponent<mover>();
        skilp = GameObject.FindGameObjectWithTag("shop").GetComponent<skill_select>();
        camsys = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<camerasys>();
        scl = GameObject.FindGameObjectWithTag("system").GetComponent<soul_color>();
        bgmc = GameObject.FindGameObjectWithTag("bgmmanager").GetComponent<bgm_changer>();
        // The blaze prefab always comes from soul_color, overriding any inspector value.
        blaze = scl.sol;

        als.cs = camsys;
        basho = 0;
        col = GetComponent<BoxCollider2D>();
        sps = sb.GetComponent<ParticleSystem>();
        psr = GetComponent<SpriteRenderer>();
        srr = soul.GetComponent<SpriteRenderer>();
        rgd = GetComponent<Rigidbody2D>();
        sl_col = soul.GetComponent<CircleCollider2D>();
        // Max HP is 6 plus the bonus; adhp 2 gives 8, and the player starts full.
        als.plrhp_max = 6 + als.adhp;
        als.plrhp = als.plrhp_max;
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
        // adblz 4 gives spmax 1.6. Update caps it at 9.99.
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
        // The original gauge colour is kept so the pulsing "full." alpha reuses its RGB after hlgg
        // colours are overwritten.
        ggclr = hlgg[0].color;

        col.enabled = true;
        itmcol.radius = 0.6f;
        // Started by string so the matching StopCoroutine(string) calls elsewhere can stop and
        // restart them.
        StartCoroutine("SoulAnimation");
        StartCoroutine("PlayerAnim");

        // dev mode removes collisions entirely, so no wall, enemy or trap callbacks fire.
        if (dev) {
            gmax = 5;
            col.enabled = false;
        }
    }
    void Update() {
        als.krmnum = als.krmnum > 9999 ? 9999 : als.krmnum;
        als.spmax = als.spmax > 9.99f ? 9.99f : als.spmax;
        als.plrhp_max = als.plrhp_max > 99 ? 99 : als.plrhp_max;
        // HP is clamped after its maximum so a lowered max also lowers current HP.
        als.plrhp = als.plrhp_max < als.plrhp ? als.plrhp_max : als.plrhp;
        als.combo = als.combo > 999 ? 999 : als.combo;
        als.eatmax = als.eatmax > 99 ? 99 : als.eatmax;
        // Runs first so gpow, rayp and pzr for this frame are set before gravity accumulates.
        ShotRay();
        if (als.lvl == 3) Darker();
        itmcol.radius = 0.6f + als.skl_n[2];
        als.dstc = Mathf.Clamp(als.dstc, 0, 9999);
        als.diff = -2;

        // Cap check happens before this frame's increase, so grav can exceed the cap by gpow ×
        // deltaTime until the next frame.
        if (als.grav > gmax * gdecl + als.skl_n[6]) als.grav = gmax * gdecl + als.skl_n[6];
        //重力
        als.grav += gpow * Time.deltaTime;
        if (move) {
            zeroer = 1;
        } else {
            zeroer = 0.8f;
        }

        // Soul movement, gauge logic and low-HP particles are skipped while the game is paused.
        if (Time.timeScale != 0) {
            Eyemove();
            SoulLine();
            hishiEffecter();
        }
        SkillOpen();
        Hp_part_col();

        if (invnow) Invisi();
        // With tuto >= 0, HP is put back to 1 instead of dying. Otherwise the death sequence runs
        // once, guarded by dead.
        if (als.plrhp <= 0 && !dead) {
            if (tuto >= 0) {
                als.plrhp = 1;
            }else {
                gmax = 0.2f;
                paub.interactable = false;
                col.enabled = false;
                Instantiate(Deathe, soul.transform.position, soul.transform.rotation);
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
        }else if (als.plrhp > 0) {
            MoveSys();
            // The scroll speed is 0.7 × (sin × 0.5 + 2), so it swings between 1.05 and 1.75 UV
            // units per second.
            utm += Time.deltaTime * 3;
            uvs += -Time.deltaTime * 0.7f * (Mathf.Sin(utm) * 0.5f + 2);
            hgim.uvRect = new Rect(uvs, 0, 1, 1);

            if (!als.bsapr) {
                // Depth counter from camera height: a camera y of -3.2 gives 10.
                als.dstc = Mathf.RoundToInt(-cam.transform.position.y / 0.32f);
            }

            if (als.ending) {
                hinshi.Stop();
            }
        }
        if (!move && kabeka.ExistorActive()) {
            move = true;
        }
        if (als.sk_act[6]) {
            bubble.SetActive(true);
        }
    }
    IEnumerator DeadBGM() {
        // Scaled time, so a paused game delays the death music.
        yield return new WaitForSeconds(1);
        bgmc.BGMReborn();
        bgmc.BGMstart(6);
        yield break;
    }
    void FixedUpdate() {
        
        if (als.tkl) {
            // tp / 3 × 6 equals 2 × tp. With tp 3 and tklp 2.2 at the start of a tackle, velocity
            // is po × 13.2, damped vertically by rayp.
            rgd.velocity = new Vector3(po.x, po.y * rayp, 0) * tklp * (tp / 3 * 6) * pzr;
        }
        // Positive grav moves the body down and negative pow moves it up. grav 2, zeroer 1, rayp 1
        // and no pow gives a fall of 2 units per second.
        rgd.position += new Vector2(-als.pow.x * 0.008f, (-als.grav * zeroer + -als.pow.y * 0.008f) * rayp) * Time.fixedDeltaTime;
    }
    void Darker() {
        // Only called when als.lvl is 3; the mask point leads the item scaler by 1.5 × the soul
        // offset.
        mask_point.transform.position = po * tklp * 1.5f + itmscl.position + ofset;
        
        mask_point.transform.localPosition = new Vector2(mask_point.transform.localPosition.x, mask_point.transform.localPosition.y);
    }
    void hishiEffecter() {
        // At 1 HP or less the bubble emitter holds more particles at a lower rate; above that, the
        // low-HP effect is stopped.
        if (als.plrhp <= 1) {
            bbl__.maxParticles = 7;
            var emission = bbl__.emission;
            emission.rate = new ParticleSystem.MinMaxCurve(0.31f);
        }else {
            bbl__.maxParticles = 3;
            var emission = bbl__.emission;
            emission.rate = new ParticleSystem.MinMaxCurve(0.87f);

            if (hinshi.isPlaying) hinshi.Stop();
        }
    }
    void SoulLine() {
        var shape = slpl.shape;
        line.transform.position = Vector3.Lerp(transform.position, soul.transform.position, 0.5f);
        // The line's particle shape spans 30% of the body-to-soul gap, so a distance of 1 gives
        // radius 0.3.
        shape.radius = Vector3.Distance(transform.position, soul.transform.position) * 0.3f;
        line.transform.LookAt2D(soul.transform, Vector2.left);
    }
    void Eyemove() {
        if (soulacter) {
            rad = 0.32f + als.skl_n[8] + als.chnrng;
            gdecl = 0.8f;
            // Viewport coordinates run 0..1, so this offset is clamped to rad, which is 0.32 plus
            // skill and chain bonuses.
            po = Vector3.ClampMagnitude(Camera.main.WorldToViewportPoint(transform.position + ofset) - als.pvec * 0.1f, rad); ;
            // z of -1 keeps the soul in front. During a tackle tklp > 1, so the soul is thrown
            // further out than at rest.
            soul.transform.position = po * tklp * 1.2f + transform.position + ofset + new Vector3(0, 0, -1);
            itmscl.position = po * tklp + soul.transform.position + ofset;
            // An attack starts only when no action is running and no tackle is active; Attack
            // clears actnow when done.
            if (als.atk && !actnow && !als.tkl) {
                actnow = true;
                rgd.velocity = Vector2.zero;
                StartCoroutine("Attack");
            }else if (als.tkl && !als.atk) {
                actnow = true;
                sl_col.enabled = false;
                rgd.velocity = Vector2.zero;
                if (!als.haahaa && als.sp < als.spmax * 0.95f) {
                    if (!once) {
                        StopCoroutine("HipparareAnim");
                        StartCoroutine("HipparareAnim");
                        StopCoroutine("PlayerAnim");
                        while (true) {
                            healtime = 0;
                            gah.Guage_move();
                            ObjectPool.instance.GetGameObject(tkb, soul.transform.position, soul.transform.rotation);
                            tp = 3 * (1 + als.skl_n[5]);
                            // Charge gain: blzp 0.1, ap 2, skl_n[13] 0 gives +0.3 per tackle.
                            als.sp += (als.blzp + als.ap * 0.1f) * (1-als.skl_n[13]);
                            als.grav = 0.8f;
                            sps.maxParticles = 100;
                            once = true;
                            sps.Play();
                            break;
                        }
                    }
                }else if (als.haahaa || als.sp >= als.spmax * 0.95f) {
                    ObjectPool.instance.GetGameObject(huhatu, soul.transform.position, soul.transform.rotation);
                    tp = 1.5f * (1 + als.skl_n[5]);
                    sps.maxParticles = 10;
                }
                // tm rises 3 per second, so tklp eases from tp - 0.8 to 1 in about a third of a
                // second. When tp - 0.8 is already 1 or less, as with tp 1.5, the tackle ends on
                // its first frame.
                tm += Time.deltaTime * 3;
                als.pow = als.pow.normalized * 1.2f;
                tklp = Mathf.SmoothStep(tp - 0.8f, 1, tm);
                // Tackle end restores the soul collider and clears both action flags so a new
                // attack or tackle can start.
                if (tklp <= 1) {
                    tklp = 1;
                    rgd.velocity = Vector3.zero;
                    once = false;
                    sl_col.enabled = true;
                    als.tkl = false;
                    als.atk = false;
                    actnow = false;
                    tm = 0;
                    als.pow = new Vector3(0, 0, 0);
                }
                soul.transform.position += re;
            }else if (!als.atk && !als.tkl) {
                soul.transform.position += re;
            }
        }

        if (als.pow.x > 0) {
            srr.flipX = true;
        }else {
            srr.flipX = false;
        }
        float soulh = 0;
        if (als.haahaa) {
            // soulh sets how fast charging drains sp. In the overflow state it never falls below
            // 3; pow.y 50 gives 9.
            soulh = als.pow.y <= 0 ? 3 : als.pow.y * 0.12f + 3;
            healtime += Time.deltaTime * 1;
            healtime = healtime <= 0 ? 0 : healtime;
        }else {
            soulh = als.pow.y <= 0 ? 0 : als.pow.y * 0.12f + 3;
            healtime += Time.deltaTime * 1;
            healtime = healtime <= 0 ? 0 : healtime;
        }
        // With the soul hidden, the heal timer stays at zero.
        healtime = soul.activeSelf ? healtime : 0;
        //消費
        float soulsp = 0;
        // For pow.y between -25 and 0 this drains sp. Below -25 soulsp turns negative and refills
        // it: pow.y -50 gives -3, adding 0.03 per second.
        soulsp = als.pow.y < 0 ? als.pow.y * 0.12f + 3 : 0;
        als.sp -= Time.deltaTime * soulsp * 0.01f;
        //ゲージ
        if (healtime >= hstrt) {
            //体力回復
            if (als.haahaa) {
                // baisoku eases from 0 to its top value as healtime goes from 1 to 2 seconds,
                // ramping up the drain.
                baisoku = Mathf.SmoothStep(0, 1.3f, healtime - 1);
            }else{
                baisoku = Mathf.SmoothStep(0, 1, healtime - 1);
            }
            
            float alpha = 0;
            Vector4 clrd = Vector4.zero;
            slblzsize = Mathf.Sin(healtime * 20) * 0.1f;
            hlgui.SetActive(true);
            // Fully drained: shows "full.", clears the overflow state, and pulses alpha. hlok
            // makes heal_kan spawn only once per entry.
            if (als.sp <= 0) {
                gauge_heal.localPosition = new Vector3(-0.009f, -0.065f, 0);
                gauge_heal.localScale = new Vector3(1.5f, 0.21113470f, 1);
                hltmtex.text = "full.";
                als.haahaa = false;
                kaitm += Time.deltaTime;
                alpha = (Mathf.Sin(kaitm * 80) + 1) / 2 * 0.6f;
                clrd = new Vector4(ggclr.x, ggclr.y, ggclr.z, alpha);
                hgim_chg.fillAmount = 1;
                hlgg[0].color = clrd;
                hgim_chg.color = clrd;
                hlgg[1].color = clrd;
                hltmtex.color = clrd;
                if (!hlok) {
                    ObjectPool.instance.GetGameObject(heal_kan, soul.transform.position, soul.transform.rotation);
                }
                als.sp = 0;
                hlok = true;
                heal_effect.SetActive(false);
            }else {
                hlok = false;
                heal_effect.SetActive(true);
                hgim_chg.fillAmount = 0;
                // With soulh 3, adcrg 0 and baisoku 1: 3 × 0.1 × 0.2 + 0.06 gives a drain of 0.12
                // per second.
                als.sp -= Time.deltaTime * (soulh * ((1 + als.adcrg * 0.17f) * 0.1f)) * 0.2f * baisoku + Time.deltaTime * 0.06f;
                hltmtex.text = "charging..";
                kaitm += Time.deltaTime;
                alpha = (Mathf.Sin(kaitm * 40) + 1) / 2 * 0.9f;
                clrd = new Vector4(0, 0, 0, 0);
                hlgg[0].color = clrd;
                hlgg[1].color = clrd;
                hltmtex.color = clrd;
            }
            soul_part.startSize = 0.2f + bsksize + slblzsize;
        }else {
            heal_effect.SetActive(false);
            hltmtex.text = " ";
            hlgui.SetActive(false);
            slblzsize = 0;
            hgim_chg.fillAmount = 0;
        }

        // Low HP wins over the charge state. Each bank has three frames chosen by pow.y at ±50,
        // for example 60/66/72 at low HP.
        if (als.plrhp <= 1) {
            if (als.pow.y <= -50) {
                ssnum = 72;
            } else if (als.pow.y >= 50) {
                ssnum = 66;
            } else {
                ssnum = 60;
            }
        }else if (!als.haahaa && als.sp < als.spmax * 0.95f) {
            if (als.pow.y <= -50) {
                ssnum = 12;
            } else if (als.pow.y >= 50) {
                ssnum = 6;
            } else {
                ssnum = 0;
            }
        } else if (als.haahaa || als.sp >= als.spmax * 0.95f) {
            if (als.pow.y <= -50) {
                ssnum = 48;
            } else if (als.pow.y >= 50) {
                ssnum = 42;
            } else {
                ssnum = 36;
            }
        }

        // The overflow flag is raised at 95% of spmax and cleared only when the gauge fully drains
        // above.
        if (als.sp >= als.spmax * 0.95f) {
            als.haahaa = true;
        }

        // Particle size grows as charge drops: half charge gives 0.12 + 0.04 before the berserk
        // and pulse extras.
        soul_part.startSize = 0.12f +  0.08f * (1 - als.sp / als.spmax) + bsksize + slblzsize;
    }
    void MoveSys() {
        
        // Viewport corners give the visible world rectangle; both body and soul are kept inside
        // it.
        min = Camera.main.ViewportToWorldPoint(new Vector3(0, 0));
        max = Camera.main.ViewportToWorldPoint(new Vector3(1, 1));

        pos = rgd.position;
        soulpos = soul.transform.position;
        pos.x = Mathf.Clamp(pos.x, min.x, max.x);
        pos.y = Mathf.Clamp(pos.y, min.y, max.y);
        soulpos.x = Mathf.Clamp(soulpos.x, min.x, max.x);
        soulpos.y = Mathf.Clamp(soulpos.y, min.y, max.y);
        rgd.position = pos;
        soul.transform.position = soulpos;
    }
    public void StartFuri() {
        StopCoroutine("KubifuriSoul");
        StartCoroutine("KubifuriSoul");
    }
    
    /// <summary>
    /// Plays frames 100..104 twice at 0.06 s each, about 0.6 s, with SoulAnimation paused and then
    /// restarted from its initial state.
    /// </summary>
    IEnumerator KubifuriSoul() {
        WaitForSeconds wait = new WaitForSeconds(0.06f);
        seta.Sounds(9);

        StopCoroutine("SoulAnimation");
        for (int k = 0; k < 2; k++) {
            for (int l = 0; l < 5; l++) {
                srr.sprite = ssn[100 + l];
                yield return wait;
            }
        }
        StartCoroutine("SoulAnimation");
        yield break;
    }

    IEnumerator SoulAnimation() {
        WaitForSeconds wait = new WaitForSeconds(0.06f);

        // nowha is the frame cursor, kept within [min, max] of the current sequence; seqtick
        // counts ticks inside a sequence.
        int max = 0, min = 0, nowha = 0, seqtick = 0, rab = 0;

        // Range with ints excludes the top, so the yawn threshold is 32, 48 or 64 akubi ticks.
        int akubikand = UnityEngine.Random.Range(2, 5) * 16;
        while (true) {
            if (nowha > max) {
                nowha = min;
            }else if (nowha < min) {
                nowha = min;
            }

            // Yawn sequence: frames 78-80 for three ticks, 81-83 until tick 38, then 84-85,
            // finishing at tick 41. It then rolls rab and adds one to neru.
            if (akubi >= akubikand && neru < 3 && rab <= 80) {
                if (seqtick <= 2) {
                    max = 80;
                    min = 78;
                    seqtick++;
                }else if (seqtick > 2 && seqtick <= 38) {
                    max = 83;
                    min = 81;
                    seqtick++;
                }else if (seqtick > 38) {
                    max = 85;
                    min = 84;
                    seqtick++;
                    if (seqtick >= 41) {
                        rab = UnityEngine.Random.Range(0, 100);
                        seqtick = 0;
                        akubi = 0;
                        akubikand = UnityEngine.Random.Range(2, 5) * 16;
                        neru++;
                    }
                }
                srr.sprite = ssn[nowha];
            }else if (neru < 3 && rab > 80) {
                if (seqtick >= 0) {
                    max = 99;
                    min = 94;
                    seqtick++;

                    if (seqtick >= 19) {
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
                yield return wait;
            }
            else {
                blziro = 1;
                max = 5;
                min = 0;
                seqtick = 0;
                rab = 0;
                if (nowha > max) {
                    nowha = 0;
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
        // Shrinks the soul hit radius and adds 0.1 to particle size for the rest of the scene.
        sl_col.radius = 0.13f;
        bsksize = 0.1f;
    }
    void Hp_part_col() {
        // Green and blue follow the HP ratio, so the soul particles redden as HP falls.
        soul_part.startColor = new Vector4(1, (als.plrhp / als.plrhp_max), (als.plrhp / als.plrhp_max), blziro);
    }
    void Invisi() {
        // With skl_n[11] at 0 invulnerability lasts 2 seconds; a larger skill value lengthens it.
        invt += (0.5f - als.skl_n[11]) * Time.deltaTime;
        rewink += 3 * Time.deltaTime;
        // SmoothStep clamps at its ends, so p reaches exactly 0 or 1 and flips direction every
        // third of a second.
        p = Mathf.SmoothStep(mi, ma, rewink);
        if (p == 0) {
            mi = 0;
            ma = 1;
            rewink = 0;
        }else if (p == 1) {
            mi = 1;
            ma = 0;
            rewink = 0;
        }
        psr.color = new Vector4(psr.color.r, psr.color.g, psr.color.b, Mathf.Lerp(0, 1, p));
        // Invulnerability ends only when fully visible, so the body never stays half-transparent.
        if (invt >= 1) {
            if (psr.color.a >= 1) {
                invnow = false;
                psr.color = new Vector4(psr.color.r, psr.color.g, psr.color.b, 1);
            }
        }
    }
    public void Eating(bool naru) {
        //まずアニメーション
        if (naru) {
            // Pitch is randomized between 1 and 1.5 for each bite.
            kamu.pitch = 1 + Random.Range(0f, 0.5f);
            kamu.PlayOneShot(kamu.clip);
        }
        StartCoroutine("Eat");
        if (als.sk_act[1]) {
            als.sp -= als.skl_n[1];
        }
    }
    void SkillOpen() {
        // Runs every frame, so Reseter is called again each frame while eatnum is at or above
        // eatmax.
        if (als.eatnum >= als.eatmax) {
            skilp.Reseter();
        }
    }
    /// <summary>
    /// Clearing akubi and neru wakes a sleeping soul. Frames 31..35 use realtime waits, so the bite
    /// plays even while paused.
    /// </summary>
    IEnumerator Eat() {
        StopCoroutine("SoulAnimation");
        akubi = 0;
        neru = 0;
        yield return null;
        for (int k = 1; k < 6; k++) {
            srr.sprite = ssn[k + 30];
            yield return new WaitForSecondsRealtime(0.03f);
        }
        yield return null;
        StartCoroutine("SoulAnimation");
        StopCoroutine("Eat");
        yield break;
    }
    public void Hadow() {
        if (als.sk_act[4]) {
            ObjectPool.instance.GetGameObject(hadou, soul.transform.position, transform.rotation);
        }
    }
    /// <summary>
    /// Runs once per attack and ends itself by name. The normal attack adds charge and a blaze; the
    /// overflow state spawns huhatu instead.
    /// </summary>
    IEnumerator Attack() {
        WaitForSeconds wait = new WaitForSeconds(0.06f);
        while (true) {
           
            als.pow = new Vector3(0, 0, 0);
            StopCoroutine("SoulAnimation");
            if (!als.haahaa && als.sp < als.spmax * 0.95f) {
                for (int k = 0; k < 1; k++) {
                    gah.Guage_move();
                    healtime = 0;
                    als.sp += (als.blzp + als.ap * 0.1f) * (1 - als.skl_n[13]);
                    ObjectPool.instance.GetGameObject(blaze, soul.transform.position, soul.transform.rotation);
                    dr = 0;
                }
            } else if (als.haahaa || als.sp >= als.spmax * 0.95f) {
                for (int k = 0; k < 1; k++) {
                    ObjectPool.instance.GetGameObject(huhatu, soul.transform.position, soul.transform.rotation);
                    dr = als.agvp;
                }
            }
            // A normal attack sets grav to -0.1 × agvp, a brief upward kick: agvp 5 gives -0.5. In
            // the overflow state dr equals agvp, so grav becomes 0.
            als.grav = (als.agvp - dr) * -0.1f;
            yield return null;
            for (int k = 0; k < 6; k++) {
                // Frames 18..23 normally, shifted by agvp in the overflow state.
                srr.sprite = ssn[k + 18 + dr];
                yield return wait;
            }

            yield return null;
            actnow = false;
            als.atk = false;
            als.tkl = false;
            StartCoroutine("SoulAnimation");
            als.pow = new Vector3(0, 0, 0);
            StopCoroutine("Attack");
            yield return null;
        }
    }
    IEnumerator HippaEnd() {
        while (true) {
            // Recovery frames start at hipa, 48 or 52, and run four frames at 0.07 s each.
            // PlayerAnim restarts only if it isn't already running.
            for (int i = hipa; i < hipa + 4; i++) {
                p_sr.sprite = p_ss[i];
                yield return new WaitForSeconds(0.07f);
            }
            if (!planbl) {
                StartCoroutine("PlayerAnim");
            }
            yield break;
        }
    }
    IEnumerator HipparareAnim() {
        float frametime = 0;
        int maxer = 0, miner = 0;
        planbl = false;
        StopCoroutine("HippaEnd");
        // Direction at tackle start picks the frame range: 40..43 for rightward or zero pow.x,
        // 45..47 otherwise.
        if (als.pow.x >= 0) {
            miner = 40; maxer = 44;
        } else {
            miner = 45; maxer = 48;
        }
        while (true) {
            for (int i = miner; i < maxer; i++) {

                p_sr.sprite = p_ss[i];

                if (als.pow.x == 0) {
                    frametime = 0.08f;
                }else {
                    // Faster motion shortens frames: pow.x 100 gives 0.04 s. The value is capped
                    // at 0.08 so slow motion never drags.
                    frametime = 0.08f / Mathf.Abs(als.pow.x * 0.02f);

                    if (frametime > 0.08f) {
                        frametime = 0.08f;
                    }
                }
                // When the tackle flag clears, this hands off to HippaEnd with the recovery frames
                // after this range.
                if (!als.tkl) {
                    hipa = maxer + 4;
                    StartCoroutine("HippaEnd");
                    yield break;
                }
                yield return new WaitForSeconds(frametime);
            }
        }
    }
    IEnumerator PlayerAnim() {
        // Tells HippaEnd not to start a second copy while this loop is alive.
        planbl = true;
        int houkou = 0;
        float frametime = 0;
        int maxer = 0, miner = 0;
        int taore = 0;
        int huwa = 0;
        while (true) {
            if (als.pow.x == 0) {
                frametime = 0.1f;
            } else {
                // pow.x 100 gives about 0.042 s per frame; slower motion caps at 0.1 s.
                frametime = 0.1f / Mathf.Abs(als.pow.x * 0.024f);

                if (frametime > 0.1f) {
                    frametime = 0.1f;
                }
            }
            

            // Grounded: walk frames 14-17 or 18-21 by direction. taore counts still ticks: lying
            // frames from 30, sleep frames from 34 with one record.sleep, then akubi grows each
            // tick.
            if (isHit) {
                if (als.pow.x <= 0) {
                    maxer = 17; miner = 14;
                } else {
                    maxer =21; miner = 18;
                }
                if (taore >= 30 && taore < 34) {
                    maxer = 25; miner = 22;
                } else if (taore >= 34 && taore < 35) {
                    maxer = 29; miner = 26;
                    record.sleep++;
                }else if (taore >= 35) {
                    maxer = 29; miner = 26;
                    akubi++;
                }
                if (als.pow.x == 0 && als.pow.y == 0) {
                    taore++;
                }else if(als.pow.x != 0 || als.pow.y != 0){
                    taore = 0;
                    akubi = 0;
                    neru = 0;
                }

                if (houkou > maxer) {
                    houkou = miner;
                } else if (houkou < miner) {
                    houkou = miner;
                }

                p_sr.sprite = p_ss[houkou];
                houkou++;
            }else if (!isHit && move || !isHit && !move && kabemuki <= 0) {//空中
                maxer = 13; miner = 0;
                taore = 0;
                akubi = 0;
                neru = 0;
                int tuika = 0;
                if (frametime < 0.09f && frametime >= 0.04f) {
                    als.spncnt++;
                }else if(frametime < 0.04f){
                    als.spncnt+=2;
                }else {
                    als.spncnt--;
                }
                als.spncnt = Mathf.Clamp(als.spncnt, 0, 32);
                if (als.spncnt >= 24) {
                    tuika = 70;
                    frametime = 0.04f;
                }else if (als.spncnt < 24 && als.spncnt >= 12) {
                    tuika = 56;
                    frametime = 0.07f;
                }else {
                    frametime = 0.1f;
                    tuika = 0;
                }
                // Fast falls override the spin bank: pow.y between -70 and -120 uses +56, lower
                // uses +70.
                if (als.pow.y <= -70f & als.pow.y > -120f) {
                    tuika = 56;
                }else if (als.pow.y <= -120f) {
                    tuika = 70;
                }else if (als.pow.y > 70f) {
                    frametime = 0.08f;
                    huwa++;
                    // Rising fast, huwa advances 1 plus a random 0..2 per tick up to 6, then 7 and
                    // 8 show the +56 and +70 banks before resetting.
                    switch (huwa) {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            tuika = 0;
                            huwa += UnityEngine.Random.Range(0, 3);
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
                // Wrapping sends overflow to min and underflow to max, so spnmuki's sign plays
                // frames 0..13 forward or backward.
                if (houkou > maxer) {
                    houkou = miner;
                } else if (houkou < miner) {
                    houkou = maxer;
                }

                if (als.spnmuki > 0) {
                    p_sr.sprite = p_ss[houkou + tuika];
                    houkou++;
                }else {
                    p_sr.sprite = p_ss[houkou + tuika];
                    houkou--;
                }
            } else if (!isHit && !move && kabemuki >= 1) {
                // Wall-cling frames shift by three per kabemuki: kabemuki 1 uses 30..32, 2 uses
                // 33..35.
                maxer = 29 + (kabemuki * 3); miner = 27 + (kabemuki * 3);
                taore = 0;
                akubi = 0;
                neru = 0;
                if (houkou > maxer) {
                    houkou = miner;
                } else if (houkou < miner) {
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
        if (c.gameObject.tag == "wall") {
            // Keeps the latest wall touched; move stays false for as long as contact lasts.
            kabeka = c.gameObject;
            move = false;
        }

    }
    
    void OnCollisionEnter2D(Collision2D c) {
        if (c.gameObject.tag == "enemy") {
            // Damage is skipped while invulnerable, during the ending, and in the strong early
            // part of a tackle. With tp 3, tklp starts at 2.2 and ignores hits until it drops
            // below 1.6.
            if (!invnow && !als.ending && tklp < 1.6f) {
                utx.LateGaugeAct();
                invt = 0;
                mi = 1;
                ma = 0;
                rewink = 0;
                als.plrhp -= 1;
                // In the overflow state a hit doesn't reset the heal timer, so gauge draining
                // continues.
                if (!als.haahaa) {
                    healtime = 0;
                }
                als.ctime = 0;
                als.cs.ShakeStart();
                ObjectPool.instance.GetGameObject(dmgect, transform.position, transform.rotation);
                invnow = true;
                if (als.sk_act[19]) {
                    ObjectPool.instance.GetGameObject(cntblz, soul.transform.position, transform.rotation);
                }
                if (als.sk_act[20]) {
                    als.sp = 0;
                }
                if (als.plrhp <= 1 && !hinshi.isPlaying) {
                    hinshi.Play();
                }
            }

        }

    }
    void OnTriggerEnter2D(Collider2D c) {
        
        if (c.gameObject.tag == "enemy" || c.gameObject.tag == "trap") {
            // Same damage rules as collision contact, applied to enemy and trap triggers.
            if (!invnow && !als.ending && tklp < 1.6f) {
                utx.LateGaugeAct();
                invt = 0;
                mi = 1;
                ma = 0;
                rewink = 0;
                als.plrhp -= 1;
                if (!als.haahaa) {
                    healtime = 0;
                }
                als.ctime = 0;
                als.cs.ShakeStart();
                ObjectPool.instance.GetGameObject(dmgect, transform.position, transform.rotation);
                invnow = true;
                if (als.sk_act[19]) {
                    ObjectPool.instance.GetGameObject(cntblz, soul.transform.position, transform.rotation);
                }
                if (als.sk_act[20]) {
                    als.sp = 0;
                }
                if (als.plrhp <= 1 && !hinshi.isPlaying) {
                    hinshi.Play();
                }
            }

        }
        if (c.gameObject.tag == "item") {
            // Item sounds are picked by exact object name; metal_0 sounds only with skill 21
            // active.
            if (c.gameObject.name == "karma_stone_big") {
                kotu.PlayOneShot(adc[1]);
            }else if (c.gameObject.name == "karma_stone") {
                kotu.PlayOneShot(adc[0]);
            }else if (c.gameObject.name == "metal_0") {
                if (als.sk_act[21]) {
                    kotu.PlayOneShot(adc[2]);
                }
            }
        }
    }
    void OnCollisionExit2D(Collision2D c) {
        if (c.gameObject.tag == "wall") {
            move = true;
        }
    }
}
