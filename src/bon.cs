using UnityEngine;
using System.Collections;
/// <summary>
/// Pooled enemy that drifts toward the player with a vertical bob; after a "soul" hit it speeds up,
/// and an "atk" hit then empties its hp so it swaps itself for a bomb.
/// </summary>
public class bon:MonoBehaviour{
	public Sprite[]imgs;
	SpriteRenderer spr;
	public GameObject bomb;
	enemy_hp enem;
	bool burst;
	public float speed;
	float timerk;
	public float haba,slow;
	float dash;
	AudioSource ads;
	Vector4 col;
	string lastTag;
	void Awake(){
		ads=GetComponent<AudioSource>();
		enem=GetComponent<enemy_hp>();
		spr=GetComponent<SpriteRenderer>();
		col=spr.color;
	}
	void OnEnable(){
		// Pooled objects keep their fields, so the burst state, speed factor and tint are reset on
		// every reuse.
		burst=false;dash=1;
		spr.color=col;
		StartCoroutine("Anim");
	}
	void Update(){
		timerk+=haba*Time.deltaTime;
		Vector3 pos=als.plrt.position;
		Vector3 po=pos-transform.position;
		po=po.normalized;
		// The bob is a sine of timerk, which grows by haba per second; slow*80 sets its height and
		// speed*dash the chase speed.
		transform.position+=po*speed*dash*Time.deltaTime+new Vector3(0,Mathf.Sin(timerk*1)*slow*Time.deltaTime*80);
		transform.position=new Vector3(transform.position.x,transform.position.y,0);
		if(transform.position.x>=pos.x){transform.localScale=new Vector3(1,1,1);}
		else{transform.localScale=new Vector3(-1,1,1);}
		// A bomb replaces the enemy only once it has burst and its hp has run out; burst is cleared
		// first so OnDisable does not place a second bomb.
		if(burst&&enem.hp<=0){ObjectPool.instance.GetGameObject(bomb,transform.position,transform.rotation);
			burst=false;
			ObjectPool.instance.ReleaseGameObject(this.gameObject);
			}
	}
	void OnDisable(){
		if(burst&&enem.hp<=0&&lastTag!="soul"){ObjectPool.instance.GetGameObject(bomb,transform.position,transform.rotation);
			ObjectPool.instance.ReleaseGameObject(this.gameObject);
			}
	}
	void OnTriggerEnter2D (Collider2D c) {
		// Only the first soul hit counts: it adds 5 hp, doubles the chase speed and plays the
		// sound once.
		if(c.gameObject.tag=="soul"&&!burst){enem.hp+=5;
			burst=true;
			dash=2;
			ads.PlayOneShot(ads.clip);
		}
		// Once burst, any attack hit sets hp to zero, whatever hp the soul hit added.
		if(c.gameObject.tag=="atk"&&burst){
			enem.hp=0;
			}
		// lastTag keeps the last tag that touched it; OnDisable skips the bomb when that tag was
		// "soul".
		if((c.gameObject.tag=="atk")||(c.gameObject.tag=="soul")||(c.gameObject.tag=="player")){
			lastTag=c.gameObject.tag;
		}
	}
	IEnumerator Anim (){
		WaitForSeconds wait=new WaitForSeconds(0.001f);
		WaitForSeconds wait_2=new WaitForSeconds(0.02f);
		for(;;){
			if(!burst){
			// Idle frames 0-3, each held for four short waits, and the hold stops early as soon as
			// burst turns true.
			for(int i=0;i<4;i++){spr.sprite=imgs[i];
				for(int k=0;k<4;k++){if(burst){break;}
				yield return wait;
				}
			}
			}else{
				for(int i=4;i<8;i++){spr.sprite=imgs[i];
					// i%2 alternates 0 and 0.5, so frames 5 and 7 are brightened by 0.5 per
					// channel and the sprite flashes.
					float dd=(i%2)*0.5f;
					spr.color=new Vector4(col.x+dd,col.y+dd,col.z+dd,1);
					yield return wait_2;
				}
			}
		}
	}
}
