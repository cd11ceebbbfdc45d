/*
 * Turns touches on a panel into a floating virtual stick feeding the shared als fields. Pointer
 * down shows the keys object at the touch, dragging moves the knob within a screen-scaled radius
 * and writes als.pow and als.pvec, and release picks a tap attack, a quick-flick tackle or
 * player.StartFuri. Update eases pvec to zero between drags and handles pause and res, which
 * toggle act and so whether drags count.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnitySampleAssets.CrossPlatformInput;

public class mover : EventTrigger
{

    public Vector3 ds; //startpos

    public Vector3 dn; //nowpos

    float vec;

    Vector3 han;

    Vector3 cp;

    Vector3 bo;

    GameObject key;

    public RectTransform rec; //source

    RectTransform cr; //core

    float timer;

    float maxd;

    float tend = 0.15f;
    float mind = 10;

    bool frick;

    bool touched;

    bool dwn;
    float dtmr;

    Transform soul;

    Transform plr;
    player ps;
    Animator kani;

    bool act;
    //pause

    float camsize;

    [System.NonSerialized]
    public float sksp; //-1aaya +1hidari

    UnityEngine.UI.Button pbt;
    //putbutton

    public int acter;
    //acter 1 jump una key 2 jump sitakey

    float tm;
    //SmoothDamp

    int multi;

    void Awake()
    {
        Input.multiTouchEnabled = false;
        tm = 0;
        multi = 0;

        // A 0 becomes -1; with -1 the two minus signs in OnDrag cancel and pow points along the
        // drag.
        if (sksp == 0)
            sksp = -1;

        als.spncnt = 0;
        als.spnmuki = 0;

        //camsize
        camsize = Screen.height;

        key = GameObject.FindGameObjectWithTag("keys");

        rec = key.transform.FindChild("key").gameObject.GetComponent<RectTransform>();

        cr = key.transform.FindChild("core").gameObject.GetComponent<RectTransform>();

        ps = GameObject.FindGameObjectWithTag("player").GetComponent<player>();

        plr = GameObject.FindGameObjectWithTag("player").transform;

        kani = key.GetComponentInChildren<Animator>();


        key.SetActive(false);
        touched = false;
        frick = false;
        dwn = false;
        dtmr = 0;
        als.crcl = 0.32f;
        act = false;

        Application.targetFrameRate = 60;

        // Flick limit of 160 px on a 640 px tall screen, scaled linearly to the real height.
        maxd = 160 * (camsize / 640);
        if (Application.loadedLevelName == "menu")
            return;
        pbt = GameObject.FindGameObjectWithTag("pause_b").GetComponent<UnityEngine.UI.Button>();
    }

    void OnDisable()
    {

        als.pow = Vector3.zero;
        als.pvec = Vector3.zero;
        key.SetActive(false);
    }

    void Update()
    {

        soul = GameObject.FindGameObjectWithTag("soul").transform;
        if ((touched) && (act))
        {
            tm = 0;
        }
        else
        {
            tm += Time.deltaTime;
            // When not dragging, tm grows each frame and SmoothStep eases pvec toward zero,
            // reaching it once tm hits 1 s.
            als.pvec = new Vector3(Mathf.SmoothStep(als.pvec.x, 0, tm), Mathf.SmoothStep(als.pvec.y, 0, tm), 0);
        }

        if (dwn)
        {
            dtmr += 1 * Time.deltaTime;
        }

        if (CrossPlatformInputManager.GetButtonUp("pause"))
        {
            act = false;
            als.pow = Vector3.zero;
            key.SetActive(false);
        }
        else if (CrossPlatformInputManager.GetButtonUp("res"))
        {
            act = true;
        }
    }

    public void PauseBreaker()
    {
        act = false;
        pbt.interactable = false;
        key.SetActive(false);
    }

    public void PauseRespawn()
    {
        act = true;
        pbt.interactable = true;
    }

    public override void OnBeginDrag(PointerEventData data)
    {

        als.pvec = this.soul.position - plr.position;

        ds = data.position;
        timer = 0;
    }

    public override void OnPointerDown(PointerEventData data)
    {
        act = true;
        kani.speed = 1;
        key.SetActive(true);
        cp = data.position;
        cr.position = cp;
        rec.position = cp;
        dwn = true;
        frick = false;
    }

    public override void OnPointerUp(PointerEventData data)
    {
        multi = -1;
        key.SetActive(false);
        // Tap: no drag, held under 0.3 s, and no attack or tackle running; this relies on touched,
        // which only OnEndDrag clears.
        if ((touched == false) && (dtmr < 0.3f) && (als.atk == false) && (als.tkl == false))

            if (acter >= 1)
            {
                als.atk = true;
                als.tkl = false;
            }
            else
                ps.StartFuri();

        else if ((als.brvout) && (als.brave))
        {
            als.brave = false;
        }
        else if ((touched == true) && (frick == false)
            && (vec <= maxd) && (vec >= mind) && (timer <= tend) && (als.atk == false))
            if (acter >= 2)
            {

                // Flick accepted (10 px up to maxd within 0.15 s): frick makes OnEndDrag keep pow,
                // and spnmuki gets ±10 from the sign of pow.x along with spncnt 24.
                frick = true;
                als.tkl = true;
                als.atk = false;
                als.spnmuki = (int)(10 * Mathf.Sign(als.pow.x));
                als.spncnt = 24;

            }
            else
                ps.StartFuri();
        else if ((touched == true) && (frick == false) && (als.brave == true) && (als.tkl == false)
            && (vec <= maxd) && (vec >= mind) && (timer <= tend) && (als.atk == false))
        {
            if (acter >= 2)
            {
                als.tkl = true;
                frick = true;
                als.spnmuki = (int)(10 * Mathf.Sign(als.pow.x));
                als.spncnt = 24;
            }
            else
                ps.StartFuri();

        }
        dwn = false;
        dtmr = 0;
    }


    int pls;
    public override void OnDrag(PointerEventData data)
    {
        if (als.tkl == false)
            if (act)
            {
                touched = true;
                timer += 1 * Time.deltaTime;
                dn = data.position;
                bo = data.position;

                // arata is the raw offset capped at 2000, han the same offset clamped to the knob
                // radius, 120 px on a 640 px tall screen.
                arata = Vector3.ClampMagnitude(bo - cp, 2000f);
                han = Vector3.ClampMagnitude(bo - cp, 120 * (camsize / 640f));
                vec = Vector3.Distance(cp, han + cp);
                aravec = Vector3.Distance(cp, arata + cp);

                if (vec < aravec)
                {
                    // Past the rim the core follows by the excess: at 1280 px height the radius is
                    // 240, so a finger 300 px out moves cp 60 px toward it.
                    cp += arata - han;
                    cr.position = cp;
                }
                // 640 / camsize undoes the radius scaling, so full deflection gives a pow length
                // of 144 on any screen; sksp -1 makes it point along the drag.
                als.pow = -han * 1.2f * (640 / camsize) * sksp;
                als.pvec = -han * 1.2f * (640 / camsize) * sksp;
                rec.position = han + cp;
                kani.speed = vec * (640 / camsize) / 100 + 1;

                // pls moves one step per drag event toward the sign of pow.x (Mathf.Sign(0) is 1)
                // and stays within ±10.
                pls += (int)Mathf.Sign(als.pow.x);
                als.spnmuki = Mathf.Clamp(pls, -10, 10);
                pls = als.spnmuki;
            }
    }


    public override void OnEndDrag(PointerEventData data)
    {

        touched = false;
        // A flick set frick in OnPointerUp, so pow is kept for the tackle; otherwise the stick
        // output is cleared on release.
        if (frick == false)
            als.pow = new Vector3(0, 0, 0);
    }


    //---------

    Vector3 arata;
    float aravec;
}
