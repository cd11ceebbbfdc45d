/*
 * Chases a point beside the als.plrt transform and, on a looping coroutine, animates and fires a
 * pooled projectile. Update eases the target (xvc, yvc) toward that point and clamps the position
 * to camera bounds; FixedUpdate moves the rigidbody to the target; ff, set by which side of the
 * target it stands on, flips both the sprite and the shot.
 */
using UnityEngine;
using System.Collections;
public class boxer:MonoBehaviour{
	float p;
	int act;
	Vector3 vec;
	float xvc,yvc,pow;
	float tm;
	Rigidbody2D rgd;
	float ff;
	SpriteRenderer spr;
	public Sprite[] ss;
	Vector4 col;
	Vector3 min,max,pos;
	public GameObject tama;
	void Awake(){
		rgd=GetComponent<Rigidbody2D>();
		spr=GetComponent<SpriteRenderer>();
		col=spr.color;	
		// Built once, so enabling again resumes this same enumerator from where OnDisable stopped
		// it instead of starting a fresh cycle.
		crtn=Rootin();
	}
	System.Collections.IEnumerator crtn;
	void OnEnable(){
		StartCoroutine(crtn);
		act=UnityEngine.Random.Range(0,2);
		// The target x sits 0.64 to the side matching the sign of the object's own y; at y=-3, p
		// is -0.64.
		p=0.64f*(1*Mathf.Sign(transform.position.y));
		xvc=Mathf.Lerp(transform.position.x,als.plrt.position.x+p,0.4f);
				yvc=Mathf.Lerp(transform.position.y,als.plrt.position.y,0.4f);	
		rgd.isKinematic=false;
	}
	void OnDisable(){
		StopCoroutine(crtn);	
		rgd.velocity=Vector2.zero;	
		rgd.isKinematic=true;
	}
	void FixedUpdate(){
		rgd.MovePosition(new Vector2(xvc,yvc));
	}
	void Update(){
		yvc=Mathf.Lerp(transform.position.y,als.plrt.position.y,0.1f);		
		tm+=Time.deltaTime*1;
		if(act>=0){
		xvc=Mathf.Lerp(transform.position.x,als.plrt.position.x+p,0.2f);
		}else{	
			xvc=Mathf.SmoothStep(transform.position.x,als.plrt.position.x+p,0.2f);
		}
		if(transform.position.x>=als.plrt.position.x){
			transform.localScale=new Vector3(-1,1,1);
			ff=-1;		
		}else{	
			transform.localScale=new Vector3(1,1,1);		
			ff=1;
		}	
		MoveSys();
	}
	void MoveSys(){
		// World bounds come from viewport x 0..1 and y -1..2, so it can leave the view by a screen
		// height above or below but not sideways.
		min=Camera.main.ViewportToWorldPoint(new Vector3(-0,0-1));
		max=Camera.main.ViewportToWorldPoint(new Vector3(1,1+1));
		pos=transform.position;
		pos.x=Mathf.Clamp(pos.x,min.x,max.x);
		pos.y=Mathf.Clamp(pos.y,min.y,max.y);
		transform.position=pos;
	}
	IEnumerator Rootin(){
		WaitForSeconds wait=new WaitForSeconds(0.1f);
		WaitForSeconds wait_2=new WaitForSeconds(1f);
		for(;;){
		for(int k=0;k<3;k++){
			for(int i=0;i<4;i++){spr.sprite=ss[i];
				yield return wait;
			}
		}
		spr.sprite=ss[4];yield return wait;
		spr.sprite=ss[5];yield return wait;
		// Eleven 0.03 s steps alternate the base color and one 0.5 brighter; i=10 is even, so the
		// flash ends on the base color.
		for(int i=0;i<11;i++){
		float tt=i%2f;
		float ll=tt*0.5f;
		spr.color=new Vector4(col.x+ll,col.y+ll,col.z+ll,1);
		yield return new WaitForSeconds(0.03f);}
		se_tarminal.setmnl.Sounds(0);
		// The shot travels 2 units per second toward the side ff faces.
		GameObject ta=ObjectPool.instance.GetGameObject(tama,transform.position,transform.rotation);
		Rigidbody2D trgd=ta.gameObject.GetComponent<Rigidbody2D>();
		trgd.velocity=new Vector3(ff*2,0,0);
		ta.transform.localScale=new Vector3(ff,1,1);
		spr.sprite=ss[6];yield return wait;
		spr.sprite=ss[7];yield return wait_2;
		}
	}
}
