/*
 * Spawns walls, enemies and moving hazards at positions relative to this object, with one layout
 * chosen by an integer index passed to Frmptn, or by the mostly wall-only EnePtn. Walls go through
 * the wallsys component on the same object. Everything else comes from ObjectPool.instance, using
 * prefabs from the inspector-filled lists table or from enemyDataBase entries found in Awake.
 * After spawning, the helpers copy settings onto each new component, and several counts shift with
 * als.diff. Signal runs as a coroutine that places c_sign markers under the Respawn-tagged
 * transform at timed intervals, and the spawner returns itself to the pool when it leaves a
 * trigger tagged destroyarea.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class frameptn : MonoBehaviour
{
	
	/// <summary>
	/// Wall builder taken from this same GameObject in Awake. Waller, Nokoge ptn 5 and the wall
	/// steps in EnePtn and Frmptn all call it, so the object must carry a wallsys component or
	/// those calls fail.
	/// </summary>
	private wallsys wal;
	private int callfrm;
	private enemyDataBase edb;
	/// <summary>
	/// Parent for the c_sign markers. Signal attaches them with worldPositionStays false, so each
	/// marker keeps its prefab position as a local offset under this transform.
	/// </summary>
	private Transform cui;
	
	/// <summary>
	/// Scratch references to the last spawned component of each kind. Every spawn reassigns them,
	/// and each is read only inside the method that set it.
	/// </summary>
	private spiner spn;
	private GameObject ob;
	private noko nk;
	/// <summary>
	/// Holds the most recently started Signal coroutine. Each Signal start in Frmptn overwrites it,
	/// and Signal calls StopCoroutine on whatever it holds when its loop ends.
	/// </summary>
	private IEnumerator sig;
	private c_sign cs;
	private line_spark fl;
	private pancher pun;
	
	[System.Serializable]
	public class Frm{
		public GameObject obj;
		[Range (0, 10)]
		[SerializeField]public int num;
		[Range (-1, 1)]
		[SerializeField]public float xp;
		[Range (0, 1)]
		[SerializeField]public float yp;
		/// <summary>
		/// Loads the prefab from the Resources folder path "Enemy prefab/" plus g; if nothing is
		/// found there, obj is null.
		/// </summary>
		public Frm(string g, int n, float x, float y){
			num = n;
			xp = x;
			yp = y;
			obj = Resources.Load<GameObject>("Enemy prefab/" + g);	
		}
	}
	/// <summary>
	/// Read at fixed indices: 0 by PressGene, 1 to 4 and 7 by Enemys, 5 and 6 by Signal, 8 by
	/// Togekuru, 9 by Nokoge, 10 by Floor and 11 by Panc. At least twelve entries must be filled in
	/// or the matching patterns throw an index error.
	/// </summary>
	public List<Frm> lists = new List<Frm> ();

	/// <summary>
	/// Returns the point at angle degrees on a circle of the given radius around the origin in the
	/// XY plane. For 90 and 0.96 this gives about (0, 0.96, 0).
	/// </summary>
	public Vector3 GetPosition (float angle, float radius)
	{
		//ラジアンに変換
		
		float x = Mathf.Cos (angle * (Mathf.PI / 180)) * radius;
		float y = Mathf.Sin (angle * (Mathf.PI / 180)) * radius;
		
		return new Vector3 (x, y, 0);
	}
	/// <summary>
	/// edb.ene index chosen by Lives. Because it is a field, a yobi outside 0 to 6 reuses the
	/// previous call's choice.
	/// </summary>
	private int enenum;	
	public GameObject[] we,ce,ae,te;
	
	
	/// <summary>
	/// FindGameObjectWithTag returns null when no object has the tag, so Respawn- and system-tagged
	/// objects must exist when this wakes, or the .transform and GetComponent calls throw.
	/// </summary>
	void Awake ()
	{
		wal = GetComponent<wallsys> ();
		cui = GameObject.FindGameObjectWithTag ("Respawn").transform;
		edb = GameObject.FindGameObjectWithTag ("system").GetComponent <enemyDataBase>();
	}
	void OnEnable(){
	}
	/// <summary>
	/// Builds the static part of pattern c, using the same index as Frmptn: walls, hako boxes,
	/// PressGene stacks and the Floor piece, without Frmptn's signals, enemies and spiners. Index 6
	/// places nothing, and c outside 0 to 18 does nothing.
	/// </summary>
	void EnePtn(int c, int p){
		if(c==0){
			Waller(0);
		}else if(c==1){
			PressGene(0, 3, 0.00f, 0.64f);
		}else if(c==2){
			Waller(2);
		}else if(c==3){
			Waller(1);
		}else if(c==4){
			Waller(6);
		}else if(c==5){
			Waller(4);
		}else if(c==6){
		
		}else if(c==7){
			Waller(6);
		}else if(c==8){
			wal.hako(0.48f, 0f, 2, 2, true);
		}else if(c==9){
			wal.hako(1.44f, 0f, 2, 2, true);
			wal.hako(-0.48f, -1.28f, 2, 2, true);
		}else if(c==10){
			// Random.Range(0,2) returns 0 or 1 (its int maximum is exclusive), so na is 2-0-1 = 1
			// or 2-2-1 = -1, putting the wall at x 0.32 or -0.32.
			int na = -1 + (2 - UnityEngine.Random.Range(0,2)*2);
			wal.walls(0.32f*na, 0f, 4, 7, true);
		}else if(c==11){
			PressGene(0, 2, 0.00f, 1.28f);
			Nokoge(-1.2f, 1.2f, 0.64f, 0.64f, 0.5f, 2f,6);
		}else if(c==12){
			wal.walls(0, 0f, 6, 6, false);
		}else if(c==13){
			wal.walls(0, 0f, 6, 6, false);
		}else if(c==14){
			Waller(1);
		}else if(c==15){
			wal.walls(0, 0f, 6, 6, false);
		}else if(c==16){
			Waller(0);
		}else if(c==17){
			Floor(-0.32f, 0f, 1, 2, 2,1,4);
		}else if(c==18){
			wal.hako(0.48f, 0f, 2, 2, true);
		}
	}
	void Leveltuner(){
		int yobi = UnityEngine.Random.Range(0, 100);
		if(als.dstc >= -100){
			if(yobi <=25){
			}else if(yobi >25 && yobi <=50){
			}else if(yobi >50 && yobi <=75){
			}else if(yobi >75 && yobi <=100){
			}
		}else if(als.dstc < -100 && als.dstc >= -200){
			if(yobi <=25){
			}else if(yobi >25 && yobi <=50){
			}else if(yobi >50 && yobi <=75){
			}else if(yobi >75 && yobi <=100){
			}	
		}
	}	
	/// <summary>
	/// Spawns full pattern c (0 to 21) around this object. Most cases lay walls first, then add
	/// moving pieces whose bounds sit inside those walls; values outside 0 to 21 spawn nothing.
	/// </summary>
	void Frmptn(int c){
		int sw = UnityEngine.Random.Range(0,100);
		if(c==0){
			Waller(0);
			// sig is set before StartCoroutine so the running Signal can stop its own handle when
			// it finishes.
			sig = Signal(0,0,3);
			StartCoroutine(sig);
		}else if(c==1){
			PressGene(0, 3, 0.00f, 0.64f);	
		}else if(c==2){
			Waller(2);
			Enemys(1);
		}else if(c==3){
			Waller(1);
			Enemys(0);
		}else if(c==4){
			Waller(6);
			Nokoge(0, 0, -0.32f, -3, 0.50f, 0.20f, 3);
		}else if(c==5){
			Waller(4);
			// Two spiners 1.92 apart vertically, mirrored by cc (0.60 and -0.60) and nega (-1 and
			// 1).
			Togekuru(0, 3, 1.00f, 0.60f, -0.48f, -1.28f, -1, 0);
			Togekuru(0, 3, 1.00f, -0.60f, -0.48f, -3.20f, 1, 0);
		}else if(c==6){
			Nokoge(-0.32f, -0.32f, -0.32f, -4, 0.50f, 0.20f, 5);
		}else if(c==7){
			Waller(6);
			Nokoge(-0.64f, 0.64f, -0.32f, -0.32f, 0.50f, 0.20f, 0);
			Nokoge(-0.64f, 0.64f, -2.24f, -2.24f, 0.50f, 0.20f, 0);
		}else if(c==8){
			wal.hako(0.48f, 0f, 2, 2, true);
			Togekuru(0, 3, 2.00f, 1.00f, 0.00f, -0.94f, 1, 0);
		}else if(c==9){
			wal.hako(1.44f, 0f, 2, 2, true);
			Togekuru(0, 3, 2.00f, 1.00f, 0.96f, -0.94f, 1, 0);
			wal.hako(-0.48f, -1.28f, 2, 2, true);
			Togekuru(0, 3, 2.00f, 1.00f, -0.96f, -2.22f, -1, 45);
		}else if(c==10){
			// na is +1 or -1 and flips the whole layout: for na = -1 the wall sits at -0.32 and
			// both Nokoge calls get lx 0.32, hx -1.10 becomes 1.10.
			int na = -1 + (2 - UnityEngine.Random.Range(0,2)*2);
			wal.walls(0.32f*na, 0f, 4, 7, true);
			Nokoge(0.32f*na, -1.10f*na, -0.32f, -0.32f, 0.50f, 0.20f, 0);
			Nokoge(0.32f*na, -1.10f*na, -2.24f, -2.24f, 0.50f, 0.20f, 0);
		}else if(c==11){
			PressGene(0, 2, 0.00f, 1.28f);
			Nokoge(-1.2f, 1.2f, 0.64f, 0.64f, 0.5f, 2f,6);
		}else if(c==12){
			wal.walls(0, 0f, 6, 6, false);
			Nokoge(-0.96f, 0.96f, -0.32f, -0.32f, 0.50f, 0.20f, 7);
			Nokoge(-0.96f, 0.96f, -2.24f, -2.24f, 0.50f, 0.20f, 7);
		}else if(c==13){
			wal.walls(0, 0f, 6, 6, false);
			// r and vec are each 0 or 1, choosing whether the markers fill from the left or the
			// right and whether lists[5] or lists[6] supplies them.
			sig = Signal(UnityEngine.Random.Range(0,2),UnityEngine.Random.Range(0,2),4);
			StartCoroutine(sig);
		}else if(c==14){
			Waller(1);
			// The extra *1 leaves the value unchanged, so na is +1 or -1 and is passed as nega.
			int na = -1 + (2 - UnityEngine.Random.Range(0,2)*2*1);
			Togekuru(0, 4,1.50f, 0.8f, 0.00f, -1.92f, na, 45);
		}else if(c==15){
			wal.walls(0, 0f, 6, 6, false);
			// Two spiners at y -1.44 and -2.88 below this object, each with its own random nega.
			for(int i=0;i<2;i++){
				int na = -1 + (2 - UnityEngine.Random.Range(0,2)*2);
				Togekuru(0, 4,1.50f, 0.8f, 0.00f, -1.44f*(i+1), na, 45);
			}
		}else if(c==16){
			Floor(-0.24f, -0.8f, 1,2,2,1,4);
			Waller(0);
		}else if(c==17){
			Floor(-0.32f, 0f, 1, 2, 2,1,4);
			PressGene(0, 3, 0.00f, 1.28f);
		}else if(c==18){
			wal.hako(0.48f, 0f, 2, 2, true);
			Nokoge(-0.48f, 0.48f, -0.32f, -0.32f, 0.50f, 0.20f, 4);
			Nokoge(0.00f, 0.00f, -0.48f, -1.44f, 0.50f, 0.20f, 8);
		}else if(c==19){
			wal.koushi(0.48f, 0f, 3, 3, true, 1.5f);
		}else if(c==20){
			int na = UnityEngine.Random.Range (1, 100);
			for(int i=0;i<3;i++){
				// The first sign alternates with i (+1, -1, +1) and the second is -1 for odd na
				// and +1 for even na, so a pancher alternates sides down three rows. For even na
				// the offsets are (1.2, 0), (-1.2, 0.64) and (1.2, 1.28), subtracted from this
				// object's position.
				Panc(1.2f*(-1+(2-( i % 2) *2))*(-1+(2-na % 2*2)), 0.64f*i , 0, 0, false);
			}
		}else if(c==21){
			int na = UnityEngine.Random.Range (1, 100);
			for(int i=0;i<3;i++){
				// All three share one random side, with adx rising 0, 0.16, 0.32 down the rows and
				// auto set to true.
				Panc(1.2f*(-1+(2-na % 2*2)), 0.64f*i , i*0.16f, 0, true);
			}
		}
	}
	/// <summary>
	/// Places max c_sign markers one at a time, 0.4 s apart (0.3 s for r == 2), under cui. cs.r
	/// counts 1, 2, 3 and cs.x spreads the markers evenly inside 0 to 1; with max = 3, r == 0 gives
	/// x 0.25, 0.5, 0.75 and r == 1 gives 0.75, 0.5, 0.25.
	/// </summary>
	IEnumerator Signal(int r, int vec, int max){
		if(r==0){
			for(int i=0;i<max;i++){
				GameObject gb = ObjectPool.instance.GetGameObject (lists[5+vec].obj, lists[5+vec].obj.transform.position, transform.rotation);
				cs = gb.GetComponent <c_sign>();
				// The 1f makes this a float division, and dividing by max+1 keeps x strictly
				// between 0 and 1.
				cs.x = (1f + i) / (max+1);
				cs.r = 1f*(1+i);
				cs.rand = 1;
				gb.transform.SetParent(cui,false);
				yield return new WaitForSeconds (0.4f);	
			}StopCoroutine(sig);yield return null;
		}else if(r==1){
			for(int i=0;i<max;i++){
				GameObject gb = ObjectPool.instance.GetGameObject (lists[5+vec].obj, lists[5+vec].obj.transform.position, transform.rotation);
				cs = gb.GetComponent <c_sign>();
				// Both casts are needed; with plain ints the result would truncate to 0.
				cs.x = (float)(max-i) / (float)(max+1);
				cs.r = 1f*(1+i);
				cs.rand = 1;
				gb.transform.SetParent(cui,false);
				yield return new WaitForSeconds (0.4f);	
			}StopCoroutine(sig);yield return null;
		}else if(r==2){
			for(int i=0;i<max;i++){
				// ngps alternates between 1 and 0 on each step, starting at 1 when vec is 0, so
				// the marker prefab alternates between lists[6] and lists[5].
				int ngps = (i+1+vec) % 2;
				GameObject gb = ObjectPool.instance.GetGameObject (lists[5+ngps].obj, lists[5*ngps].obj.transform.position, transform.rotation);
				cs = gb.GetComponent <c_sign>();
				cs.x = (float)(max-i) / (float)(max+1);
				cs.r = 1f*(1+i);
				cs.rand = 1;
				gb.transform.SetParent(cui,false);
				yield return new WaitForSeconds (0.3f);	
			}StopCoroutine(sig);yield return null;
		}
	}
	
	/// <summary>
	/// Spawns a cluster of edb.ene[enenum] enemies. yobi 0 to 6 maps to entries 0, 1, 2, 4, 6, 10
	/// and 13; yobi 0 and 1 widen the count range from 3–6 to 4–8.
	/// </summary>
	void Lives (int yobi){
		// rx shifts the whole cluster sideways by one of -0.80 to 0.64 in 0.16 steps, while px and
		// py jitter each enemy by -0.48 to 0.32.
		float rx = UnityEngine.Random.Range(-5, 5) * 0.16f;
		float px, py;
		float rna=3, rnm=6;
		if(yobi==0){
			enenum = 0;
			rna=4;rnm=8;
		}else if(yobi==1){
			enenum = 1;
			rna=4;rnm=8;
		}else if(yobi==2){
			enenum = 2; 
		}else if(yobi==3){
			enenum = 4;
		}else if(yobi==4){
			enenum = 6;
		}else if(yobi==5){
			enenum = 10;
		}else if(yobi==6){
			enenum = 13;
		}

		// The float Random.Range in the loop test is drawn again on every check, so the number
		// spawned varies from call to call rather than being fixed at the start.
		for (int i = 0; i < UnityEngine.Random.Range(rna, rnm); i++) {
			px = UnityEngine.Random.Range(-3, 3) * 0.16f;
			py = UnityEngine.Random.Range(-3, 3) * 0.16f;
			ObjectPool.instance.GetGameObject  
				(edb.ene[enenum].prf, transform.position - new Vector3 (px+rx, py - 0.64f), transform.rotation);
		}
		
	}
	/// <summary>
	/// Spawns enemy formation yobi around this object, using spacing from lists. sw (0 to 99)
	/// splits the two-way cases into 0–50 and 51–99, which gives 51 to 49 odds.
	/// </summary>
	void Enemys(int yobi){
		int sw = UnityEngine.Random.Range(0,100);
		if(yobi==0){//circle_y
			for (int i = 0; i < lists[1].num; i++) {
				// 360/lists[1].num is integer division: num 4 gives steps of 90, while num 7 gives
				// steps of 51, ending at 306 and leaving a wider gap. With num 0 the loop body
				// never runs, so no division happens. The ring has radius 0.96 and is centred 1.60
				// below this object.
				Vector3 v = GetPosition (i * (360/lists[1].num), 0.96f); //ノーマル位置
				Vector3 n = new Vector3 (0, 1.60f);
				ObjectPool.instance.GetGameObject (lists[1].obj, transform.position + v - n, transform.rotation);
			}
		}else if(yobi==1){
			for(int i = 0; i < lists[2].num; i ++){
				// A mirrored pair per step: the first enemy goes to x - 1.28 - xp*i and the second
				// to x + 1.28 + xp*i. Both descend yp*i per step, and the right one sits 0.32
				// higher.
				ObjectPool.instance.GetGameObject (lists[2].obj, transform.position - new Vector3 (lists[2].xp * i + 1.28f, lists[2].yp * i), transform.rotation);
				ObjectPool.instance.GetGameObject (lists[2].obj, transform.position - new Vector3(-lists[2].xp * i - 1.28f, lists[2].yp * i - 0.32f), transform.rotation);
			}
		}else if(yobi==2){
			for (int i = 0; i < lists[3].num; i++) {
				ObjectPool.instance.GetGameObject (lists[3].obj, transform.position - new Vector3 (lists[3].xp * i + 0.32f, lists[3].yp * i), transform.rotation);
				ObjectPool.instance.GetGameObject (lists[3].obj, transform.position - new Vector3(-lists[3].xp * i - 0.32f, lists[3].yp * i - 0.32f), transform.rotation);
				// On the last step, one more enemy goes at the centre, yp above this object; num 0
				// spawns none, including this one.
				if (i == lists[3].num - 1) {
					ObjectPool.instance.GetGameObject (lists[3].obj, transform.position - new Vector3(0, -lists[3].yp *(1)), transform.rotation);
				}
			}
		}else if(yobi==3){//enemyspawn_taki
			if(sw<=50){
				for (int i = 0; i < lists[4].num; i++) {
					ObjectPool.instance.GetGameObject  (lists[4].obj, transform.position - new Vector3 (lists[4].xp * i + 1.28f, lists[4].yp * i), transform.rotation);
					ObjectPool.instance.GetGameObject  (lists[4].obj, transform.position  - new Vector3(-lists[4].xp * i - 1.28f, lists[4].yp * i - 0.32f), transform.rotation);
				}
			}else if(sw>50){
				for (int i = 0; i < lists[4].num; i++) {
					ObjectPool.instance.GetGameObject  (lists[4].obj, transform.position - new Vector3 (0.32f * i + 0.64f, lists[4].yp * i), transform.rotation);
					ObjectPool.instance.GetGameObject  (lists[4].obj, transform.position  - new Vector3(-0.32f * i - 0.64f, lists[4].yp * i - 0.32f), transform.rotation);
				}
			}
		}else if(yobi==4){//closeFall
			for (int i = 0; i < lists[7].num; i++) {
				// The y offset works out to +yp*i + 7.68, so the pair starts 7.68 above this
				// object and climbs with each step.
				ObjectPool.instance.GetGameObject (lists[7].obj, transform.position - new Vector3 (lists[7].xp * i + 0.32f, -lists[7].yp * i -7.68f), transform.rotation);
				ObjectPool.instance.GetGameObject (lists[7].obj, transform.position - new Vector3(-lists[7].xp * i - 0.32f, -lists[7].yp * i-7.68f), transform.rotation);
				if (i == lists[7].num - 1) {
					ObjectPool.instance.GetGameObject (lists[7].obj, transform.position +  new Vector3(0, lists[7].yp *(-1)+7.68f), transform.rotation);
				}
			}	
		}else if(yobi==5){//enemyspawn_taki
			if(sw<=50){
				for (int i = 0; i < 2; i++) {
					// Always two steps, regardless of lists[4].num; only the spacing comes from
					// lists[4], and the prefab is edb.ene[8].
					ObjectPool.instance.GetGameObject  (edb.ene[8].prf, transform.position - new Vector3 (lists[4].xp * i + 1.28f, lists[4].yp * i), transform.rotation);
					ObjectPool.instance.GetGameObject  (edb.ene[8].prf, transform.position  - new Vector3(-lists[4].xp * i - 1.28f, lists[4].yp * i - 0.32f), transform.rotation);
				}
			}else if(sw>50){
				for (int i = 0; i < 2; i++) {
					ObjectPool.instance.GetGameObject  (edb.ene[8].prf, transform.position - new Vector3 (0.32f * i + 0.64f, lists[4].yp * i), transform.rotation);
					ObjectPool.instance.GetGameObject  (edb.ene[8].prf, transform.position  - new Vector3(-0.32f * i - 0.64f, lists[4].yp * i - 0.32f), transform.rotation);
				}
			}
		}else if(yobi==6){
			if(sw<=50){
				for (int i = 0; i < lists[4].num; i++) {
					ObjectPool.instance.GetGameObject  (edb.ene[12].prf, transform.position - new Vector3 (lists[4].xp * i + 1.28f, lists[4].yp * i), transform.rotation);
					ObjectPool.instance.GetGameObject  (edb.ene[12].prf, transform.position  - new Vector3(-lists[4].xp * i - 1.28f, lists[4].yp * i - 0.32f), transform.rotation);
			}
			}else if(sw>50){
				for (int i = 0; i < lists[4].num; i++) {
					ObjectPool.instance.GetGameObject  (edb.ene[12].prf, transform.position - new Vector3 (0.32f * i + 0.64f, lists[4].yp * i), transform.rotation);
					ObjectPool.instance.GetGameObject  (edb.ene[12].prf, transform.position  - new Vector3(-0.32f * i - 0.64f, lists[4].yp * i - 0.32f), transform.rotation);
			}
			}
		}else if(yobi==7){//closeFall_long
			for (int i = 0; i < lists[7].num; i++) {
				ObjectPool.instance.GetGameObject (edb.ene[16].prf, transform.position - new Vector3 (lists[7].xp * i + 0.32f, -lists[7].yp * i -7.68f), transform.rotation);
				ObjectPool.instance.GetGameObject (edb.ene[16].prf, transform.position - new Vector3(-lists[7].xp * i - 0.32f, -lists[7].yp * i-7.68f), transform.rotation);
				if (i == lists[7].num - 1) {
					ObjectPool.instance.GetGameObject (edb.ene[16].prf, transform.position +  new Vector3(0, lists[7].yp *(-1)+7.68f), transform.rotation);
				}
			}	
		}else if(yobi==8){
			for (int i = 0; i < lists[1].num; i++) {
				Vector3 v = GetPosition (i * (360/lists[1].num), 0.96f); //ノーマル位置
				Vector3 n = new Vector3 (0, 1.60f);
				ObjectPool.instance.GetGameObject (edb.ene[15].prf, transform.position + v - n, transform.rotation);
			}
		}else if(yobi==9){
			for (int i = 0; i < lists[1].num; i++) {
				Vector3 v = GetPosition (i * (360/lists[1].num), 0.96f); //ノーマル位置
				Vector3 n = new Vector3 (0, 1.60f);
				ObjectPool.instance.GetGameObject (edb.ene[17].prf, transform.position + v - n, transform.rotation);
			}
		}else if(yobi==10){
			// The count bound Random.Range(1,4) is redrawn at each loop test. Each enemy also gets
			// its own side sign na, which only affects its xp*i offset.
			for(int i = 0; i <UnityEngine.Random.Range(1,4); i ++){
				int na = (-1+(2-UnityEngine.Random.Range(0,2)*2));
				ObjectPool.instance.GetGameObject (edb.ene[22].prf, transform.position - new Vector3 (lists[7].xp * i * na + 0.32f, -lists[7].yp * i ), transform.rotation);
			}
		}else if(yobi==11){
			for(int i = 0; i <UnityEngine.Random.Range(1,4); i ++){
				int na = (-1+(2-UnityEngine.Random.Range(0,2)*2));
				ObjectPool.instance.GetGameObject (edb.ene[24].prf, transform.position - new Vector3 (lists[7].xp * i * na + 0.32f, -lists[7].yp * i ), transform.rotation);
			}
		}else if(yobi==12){
			if(sw<=50){
				for (int i = 0; i < lists[4].num; i++) {
					ObjectPool.instance.GetGameObject  (edb.ene[18].prf, transform.position - new Vector3 (lists[4].xp * i + 1.28f, lists[4].yp * i), transform.rotation);
					ObjectPool.instance.GetGameObject  (edb.ene[18].prf, transform.position  - new Vector3(-lists[4].xp * i - 1.28f, lists[4].yp * i - 0.32f), transform.rotation);
			}
			}else if(sw>50){
				for (int i = 0; i < lists[4].num; i++) {
					ObjectPool.instance.GetGameObject  (edb.ene[18].prf, transform.position - new Vector3 (0.32f * i + 0.64f, lists[4].yp * i), transform.rotation);
					ObjectPool.instance.GetGameObject  (edb.ene[18].prf, transform.position  - new Vector3(-0.32f * i - 0.64f, lists[4].yp * i - 0.32f), transform.rotation);
			}
			}
		}else if(yobi==13){
			for(int i = 0; i <UnityEngine.Random.Range(1,4); i ++){
				int na = (-1+(2-UnityEngine.Random.Range(0,2)*2));
				ObjectPool.instance.GetGameObject (edb.ene[18].prf, transform.position - new Vector3 (lists[7].xp * i * na + 0.32f, -lists[7].yp * i ), transform.rotation);
			}
		}
		
		
	}
	/// <summary>
	/// r == 0 stacks num copies of lists[0] stepping by (xp, yp) each. Any other r uses lists[0]'s
	/// own count and spacing, plus a jitter rx of -0.16 or 0 scaled by i. Subtracting -1.20 on z
	/// places them at z + 1.20. Pattern 1 gives three at y offsets 0, -0.64 and -1.28.
	/// </summary>
	void PressGene(int r, int num, float xp, float yp){
		float rx = UnityEngine.Random.Range(-1, 1) * 0.16f;
		
		if(r==0){
			for (int i = 0; i < num; i++) {
				ObjectPool.instance.GetGameObject (lists[0].obj, transform.position - new Vector3 (xp * i , yp*i, -1.20f), transform.rotation);
			} 
		}else{
			for (int i = 0; i < lists[0].num; i++) {
				ObjectPool.instance.GetGameObject (lists[0].obj, transform.position - new Vector3 (lists[0].xp * i + rx*i, lists[0].yp*i, -1.20f), transform.rotation);
			}
		}
	}
	/// <summary>
	/// Preset wall arrangements. -1 + (2 - i*2) yields +1 then -1, so r 0, 2 and 6 place two
	/// mirrored walls, for example at x 0.64 and -0.64 for r == 0. r 1 and 3 build the same three
	/// rows 1.28 apart. An unknown r places nothing.
	/// </summary>
	void Waller(int r){
		if(r==0){
			for (int i = 0; i < 2; i++) {
				wal.walls(0.64f * (-1 + (2 - i * 2)), 0f, 4, 6, true);
			}
		}else if(r==1){
			for (int i = 0; i < 3; i++) {
				for (int na = 0; na < 2; na++) {
					wal.walls(0.96f * (-1 + (2 - na * 2)), -1.28f*i, 1, 2, false);
				}
				for (int na = 0; na < 1; na++) {
					wal.walls(0, -1.28f*i-0.64f, 1, 2, false);
				}
			}
		}else if(r==2){
			for (int i = 0; i < 2; i++) {
				wal.walls(0.80f * (-1 + (2 - i * 2)), 0f, 4, 6, true);
			}
		}else if(r==3){
			for (int i = 0; i < 3; i++) {
				for (int na = 0; na < 2; na++) {
					wal.walls(0.96f * (-1 + (2 - na * 2)), -1.28f*i, 1, 2, false);
				}
				for (int na = 0; na < 1; na++) {
					wal.walls(0, -1.28f*i-0.64f, 1, 2, false);
				}
			}
		}else if(r==4){
			wal.walls(0.32f, 0, 4, 7, true);
		}else if(r==5){
			wal.walls(-0.32f, 0, 4, 7, true);
		}else if(r==6){
			for (int i = 0; i < 2; i++) {
				wal.walls(0.64f * (-1 + (2 - i * 2)), 0f, 5, 5, true);
			}
		}else if(r==7){
			for (int i = 0; i < 1; i++) {
				wal.hako(0.32f, 0f, 1, 1, true);
			}
		}
	}
	/// <summary>
	/// r == 0 spawns one lists[8] spiner at this position plus (x, y, 2) and copies tn + als.diff,
	/// cc, p, stp and nega onto it. Any other r spawns two, at x + 0.24 and x - 0.40, with startpos
	/// 0 and 45 instead of stp.
	/// </summary>
	void Togekuru(int r, int tn, float p, float cc, float x, float y, float nega, float stp){
		float rx = UnityEngine.Random.Range(-1, 1) * 0.48f;
		if(r==0){
		for (int i = 0; i < 1; i++) {
			ob = ObjectPool.instance.GetGameObject  (
				lists[8].obj, transform.position - new Vector3 (lists[8].xp * i - x, lists[8].yp * i - y , -2), transform.rotation);
			spn = ob.GetComponent<spiner>();
			
			// The spinner count grows with als.diff.
			spn.num= tn + als.diff;
			spn.yp=cc;
			spn.p=p;
			spn.startpos=stp;
			spn.nega = nega;
			}
		}else{
			for (int i = 0; i < 2; i++) {
			ob = ObjectPool.instance.GetGameObject  (
				lists[8].obj, transform.position - new Vector3 (0.64f * i - 0.24f - x, lists[8].yp * i - y , -2), transform.rotation);
			spn = ob.GetComponent<spiner>();
			spn.num= tn + als.diff;
			spn.yp=cc;
			spn.p=p;
			spn.startpos=i*45;
			spn.nega = nega;
			}
		}
	}
	/// <summary>
	/// Spawns lists[9] noko pieces in layout ptn 0 to 8. All pieces share the lx/hx/ly/hy bounds
	/// and speed s, while sub grows with the index so pieces in a group are offset from each other.
	/// The checks are separate ifs, but ptn matches at most one; other values spawn nothing.
	/// </summary>
	void Nokoge(float lx, float hx, float ly, float hy, float s, float pos, int ptn){
		if(ptn == 0){//tate
			// 3 + als.diff pieces, 0.64 apart downward.
			for (int i = 0; i < 3 + als.diff; i++) {
				GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[9].obj, transform.position - new Vector3 ( 0f, 0.64f * i , -2), transform.rotation);
				nk = ob.GetComponent<noko>();
				nk.lx = lx; nk.hx = hx; nk.ly = ly; nk.hy = hy;
				nk.speed = s;
				nk.sub = 0.3f * (1+i);
				nk.min = 1;
			}
		}if(ptn == 1){//yoko
			for (int i = 0; i < 3 + als.diff; i++) {
				GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[9].obj, transform.position - new Vector3 ( 0.64f * i, 0 , -2), transform.rotation);
				nk = ob.GetComponent<noko>();
				nk.lx = lx; nk.hx = hx; nk.ly = ly; nk.hy = hy;
				nk.speed = s;
				nk.sub = 0.2f * (1+i);
				nk.min = 1;
			}
		}if(ptn == 2){//sinkaiten
			// 3 - als.diff rows with two pieces each, one with min +1 and one with min -1; no rows
			// are made once als.diff reaches 3.
			for (int i = 0; i < 3 - als.diff; i++) {
				for(int na = 0;na<2;na++){
				GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[9].obj, transform.position - new Vector3 ( 0f, 0.64f * i , -2), transform.rotation);
				nk = ob.GetComponent<noko>();
				nk.lx = lx; nk.hx = hx; nk.ly = ly; nk.hy = hy;
				nk.speed = s;
				nk.sub = 0.33333334f * (i +1);
				nk.min = -1 + (2-na*2);
				}
			}
		}if(ptn == 3){//hansiko
			for (int i = 0; i < 2; i++) {
				GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[9].obj, transform.position - new Vector3 (0.48f * (-1 + (2 - i * 2)), 0 , -2), transform.rotation);
				nk = ob.GetComponent<noko>();
				nk.lx = lx; nk.hx = hx; nk.ly = ly; nk.hy = hy;
				nk.speed = s;
				nk.sub = 0.2f * (1+i);
				nk.min = 1;
			}
		}if(ptn == 4){//sakuad
			for (int i = 0; i < 2; i++) {
				GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[9].obj, transform.position - new Vector3 (0f,1.28f*i , -2), transform.rotation);
				nk = ob.GetComponent<noko>();
				nk.lx = lx; nk.hx = hx; nk.ly = ly; nk.hy = hy;
				nk.speed = s;
				nk.sub = 0.2f * (1+i);
				nk.min = 1;
			}
		}if(ptn == 5){//2kabe
			for (int i = 0; i < 1; i++) {
				// Also builds a wall at lx. The piece lands 0.16 inside it: for lx -0.32 (pattern
				// 6), the offset -(-0.32 + 0.16) puts it 0.16 to the right of this object.
				// Mathf.Sign returns 1 for 0.
				wal.walls(lx, 0f, 6, 6, true);
				GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[9].obj, transform.position - new Vector3 (lx-0.16f * Mathf.Sign(lx) ,0 , -2), transform.rotation);
				nk = ob.GetComponent<noko>();
				nk.lx = lx; nk.hx = hx; nk.ly = ly; nk.hy = hy;
				nk.speed = s;
				nk.sub = 0.2f * (1+i);
				nk.min = 1;
			}
		}if(ptn == 6){
			for (int i = 0; i < 3; i++) {
			GameObject ob = ObjectPool.instance.GetGameObject  
				(lists[9].obj, transform.position - new Vector3 (0f,1.28f*i , -2), transform.rotation);
			nk = ob.GetComponent<noko>();
			nk.lx = lx; nk.hx = hx; nk.ly = ly; nk.hy = hy;
			nk.speed = s;
			nk.sub = 0.3f * (1+i);
			nk.min = 1;
			}
		}if(ptn == 7){
			for (int i = 0; i < 2; i++) {
				for(int na = 0;na<2;na++){
				GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[9].obj, transform.position - new Vector3 ( 0f, 1.28f * i , -2), transform.rotation);
				nk = ob.GetComponent<noko>();
				nk.lx = lx; nk.hx = hx; nk.ly = ly; nk.hy = hy;
				nk.speed = s;
				nk.sub = 0.33333334f * (i +1);
				nk.min = -1 + (2-na*2);
				}
			}
		}
		if(ptn == 8){//sakuad
			for (int i = 0; i < 2; i++) {
				GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[9].obj, transform.position - new Vector3 (0.64f * (-1 + (2-i*2)), 0f, -2), transform.rotation);
				nk = ob.GetComponent<noko>();
				nk.lx = lx; nk.hx = hx; nk.ly = ly; nk.hy = hy;
				nk.speed = s;
				nk.sub = 0.2f * (1+i);
				nk.min = 1;
			}
		}
	}
	/// <summary>
	/// Spawns the lists[10] line_spark at this position minus (sx, 0, 0). yp, stp, rx, ptn, s and
	/// lv are copied onto its hy, stp, recx, ptn, speed and lv fields.
	/// </summary>
	void Floor(float yp, float stp, float sx, float rx, float s, int ptn, float lv){
		GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[10].obj, transform.position - new Vector3 (sx ,0 , 0), transform.rotation);
				fl = ob.GetComponent<line_spark>();
				fl.hy = yp;
				fl.stp = stp;
				fl.recx = rx;
				fl.ptn = ptn;
				fl.speed = s;
				fl.lv = lv;
	}
	/// <summary>
	/// Spawns the lists[11] pancher at this position minus (sx, sy) and copies ad, speed and actio
	/// onto its adx, sped and auto fields.
	/// </summary>
	void Panc(float sx, float sy, float ad, float speed, bool actio){
		GameObject ob = ObjectPool.instance.GetGameObject  
					(lists[11].obj, transform.position - new Vector3 (sx , sy, 0), transform.rotation);
				pun = ob.GetComponent<pancher>();
				pun.adx = ad;
				pun.sped = speed;
				pun.auto = actio;
	}
	
	
	/// <summary>
	/// Returns this spawner to ObjectPool once it exits a collider tagged destroyarea; other
	/// triggers are ignored.
	/// </summary>
	void OnTriggerExit2D(Collider2D c) {
		if(c.gameObject.tag == "destroyarea"){
			ObjectPool.instance.ReleaseGameObject (gameObject);
		}
	}
	
}
