/*
 * A simpler crawler that moves its Rigidbody2D round the outside of a box below it. While
 * unattached, Update drops it with growing speed and calls getter until a downward cast finds a
 * box, whose widened edges go into aa; once attached, Move slides along face kaku, Kakudo turns
 * kaku and rotation when the position passes an edge, and getter rechecks along the new down
 * direction, detaching when nothing is found.
 */
using UnityEngine;
public class crab_2:MonoBehaviour{
	public Transform core;
	float xp,yp;
	RaycastHit hit;
	public LayerMask mask;
	[SerializeField]bool isEnable;
		public float  speed;
		[SerializeField]RaycastHit2D isHit;
		RaycastHit2D isyo;
	[SerializeField]bool act;
	[SerializeField]GameObject ge;
float[] aa=new float[4];
int kaku;
		float angle;
		float g;
		float tm;
		[SerializeField]float sizer;
		[SerializeField]float maxg;
		Rigidbody2D rgd;
		public Vector2 ve;
		void Awake(){
			rgd=GetComponent<Rigidbody2D>();
		}
		void OnEnable(){
			g=0;tm=0;
		}
		void getter(){
			if(!isEnable){return;}
			float vx=transform.lossyScale.x*0.001f;
			isHit=Physics2D.BoxCast(core.position,Vector2.one*vx,0,-transform.up,0.05f,mask);
			if(isHit){
			BoxCollider2D bc=isHit.collider.GetComponent<BoxCollider2D>();
			aa[0]=isHit.collider.gameObject.transform.position.y+bc.size.y/2+bc.offset.y+sizer;
			aa[1]=isHit.collider.gameObject.transform.position.x+bc.size.x/2+bc.offset.x+sizer;
			aa[2]=isHit.collider.gameObject.transform.position.y-bc.size.y/2+bc.offset.y-sizer;
			aa[3]=isHit.collider.gameObject.transform.position.x-bc.size.x/2+bc.offset.x-sizer;
				ge=isHit.collider.gameObject;
				act=true;	tm=0;
			g=0;
			}else{
				act=false;
			}
		}
		void Move(){
			if(!act){return;}
			// kaku 0..3 are top, right, bottom, left; each case steps along the face, then pins
			// the other axis sizer inside the widened edge, back on the box's surface.
			switch(kaku){
				case 0:
				rgd.position+=new Vector2(1,0)*Time.deltaTime*speed;
				rgd.position=new Vector2(rgd.position.x,aa[0]-sizer);
				break;
				case 1:
				rgd.position+=new Vector2(0,-1)*Time.deltaTime*speed;
				rgd.position=new Vector2(aa[1]-sizer,rgd.position.y);
				break;
				case 2:
				rgd.position+=new Vector2(-1,0)*Time.deltaTime*speed;
				rgd.position=new Vector2(rgd.position.x,aa[2]+sizer);
				break;
				case 3:
				rgd.position+=new Vector2(0,1)*Time.deltaTime*speed;
				rgd.position=new Vector2(aa[3]+sizer,rgd.position.y);
				break;
				}
			// Kakudo adjusts only these copies; what reaches the object is kaku and the rotation.
			xp=transform.position.x;yp=transform.position.y;
			Kakudo();
			getter();
		}
		void Kousin(){
			switch(kaku){
				case 0:
				if(transform.position.x<=aa[1]){
					if(transform.position.x>aa[1]-sizer){
					getter();
					}
				}
				break;
				case 1:
				if(transform.position.y>=aa[2]){
					if(transform.position.y<aa[2]+sizer){
					getter();
				}
				}
				break;
			}
		}
		void Kakudo(){
			if(xp>aa[1]){
				angle=270;
				kaku=1;
				xp=aa[1]-sizer;
			}else if(yp>aa[0]){
				yp=aa[0]-sizer;
				kaku=0;
				angle=0;
			}else if(xp<aa[3]){
				xp=aa[3]+sizer;
				kaku=3;
				angle=90;
			}else if(yp<aa[2]){
				yp=aa[2]+sizer;
				kaku=2;
				angle=180;
			}
			transform.rotation=Quaternion.Euler(0,0,angle);
		}
		void Seigen(){
			ve=transform.position;
			ve.x=Mathf.Clamp(ve.x,aa[1],aa[3]);
			ve.y=Mathf.Clamp(ve.y,aa[0],aa[2]);
			transform.position=ve;
		}
		void Update(){ 
			if(!act){
				act=false;
				g+=Time.deltaTime*-1;
				// g falls by 1 per second until it reaches maxg.
				if(g<=maxg){g=maxg;}
				transform.position+=new Vector3(0,g*Time.deltaTime);
				kaku=0;transform.rotation=Quaternion.Euler(0,0,000);
				getter();
			}else{
				Move();
			}
		}}
