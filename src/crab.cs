/*
 * Crawls around the outside of box colliders in mask and falls when unattached. Each frame
 * hakokoushin casts ahead for a wall and down for ground, caches that box's bounds in aa and picks
 * the face men; Move advances along the face in direction pow and turns corners, and Update writes
 * xp, yp and angle to the transform. When act is false or ge.ExistorActive() returns true, it
 * drops instead while getter tries to latch on below.
 */
using UnityEngine;
public class crab:MonoBehaviour{
	float xp;
		float yp;
	float angle;
	public Transform core;
	public int men;
		public int wallin;
		public bool act;
		RaycastHit hit;
		public LayerMask mask;
		[SerializeField]bool isEnable;
	public BoxCollider2D bc,bb,ba;
		public float  speed;
		RaycastHit2D isHit;
		RaycastHit2D isyo;
		bool once;
		public Vector2 ve;
	[SerializeField]int cnt;
	[SerializeField]GameObject ge;
		[SerializeField]float timer;
		[SerializeField]int kaisu;
		/// <summary>
		/// aa holds the latched box's edges widened by sizer: [0] top y, [1] right x, [2] bottom y,
		/// [3] left x. A 1x1 box at (0,0) with zero offset and sizer 0.1 gives 0.6, 0.6, -0.6,
		/// -0.6.
		/// </summary>
		float[] aa=new float[4];
		float g,tm,maxg;
		public float sizer,pow;
		void OnEnable(){
			ge=null;
			bc=null;bb=null;ba=null;
			cnt=0;
			act=false;
			maxg=-2;
			tm=0;
			xp=transform.position.x;
			yp=transform.position.y;
			// pow is the crawl direction along a face: 1 goes clockwise round the box, -1
			// anticlockwise; men 3 at enable starts it at -1.
			pow=1;
			angle=transform.rotation.z;
			if(men==0){
angle=0;
			}else if(men==1){
				angle=90;
				angle=270;
			}else if(men==2){
 angle=180;
			}else if(men==3){
				pow=-1;
			}
		}
		void getter(){
			if(!isEnable){return;}
			float vx=transform.lossyScale.x*0.001f;
			isHit=Physics2D.BoxCast(core.position,Vector2.one*vx,0,-transform.up,0.05f,mask);
			if(isHit){
				if(!act){ge=isHit.collider.gameObject;
			bc=isHit.collider.GetComponent<BoxCollider2D>();
			aa[0]=isHit.collider.gameObject.transform.position.y+bc.size.y/2+bc.offset.y+sizer;
			aa[1]=isHit.collider.gameObject.transform.position.x+bc.size.x/2+bc.offset.x+sizer;
			aa[2]=isHit.collider.gameObject.transform.position.y-bc.size.y/2+bc.offset.y-sizer;
			aa[3]=isHit.collider.gameObject.transform.position.x-bc.size.x/2+bc.offset.x-sizer;
			xp=transform.position.x;
			yp=transform.position.y;
			men=0;
			act=true;	
			tm=0;
			g=0;
				}
			}
		}
		void hakokoushin(){
		// A 0.07 ray along the crawl direction finds a wall ahead; the wider box cast below finds
		// ground.
		isyo=Physics2D.Raycast(core.position,transform.right*pow,0.07f,mask);
			float vx=transform.lossyScale.x*0.08f;
			isHit=Physics2D.BoxCast(core.position,Vector2.one*vx,0,-transform.up,0.1f,mask);
			if(isyo){
				act=true;
				ba=isyo.collider.GetComponent<BoxCollider2D>();
				aa[0]=isyo.collider.gameObject.transform.position.y+ba.size.y/2+ba.offset.y+sizer;
			aa[1]=isyo.collider.gameObject.transform.position.x+ba.size.x/2+ba.offset.x+sizer;
			aa[2]=isyo.collider.gameObject.transform.position.y-ba.size.y/2+ba.offset.y-sizer;
				aa[3]=isyo.collider.gameObject.transform.position.x-ba.size.x/2+ba.offset.x-sizer;
				// A wall moves it onto the wall's facing side: with pow=1 heading right on top
				// (men 0), men becomes -1, wraps to 3, and it climbs the left side from aa[3].
				men-=1*(int)pow;
				if(men<0){
					men=3;
				}else if(men>3){
					men=0;
				}
				if(men==0){
					xp+=0.05f*pow;
					yp=aa[0];
					angle=0;
				}else if(men==1){
						yp-=0.05f*pow;
					xp=aa[1];
					angle=270;
				}else if(men==2){
					xp-=0.05f*pow;
					yp=aa[2];
					angle=180;
				}else if(men==3){
					yp+=0.05f*pow;
					xp=aa[3];
					angle=90;
				}
				act=true;
				// kaisu counts wall hits less than 0.08 s apart and resets otherwise.
				if(timer<0.08f){kaisu++;}else{kaisu=0;}
				timer=0;
				tm=0;
				g=0;
			}
			if(isHit){
				if(act){
					act=true;		
					ge=isHit.collider.gameObject;bb=bc;
					bc=isHit.collider.GetComponent<BoxCollider2D>();
			// Bounds are recomputed only when the ground collider changes, so those just taken
			// from a wall survive while the ground stays the same.
			if(bc!=bb){
			aa[0]=isHit.collider.gameObject.transform.position.y+bc.size.y/2+bc.offset.y+sizer;
			aa[1]=isHit.collider.gameObject.transform.position.x+bc.size.x/2+bc.offset.x+sizer;
			aa[2]=isHit.collider.gameObject.transform.position.y-bc.size.y/2+bc.offset.y-sizer;
			aa[3]=isHit.collider.gameObject.transform.position.x-bc.size.x/2+bc.offset.x-sizer;
			}
				}else{ge=isHit.collider.gameObject;
			bc=isHit.collider.GetComponent<BoxCollider2D>();
			aa[0]=isHit.collider.gameObject.transform.position.y+bc.size.y/2+bc.offset.y+sizer;
			aa[1]=isHit.collider.gameObject.transform.position.x+bc.size.x/2+bc.offset.x+sizer;
			aa[2]=isHit.collider.gameObject.transform.position.y-bc.size.y/2+bc.offset.y-sizer;
			aa[3]=isHit.collider.gameObject.transform.position.x-bc.size.x/2+bc.offset.x-sizer;
			xp=transform.position.x;
			yp=transform.position.y;
			men=0;
			act=true;
						tm=0;
						g=0;
				}	
				Debug.Log("ooo");
			}else{
				act=false;
			}
		}
		void Update(){ 
			timer+=Time.deltaTime;
			hakokoushin();
			
				
			if(act){MoveSeigen();Move();
			transform.rotation=Quaternion.Euler(0,0,angle);
			transform.position=new Vector2(xp,yp);
			}
			
				if(ge.ExistorActive()||!act){
					act=false;
					// Fall speed g grows by 1 per second down to maxg, which OnEnable sets to -2.
					g+=Time.deltaTime*-1;
					if(g<=maxg){g=maxg;}
				Debug.Log("AA");
				transform.position+=new Vector3(0,g*Time.deltaTime);
				men=0;				transform.rotation=Quaternion.Euler(0,0,000);
				getter();
			}else{
				act=true;
			}
				
		}
	void MoveSeigen(){
			ve=transform.position;
			ve.x=Mathf.Clamp(ve.x,aa[3],aa[1]);
			ve.y=Mathf.Clamp(ve.y,aa[2],aa[0]);
		transform.position=ve;
		}
		void Move(){
			if(men==0){
				xp+=Time.deltaTime*speed*pow;
				yp=aa[0]-sizer;
				angle=0;
			}else if(men==1){
					yp-=Time.deltaTime*speed*pow;
				xp=aa[1]-sizer;
				angle=270;
			}else if(men==2){
				xp-=Time.deltaTime*speed*pow;
				yp=aa[2]+sizer;
				angle=180;
			}else if(men==3){
				yp+=Time.deltaTime*speed*pow;
				xp=aa[3]+sizer;
				angle=90;
			}
			if(bc!=bb){
				cnt=0;
			}
			// Once cnt reaches two frames past an edge of the same box, it turns onto the
			// adjoining face; past the right edge (xp>aa[1]) it switches to men 1 and crawls down
			// that side.
			if(cnt>=2&&bc==bb){
					
				if(xp>aa[1]){
					angle=270;
					men=1;
					xp=aa[1]-sizer;
				}else if(yp>aa[0]){
					yp=aa[0]-sizer;
					men=0;
					angle=0;
				}else if(xp<aa[3]){
					xp=aa[3]+sizer;
					men=3;
					angle=90;
				}else if(yp<aa[2]){
					yp=aa[2]+sizer;
					men=2;
					angle=180;
				}else{
					}
				cnt=0;
			}else if(cnt<2&&bc==bb){
				if(xp>aa[1]){
					cnt++;
				}else if(yp>aa[0]){cnt++;}
				else if(xp<aa[3]){cnt++;}
				else if(yp<aa[2]){cnt++;}
			}
		}
}
