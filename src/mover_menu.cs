/*
 * Same floating stick as mover, but built for a practice component and with the tap and flick
 * actions gated on acter inside the conditions themselves, so a release that fails them falls
 * through to the next branch instead of calling a fallback. It also finds the soul transform once,
 * in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnitySampleAssets.CrossPlatformInput;

public class mover_menu : EventTrigger {

	public Vector3 ds; //startpos

	public Vector3 dn; //nowpos

	float vec;

	Vector3 han;

	Vector3 cp;

	Vector3 bo;

	GameObject key;

	RectTransform rec;//source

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
	practice ps;
	Animator kani;

	bool act;
	//pause

	float camsize;

	[System.NonSerialized]
	public float sksp;//-1aaya +1hidari
	
	UnityEngine.UI.Button pbt;
	//putbutton
	
	public int acter;
	//acter 1 jump una key 2 jump sitakey

	float tm;
	//SmoothDamp
	
	int multi;

	void Awake () {
		Input.multiTouchEnabled = false;
		tm = 0;
		multi = 0;

		// Defaults to -1, the value that makes pow follow the drag direction in OnDrag.
		if (sksp == 0)
			sksp = -1;

		//camsize
		camsize = Screen.height;

		key = GameObject.FindGameObjectWithTag ("keys");

		rec = key.transform.FindChild ("key").gameObject.GetComponent<RectTransform> ();

		cr = key.transform.FindChild ("core").gameObject.GetComponent<RectTransform> ();

		soul = GameObject.FindGameObjectWithTag ("soul").transform;

		ps = GameObject.FindGameObjectWithTag ("player").GetComponent<practice> ();

		plr = GameObject.FindGameObjectWithTag ("player").transform; 

		kani = key.GetComponentInChildren<Animator> ();


        key.SetActive (false);
        touched = false;
        frick = false;
        dwn = false;
        dtmr = 0;
        als.crcl = 0.32f;
        act = false;

		Application.targetFrameRate = 60;

		// On a 640 px tall screen the flick limit is 160 px; it scales linearly, so 1280 px gives
		// 320.
		maxd = 160 * (camsize / 640);
        if (Application.loadedLevelName == "menu")
            return;
		pbt = GameObject.FindGameObjectWithTag ("pause_b").GetComponent<UnityEngine.UI.Button> ();
    }

    void OnDisable() {
        als.pow = Vector3.zero;
        als.pvec = Vector3.zero;
        key.SetActive(false);
    }

	void Update () {

		if ((touched) && (act)) {
			tm = 0;
		} else {
			tm += Time.deltaTime;
			// While idle, tm grows and pvec eases to zero, fully by the time tm reaches 1 s.
			als.pvec = new Vector3(Mathf.SmoothStep(als.pvec.x,0,tm),Mathf.SmoothStep(als.pvec.y,0,tm),0);
		}

		if (dwn) {
			dtmr += 1 * Time.deltaTime;
		}

		if (CrossPlatformInputManager.GetButtonUp("pause")) {
			act = false;
			als.pow = Vector3.zero;
			key.SetActive (false);
		}
		else if (CrossPlatformInputManager.GetButtonUp("res")) {
			act = true;
		}
	}

	public void PauseBreaker () {
		act = false;
		pbt.interactable = false;
		key.SetActive (false);
	}

	public void PauseRespawn () {
		act = true;
		pbt.interactable = true;
	}

	public override void OnBeginDrag (PointerEventData data) {

		// Relies on soul being found once in Awake; the drag timer restarts here.
		als.pvec = this.soul.position - plr.position;

		ds = data.position;
		timer = 0;
	}

	public override void OnPointerDown (PointerEventData data) {
		act = true;
		kani.speed = 1;
		key.SetActive (true);
		cp = data.position;
		cr.position = cp;
		rec.position = cp;
		dwn = true;
        frick = false;
	}

	public override void OnPointerUp (PointerEventData data) {
		multi = -1;
		key.SetActive (false);
		// Tap: acter of at least 1, no drag, under 0.3 s and nothing running; for a drag, touched
		// stays set until OnEndDrag.
		if ((acter >= 1) && (touched == false) && (dtmr < 0.3f) && (als.atk == false) && (als.tkl == false)) {
			als.atk = true;
			als.tkl = false;
		}
		else if ((als.brvout) && (als.brave))
		{
			als.brave = false;
		}
		else if ((acter >= 2) && (touched == true) && (frick == false)
			&& (vec <= maxd) && (vec >= mind) && (timer <= tend) && (als.atk == false)) {
				
            // Quick flick (10 px up to maxd within 0.15 s): frick keeps pow through OnEndDrag, and
            // spnmuki takes ±10 from the sign of pow.x.
            frick = true;
            als.tkl = true;
            als.spnmuki = (int)(10 * Mathf.Sign(als.pow.x));
            als.spncnt = 24;
			als.atk = false;

        }
	else if ((acter >= 2) && (touched == true) && (frick == false) && (als.brave == true) && (als.tkl == false)
			&& (vec <= maxd) && (vec >= mind) && (timer <= tend) && (als.atk == false)) {
				als.tkl = true;
				frick = true;
				als.spnmuki = (int)(10 * Mathf.Sign(als.pow.x));
				als.spncnt = 24;
				
		} 
		dwn = false;
		dtmr = 0;
    }
    int pls;
    public override void OnDrag (PointerEventData data) {
		if (als.tkl == false)
        if (act) {
			touched = true;
			timer += 1 * Time.deltaTime;
			dn = data.position;
			bo = data.position;
	
			arata = Vector3.ClampMagnitude(bo - cp, 2000);
			// The knob radius is 120 px at 640 px height; past it, cp shifts by arata - han so the
			// core trails the finger.
			han = Vector3.ClampMagnitude(bo - cp, 120 * (camsize / 640f));
			vec = Vector3.Distance(cp,han + cp);
			aravec = Vector3.Distance (cp, arata + cp);
				
			if (vec < aravec) {
				cp += arata - han;
				cr.position = cp;
			}
			// Scaling by 640 / camsize gives the same pow length, at most 144, on every screen
			// height.
			als.pow = - han * 1.2f * (640 / camsize) * sksp;
			als.pvec = - han * 1.2f * (640 / camsize) * sksp;
            // Each drag event nudges pls one step toward the sign of pow.x, capped at ±10.
            pls += (int) Mathf.Sign(als.pow.x);
            als.spnmuki = Mathf.Clamp(pls, -10, 10);
            pls = als.spnmuki;
			rec.position= han + cp;
			// Animation speed runs from 1 at rest to 2.2 at full deflection.
			kani.speed = vec * (640 / camsize) / 100 + 1;
		} 
	}


	public override void OnEndDrag (PointerEventData data) {

		touched = false;
        // Without a flick, the stick output is cleared on release.
        if (frick == false)
		    als.pow = new Vector3(0,0,0);
	}
		

	//---------

	Vector3 arata;
	private delegate void Callback (int i);
	float aravec;
}
