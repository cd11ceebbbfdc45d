/*
 * Runs a scripted tutorial stage and its hint panel. Awake builds the panel from the pan prefab
 * and wires its buttons. OnEnable turns on the camera's noise and post effects and starts Tuto.
 * Tuto polls the player's height, and each time the player drops far enough it builds the wall_eta
 * content for phase ptn once, then advances ptn on the following pass. uiact opens a hint and
 * stops time through the pause component; Update keeps time stopped while psact is set and fades
 * in the panel's controls, and PauseKaijyo or renbanAct close the hint. From phase 12 on, Update
 * ramps the scratch noise and kanka calls fd.Starter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class tutorial : MonoBehaviour {

	/// <summary>
	/// Awake overwrites this with the wall_eta found on the same object.
	/// </summary>
	[SerializeField]
    wall_eta we;

    [SerializeField]
    GameObject blk;

    [SerializeField]
    GameObject noiser;
	/// <summary>
	/// Current phase. Tuto builds case ptn on a trigger and increments it on the next pass, and
	/// Update begins the ending sequence at 12.
	/// </summary>
	public int ptn;
	/// <summary>
	/// Set when a phase's content is built; the next pass without a trigger advances ptn and clears
	/// it.
	/// </summary>
	bool stopper;
    [SerializeField]
    BoxCollider2D bxd;
	/// <summary>
	/// Copy of we.nps taken at the end of each Tuto pass, so the height check always uses the
	/// previous pass's value.
	/// </summary>
	float nps;
	/// <summary>
	/// Set when a drop triggers; it blocks another trigger until a pass without one clears it.
	/// </summary>
	public bool move;
	float past;
    [SerializeField]
    GameObject kakasi;
    [SerializeField]
    GameObject ttob;
    tutoobj to;

    [SerializeField]
    GameObject pan;
    [SerializeField]
    Animator anmi;
    [SerializeField]
    Transform slotpnl;
    Button psebt;
    Text te;
    Image im;
    RectTransform rec;
    CanvasGroup cvg;
    CanvasGroup ok;
    Button bt;
    Button r_bt;
    Button l_bt;
    Text dorek;
    bool ps;
    /// <summary>
    /// Shared timer: it gains unscaled seconds times 3 while the panel is active, plus scaled
    /// seconds from phase 12. uiact, page turns, closing, phase 11 and case 12 all reset this same
    /// value.
    /// </summary>
    float tm;
    /// <summary>
    /// Base x for the Nokoge calls; Awake sets it to 0.
    /// </summary>
    float xp;

    /// <summary>
    /// Single-page hints, indexed by the n passed to uiact.
    /// </summary>
    public List<tutoData> td = new List<tutoData>();
    /// <summary>
    /// Multi-page hints; the tex, en and img arrays of an entry are read in parallel by page index.
    /// </summary>
    public List<tutoRenban> tren = new List<tutoRenban>();

    public GameObject cam;
    [SerializeField]
    UnityStandardAssets.ImageEffects.NoiseAndScratches gl;
    PostEffect post;
    public fader fd;
    bool fadein;
    
    /// <summary>
    /// Zero-based page of the current multi-page hint; reset on enable and by uiact.
    /// </summary>
    int renc;
    int nownm;
    pause pse;
    /// <summary>
    /// While true, Update calls timestopper every frame and the panel cannot be hidden.
    /// </summary>
    bool psact;

    [SerializeField]
    GameObject tutoob;
    [SerializeField]
    stageselecter stsl;

	void Awake () {
        fadein = false;

        // Created at this object's position, then reparented with worldPositionStays false, so it
        // keeps its prefab's local layout under slotpnl.
        GameObject panel = Instantiate(pan, this.transform.position, this.transform.rotation);

        panel.transform.SetParent(slotpnl.transform, false);

        // The lookups below need children named waku (holding a Text and an image i), pa, bt, and
        // ok with rig, lef and dorek under it; a missing name makes FindChild return null and the
        // next call throws.
        Transform panels = panel.transform.FindChild("waku");

        te = panels.GetComponentInChildren<Text>();
        im = panels.FindChild("i").GetComponent<Image>();

        anmi = panel.GetComponent<Animator>();

        rec = panel.transform.FindChild("pa").GetComponent<RectTransform>();
        ok=panel.transform.FindChild("ok").GetComponent<CanvasGroup>();

        psebt = panel.transform.FindChild("bt").GetComponent<Button>();
        psebt.onClick.AddListener(() =>
        {
            PauseKaijyo();
        });

        cvg = panel.GetComponent<CanvasGroup>();

        r_bt = panel.transform.FindChild("ok").gameObject.transform.FindChild("rig").GetComponentInChildren<Button>();
        r_bt.onClick.AddListener(() =>
        {
            renbanAct(1);
        });
        l_bt= panel.transform.FindChild("ok").gameObject.transform.FindChild("lef").GetComponentInChildren<Button>();
        dorek = panel.transform.FindChild("ok").gameObject.transform.FindChild("dorek").GetComponentInChildren<Text>();
        l_bt.onClick.AddListener(() =>
        {
            renbanAct(-1);
        }
        );
        
        pse = GetComponent<pause>();
        


        // Starts transparent; Update sets it back to 0 when a closed hint's timer runs out.
        cvg.alpha = 0.0f;
        tm = 0;
        xp = 0;
        ptn = 0;
        we = GetComponent<wall_eta>();
        stopper = false;
	}

    void OnEnable()
    {
        renc = 0;
        // The effects are fetched and enabled on every enable, so cam must be assigned first.
        gl = cam.GetComponent<UnityStandardAssets.ImageEffects.NoiseAndScratches>();
        post = cam.GetComponent<PostEffect>();
        gl.enabled = true;
        post.enabled = true;
        // ptn is set only in Awake, so re-enabling resumes from the current phase rather than
        // phase 0.
        StartCoroutine("Tuto");
        
    }

    public void btn()
    {
       
    }

    /// <summary>
    /// Spawns a pooled ttob and passes n and stoper to its tutoobj. Column x is posi*0.34+0.51, so
    /// posi -1.5 lands at x 0. Row y is (we.nps-1)*-0.64-2.56, so nps 5 gives -5.12, both relative
    /// to this object.
    /// </summary>
    void sign_gene(int n,float posi,bool stoper)
    {
        GameObject marker = ObjectPool.instance.GetGameObject(ttob, this.transform.position+new Vector3(posi*0.34f+0.51f,(we.nps-1)*-0.64f-2.56f,0), this.transform.rotation);

        to = marker.GetComponent<tutoobj>();
        to.nou = n;
        to.stoper = stoper;
    }
    void Update()
    {
        // Re-applied every frame while psact is set, so time stays stopped for as long as a hint
        // is open.
        if (psact) {
            pse.timestopper(false);
        }
        if (ps)
        {
            cvg.blocksRaycasts = true;
            cvg.interactable = true;
            // Uses unscaled time because game time is stopped while the panel is up; with the
            // factor 3, tm reaches 8 after about 2.67 real seconds.
            tm += Time.unscaledDeltaTime*3;
            // The ok controls fade in as tm goes from 8 to 8.5, about 2.67 to 2.83 s after opening
            // or after the last page turn. Below 8, SmoothStep clamps to 0.
            ok.alpha = Mathf.SmoothStep(0, 1, (tm - 8) * 2);
            // The panel is hidden only after the hint is closed and tm reaches 14. The close reset
            // tm to 0, so the close animation plays for about 4.67 s before alpha drops to 0.
            if (tm >= 14&&!psact) {

                tm = 0;
                psact = false;
                cvg.blocksRaycasts = false;
                cvg.interactable = false;
                ps = false;
                
                cvg.alpha = 0;
                
            }
        }
        
        if (ptn >= 12)
        {
            // Scaled time, added on top of the panel's unscaled increments when both branches run
            // in the same frame.
            tm += Time.deltaTime;
            
            // Scratch intensity eases from 0.034 to 5 as tm goes from 0 to 2; for example, tm 1
            // gives t 0.5 and about 2.52.
            float f=Mathf.SmoothStep(0.034f, 5, tm/2);
            gl.scratchIntensityMax = f;
            // The early return skips the l_bt update, and it needs at least 200 scaled seconds
            // since tm was last reset.
            if (f >= 1.5f&&tm>=200f)
            {
                
                return;
            }
            else if(!fadein)
            {
                
                // fadein makes kanka start only once; only Awake clears it.
                StartCoroutine("kanka");
                fadein = true;
            }
        }
        else if (ptn == 11)
        {
            // Holds tm at 0 during phase 11, so the ramp above starts from 0.034 when ptn becomes
            // 12.
            tm = 0;
        }
        // Paging back is possible only after the first page.
        if (renc <= 0)
        {
            l_bt.interactable = false;
        }
        else
        {
            l_bt.interactable = true;

        }
    }

    /// <summary>
    /// Waits one second of scaled time, then calls fd.Starter and writes -1 under the tutorial
    /// PlayerPrefs key.
    /// </summary>
    IEnumerator kanka()
    {
        yield return new WaitForSeconds(1);
        fd.Starter();
        PlayerPrefs.SetInt("tutorial", -1);
    }

    /// <summary>
    /// Opens a hint panel and stops game time. When paged is true, it shows the paged entry
    /// tren[n] from page 0. Otherwise it shows the single entry td[n]. n must be a valid index into
    /// the list being used.
    /// </summary>
    public void uiact(int n,bool paged)
    {

        // ps makes Update enable the panel's raycasts and interaction and run its timer.
        ps=true;

        // Logs the base layer's current state hash before the new state is played.
        AnimatorStateInfo state = anmi.GetCurrentAnimatorStateInfo(0);
        Debug.Log(string.Empty + state.nameHash);
        // Resets the shared timer, so PauseKaijyo's threshold of 5 and the ok fade count from this
        // opening.
        tm = 0;
        if (paged)
        {
            renc = 0;
            pse.timestopper(false);
            nownm = n;
            anmi.Play("Base Layer.tuto_pause", -1, 0f);
            // Shows page 0 of tren[n], since renc was just reset.
            TextRen(nownm);
            psact = true;
        }
        else
        {
            // Clears any page counter left from an earlier multi-page hint.
            dorek.text = string.Empty;
            if (als.word <= 1)
            {
                te.text = td[n].tex;
            }
            else
            {
                te.text = td[n].en;
            }
            im.sprite = td[n].img;
            pse.timestopper(false);
            anmi.Play("Base Layer.open", -1, 0f);
            psact = true;
        }
    }

    /// <summary>
    /// Closes the hint only once tm is above 5, about 1.67 real seconds after opening or after the
    /// last page turn; earlier clicks do nothing. It restarts time and clears psact, after which
    /// Update hides the panel when tm reaches 14.
    /// </summary>
    public void PauseKaijyo()
    {
        if (tm > 5)
        {
            pse.timestarter(false);
            anmi.Play("Base Layer.close", -1, 0f);
            tm = 0;
            psact = false;
        }
    }

    /// <summary>
    /// Shows page renc of tren[n] with a counter such as "1 / 3" for renc 0 of a three-page hint.
    /// The count comes from tren[nownm] and the content from tren[n]; both callers pass nownm. The
    /// en and img arrays need at least as many items as tex.
    /// </summary>
    public void TextRen(int n)
    {
        dorek.text = (renc+1) + " / " + tren[nownm].tex.Length; 
        if (als.word <= 1)
        {
            te.text = tren[n].tex[renc];
        }
        else
        {
            te.text = tren[n].en[renc];
        }
        im.sprite = tren[n].img[renc];
    }

    /// <summary>
    /// Moves renc by i (1 or -1 from the page buttons) and resets tm, which hides the ok controls
    /// again until tm passes 8. renc is clamped at 0 when going back.
    /// </summary>
    public void renbanAct(int i)
    {
        renc += i;
        tm = 0;
        renc=renc <= 0 ? 0 : renc;
        // Stepping past the last page closes the hint and restarts time without PauseKaijyo's tm
        // check. For example, with 3 pages and renc 2, i=1 gives 3, which is not below 3, so the
        // hint closes.
        if (tren[nownm].tex.Length <= renc)
        {
            renc = tren[nownm].tex.Length;
            anmi.Play("Base Layer.close", -1, 0f);
            tm = 0;
            psact = false;
            pse.timestarter(false);
        }
        else
        {
			anmi.Play("Base Layer.tuto_pause", -1, 0f);
            TextRen(nownm);
        }
    }

    /// <summary>
    /// Spawns a pooled tutoob on the same grid as sign_gene and restarts the named base-layer state
    /// at time 0; animname must match a state in its Animator.
    /// </summary>
    void tutoOb(float posi,string animname)
    {
        GameObject marker = ObjectPool.instance.GetGameObject(tutoob, this.transform.position + new Vector3(posi * 0.34f+0.51f, (we.nps-1)*-0.64f-2.56f, 0), this.transform.rotation);
		marker.GetComponent<Animator>().Play("Base Layer."+animname, -1, 0f);
    }
	/// <summary>
	/// Spawns a pooled noiser at column posi. Callers pass Random.Range(-5, 2), whose int form
	/// yields -5 to 1, so x runs from -1.19 to 0.85.
	/// </summary>
	void NoiseObject(float posi)
	{
		ObjectPool.instance.GetGameObject(noiser, this.transform.position + new Vector3(posi * 0.34f+0.51f, (we.nps - 1) * -0.64f - 2.56f, 0), this.transform.rotation);
	}
    IEnumerator Tuto()
    {
        // Delays the first read of als.plrt and we by one frame.
        yield return null;

        while(true)
        {
            // Records whether this pass ran a trigger; if it did, move stays set and ptn is not
            // advanced in this pass.
            bool handled = false;

            // Samples the player's height, waits 0.03 s, and triggers only if the player dropped
            // more than 0.03 in that time.
            past=als.plrt.position.y;
            yield return new WaitForSeconds(0.03f);
            if (past > als.plrt.position.y + 0.03f && !move)
            {
                // Same as y < 2.56 - 0.64*nps; for example, with nps 4 the player must be below 0.
                if (-0.64f * nps - als.plrt.position.y > -2.56f)
                {
                    move = true;
                    if (!stopper)
                    {
                        // Each case builds one phase through wall_eta calls and sets stopper. Case
                        // 13 leaves stopper clear, so ptn stays 13 and that case repeats on every
                        // later trigger; any ptn above 13 builds nothing.
                        switch (ptn)
                        {
                            case 0://1文目つくる
                                // Wallstarter runs a frame before movin and lmvn are set.
                                we.Wallstarter();
                                yield return null;
                                we.movin = 0;
                                we.lmvn = -3;
                                we.MiniWall();
                                tutoOb(-1.5f, "tutoloop");
                                we.WallCore(0);
                                yield return null;
                                stopper = true;
                                yield return null;
                                break;
                            case 1:
                                // After one Hakodene(3), six passes run one per frame, each
                                // pairing WallCore(0) with Hakodene(1).
                                we.Hakodene(3);
                                for (int i = 0; i < 6; i++)
                                {
                                    we.WallCore(0);
                                    we.Hakodene(1);
                                    yield return null;
                                }

                                we.movin = -1;
                                we.lmvn = -4;
                                // Each of these three passes also adds a noise object at a random
                                // column from -5 to 1.
                                for (int i = 0; i < 3; i++)
                                {
                                    we.WallCore(0);
                                    we.Hakodene(1);
                                    NoiseObject(Random.Range(-5,2));
                                    yield return null;
                                }
                                
                                stopper = true;
                                we.Krmstn_g();
                                break;
                            case 2://遊びを覚える

                                we.movin = 2;
                                we.lmvn = -3;
                                // Random.Range(-3, 3) uses the int overload here, so the column is
                                // -3 to 2.
                                tutoOb(Random.Range(-3,3), "tuto_mezase");
                                for (int i = 0; i < 2; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    NoiseObject(Random.Range(-5, 2));
                                }
                                we.movin = 1;
                                we.lmvn = -4;
                                for (int i = 0; i < 4; i++)
                                {
                                    
                                    we.MiniWall();
                                    we.WallCore(0);
                                }
                                for (int i = 0; i < 1; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                }
                                tutoOb(-1.5f, "tuto_tuyosa");
                                for (int l = 0; l < 2; l++)
                                {
                                    // l%2 alternates the settings: l=0 gives movin 2 and lmvn -1,
                                    // and l=1 gives movin -2 and lmvn -5.
                                    we.movin = 2- (l%2) * 4;
                                    we.lmvn = -1- (l%2) * 4;
                                    for (int i = 0; i < 3; i++)
                                    {
                                        we.MiniWall();
                                        we.WallCore(0);
                                        NoiseObject(Random.Range(-5, 2));
                                        yield return null;
                                    }
                                }
                                stopper = true;
                                break;
                            case 3://フィーバーを覚える
                                we.movin = 2;
                                we.lmvn = -5;
                                for (int i = 0; i < 2; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    NoiseObject(Random.Range(-5, 2));
                                }
                                // bgkrm uses its own placement: x uses lmvn+3, so lmvn -5 gives
                                // -0.17, and y is (nps+2)*-0.64 without the -2.56 offset.
                                ObjectPool.instance.GetGameObject(we.bgkrm, this.transform.position + new Vector3((we.lmvn +3) * 0.34f+0.51f, (we.nps+2) * -0.64f, 0), this.transform.rotation);

                                
                                we.MiniWall();
                                we.WallCore(0);
                                tutoOb(-1.5f, "tutoeat");

                                we.movin = -2;
                                we.lmvn = -5;
                                for (int l = 0; l < 5; l++)
                                {
                                    // Five settings step down by one: l=0 gives movin 2 and lmvn
                                    // -1, and l=4 gives -2 and -5. Each setting gets two rounds of
                                    // two wall pairs, each round followed by edel(37). The values
                                    // set just above are replaced at l=0.
                                    we.movin = 2 - (l);
                                    we.lmvn = -1 - (l);
                                    for (int n = 0; n < 2; n++)
                                    {
                                        for (int i = 0; i < 2; i++)
                                        {
                                            we.MiniWall();
                                            we.WallCore(0);

                                        }
                                        we.edel(37);

                                    }
                                }
                                stopper = true;
                                break;
                            case 4://ノルマ

                                we.movin = 2;
                                we.lmvn = -5;
                                we.MiniWall();
                                we.WallCore(0);
                                yield return null;
                                
                                for (int i = 0; i < 3; i++)
                                {
                                    // With xp 0, movin 2 and lmvn -5, the two x values are 1.36
                                    // and -1.02. i/3 scales -3.2 to 0, about -1.07 and about
                                    // -2.13, and 0.2*i gives 0, 0.2 and 0.4.
                                    we.Nokoge(xp + 0.34f * (we.movin+2), xp + 0.34f * (we.lmvn+2), -3.1999998f * (i / 3f), -3.1999998f * (i / 3f), 0.5f, 0.2f * i,0);
                                }
                                tutoOb(Random.Range(-3, 3), "tuto_mezase");
                                for (int i = 0; i < 5; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    // lmvn is -5, -4, -3, -2 and -1 across the five passes and
                                    // ends at 0 before being set to -1 below.
                                    we.lmvn += 1;
                                    NoiseObject(Random.Range(-5, 2));
                                    yield return null;
                                }

                                
                                we.movin = 2;
                                we.lmvn = -1;
                                we.MiniWall();
                                we.WallCore(0);
                                we.edel(12);
                                we.MiniWall();
                                we.WallCore(0);
                                yield return null;
                                we.movin = 2;
                                we.lmvn = -4;
                                we.edel(37);

                                for (int i = 0; i < 2; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                }
                                for (int i = 0; i < 1; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                }
                                tutoOb(-1.5f, "tutoblz");
                                stopper = true;
                                break;

                            case 5://コンボ
                                we.movin = -2;
                                we.lmvn = -5;
                                we.MiniWall();
                                we.WallCore(0);
                                we.Krmstn_g();
                                for (int i = 0; i < 2; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                }
                                tutoOb(Random.Range(-3,3), "tuto_mezase");
                                we.Krmstn_g();
                                we.movin = 1;
                                we.lmvn = -4;

                                // edel(36) runs after each frame's yield, so it follows the wall
                                // pair built in that pass.
                                for (int i = 0; i < 7; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                    we.edel(36);
                                }

                                stopper = true;
                                break;
                            case 6:
                                
                                for (int i = 0; i < 5; i++)
                                {
                                    we.MiniWall();
                                    we.Hakodene(1);
                                    we.WallCore(0);
                                    yield return null;
                                }
                                we.movin = -2;
                                we.lmvn = -5;
                                for (int i = 0; i < 1; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                }
                                
                                we.Hakodene(1);
                                we.edel(37);
                                we.movin = -3;
                                we.lmvn = -6;
                                for (int i = 0; i < 2; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                }
                                tutoOb(0, "tutoflick");
                                for (int i = 0; i < 1; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                }
                                we.movin = -1;
                                we.lmvn = -6;
                                for (int i = 0; i < 2; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                }
                                tutoOb(Random.Range(-3, 3), "tuto_mezase");
                                // Four rounds, each an edel(18) followed by two wall pairs over
                                // two frames.
                                for (int l = 0; l < 4; l++)
                                {
                                    we.edel(18);
                                    for (int i = 0; i < 2; i++)
                                    {
                                        we.MiniWall();
                                        we.WallCore(0);
                                        yield return null;
                                    }
                                }
                                we.movin = -1;
                                we.lmvn = -4;
                                we.edel(37);
                                for (int i = 0; i < 3; i++)
                                {
                                    we.MiniWall();
                                    we.WallCore(0);
                                    NoiseObject(Random.Range(-5, 2));
                                    yield return null;
                                }

                                stopper = true;
                                break;

                            case 7://うまいコンボ
                                // Two settings, movin -2 with lmvn -5 and then -1 with -4, each
                                // with two wall pairs and one Hakodene(1).
                                for (int i = 0; i <2; i++)
                                {
                                    for (int l = 0; l < 2; l++)
                                    {
                                        we.movin = -2+i;
                                        we.lmvn = -5+i;
                                        we.MiniWall();
                                        we.WallCore(0);
                                        yield return null;
                                    }
                                    we.Hakodene(1);
                                }
                                for (int i = 0; i < 5; i++)
                                {
                                    we.movin = 2;
                                    we.lmvn = -5;
                                    we.MiniWall();
                                    we.WallCore(0);
                                    NoiseObject(Random.Range(-5, 2));
                                    // Skipping the first pass gives four Hakodene(1) calls over
                                    // the five passes.
                                    if (i >= 1)
                                    {
                                        we.Hakodene(1);
                                    }
                                    yield return null;
                                }
                                stopper = true;
                                break;

                            case 8://カルマ
                                for (int i = 0; i < 2; i++)
                                {
                                    
                                    we.movin = 1;
                                    we.lmvn = -4;
                                    we.MiniWall();
                                    we.WallCore(0);
                                }
                                tutoOb(-1.5f, "tutokarma");
                                for (int i = 0; i < 7; i++)
                                {

                                    we.movin = 2;
                                    we.lmvn = -1;
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                }
                                we.Hakodene(1);
                                we.Bonus();
                                for (int i = 0; i < 7; i++)
                                {
                                    we.movin = -2;
                                    we.lmvn = -5;
                                    we.MiniWall();
                                    we.WallCore(0);
                                    yield return null;
                                }
                                stopper = true;
                                break; 
                            case 9://セカンド
                                for (int i = 0; i < 2; i++)
                                {
                                    we.movin = 0;
                                    we.lmvn = -3;
                                    we.MiniWall();
                                    we.WallCore(0);
                                    NoiseObject(Random.Range(-5, 2));
                                }
                                we.movin = 2;
                                we.lmvn = -5;
                                for (int i = 0; i < 6; i++)
                                {
                                    we.MiniWall();
                                    // Six passes, each with edel(0) between MiniWall and WallCore
                                    // and three noise objects, eighteen noise objects in all.
                                    we.edel(0);
                                    we.WallCore(0);
                                    for (int l = 0; l <3; l++)
                                    {
                                        NoiseObject(Random.Range(-5, 2));
                                    }
                                }
                                for (int i = 0; i < 2; i++)
                                {
                                    we.movin = 0;
                                    we.lmvn = -3;
                                    we.MiniWall();
                                    we.WallCore(0);
                                }
                                stopper = true;
                                break;

                            case 10://パーフェクト1
                                // With movin 0 and lmvn -3 as case 9 last set them, and xp 0, the
                                // x values are 0.68 and -0.34.
                                for (int i = 0; i < 3; i++)
                                {
                                    we.Nokoge(xp + 0.34f * (we.movin+2), xp + 0.34f * (we.lmvn+2), -3.1999998f * (i / 3f), -3.1999998f * (i / 3f), 0.5f, 0.2f * i,0);
                                }
                                for(int i=0;i<5;i++)
                                {
                                    we.WallCore(0);
                                }
                                stopper = true;
                                break;

                            case 11://パーフェクト2
                                for (int i = 0; i <12; i++)
                                {
                                    we.WallCore(0);
                                    yield return null;
                                }
                                stopper = true;
                                break;


                            case 12://ラスト
                                for (int i = 0; i <3; i++)
                                {
                                    we.WallCore(0);
                                }
                                stopper = true;
                                // Restarts the scratch ramp in Update, which has been running
                                // since ptn became 12.
                                tm = 0;
                                break;
                            // No stopper here, so ptn never advances past 13.
                            case 13:
                                for (int i = 0; i < 3; i++)
                                {
                                    we.WallCore(0);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        yield return new WaitForSeconds(1);
                    }
                    handled = true;
                }
            }
            // A pass without a trigger completes the previous phase: ptn moves on if that phase
            // was built, and move is cleared so the next drop can trigger.
            if (!handled)
            {
                if (stopper)
                {
                    ptn++;
                    stopper = false;

                }
                move= false;
            }
            nps = we.nps;
            
            yield return null;
        }
    }

    
}
