/*
 * Drives a pooled bomb that crawls along the faces of box colliders found by casts against mask,
 * falls when it loses support, and explodes near a target. aa holds the padded edges of the
 * current box, and men picks the face being walked (0 top, 1 right, 2 bottom, 3 left). pow sets
 * which way round the box it goes. Update either arms the bomb within poasi of als.plrt or runs
 * MoveSeigen then Move; while act is false it falls and calls getter. The activer coroutine
 * animates the bomb, then spawns gege and releases itself to ObjectPool.
 */
using UnityEngine;
using System.Collections;

public class dark_bomb : MonoBehaviour {
    private float xp;
    private float yp;
    private float angle;
    public Transform core;
    public int men;
    public int wallin;
    public bool act;
    RaycastHit hit;
    public LayerMask mask;
    [SerializeField]
    bool isEnable;
    public BoxCollider2D	bc;
    public BoxCollider2D	bb;
    public BoxCollider2D	ba;
    public float speed;
    private RaycastHit2D isHit;

    private RaycastHit2D isyo;
    private bool once;

    public Vector2 ve;

    private Vector2 nov=new Vector2(100,100);
    private Vector2 pasv;
    private float g;
    private float tm;
    private float maxg;
    public float sizer;
    public float pow;

    public float poasi;

    [SerializeField]
    private GameObject ge;

    private SpriteRenderer spr;
    public Sprite[] sss;
    bool bomber;
    /// <summary>
    /// Sprite colour captured in Awake; OnEnable restores it and the explosion flash brightens from
    /// it.
    /// </summary>
    Vector4 col;

    public GameObject gege;
    /// <summary>
    /// Padded box edges: [0] top y plus sizer, [1] right x plus sizer, [2] bottom y minus sizer,
    /// [3] left x minus sizer, each from position, half size and offset. For example, a box at y 2
    /// with size.y 1, offset 0 and sizer 0.1 gives aa[0] 2.6 and aa[2] 1.4.
    /// </summary>
    float[] aa = new float[4];

    IEnumerator crtn;

    
    void Awake(){
        spr=GetComponent<SpriteRenderer>();
        col = spr.color;
        crtn=activer();
    }

	void OnEnable () {
        ge=null;bc=null;bb=null;ba=null;
        ge = null;
        bomber=false;
        act=false;
        maxg=-2;
        tm=0;
        xp=transform.position.x;
        yp=transform.position.y;
        pow = 1;
        angle=transform.rotation.eulerAngles.z;
        // men, as left by the inspector or the last run, picks the start angle; for men 3 the
        // transform's own angle is kept and pow becomes -1, reversing travel.
        if(men == 0){
            angle =0;
        }else if(men ==1){
            angle =90;
            angle =270;
        }else if(men ==2){
            angle =180;
        }else if(men ==3){
            pow = -1;
        }
        spr.color = col;
        StartCoroutine(crtn);
	}

    void OnDisable() {
        StopCoroutine(crtn);
    }

    void HakoHani() {
        if (!isEnable) return;
        float ss =(transform.lossyScale.x*0.01f);
        isHit =Physics2D.BoxCast(core.position,Vector2.one * ss,0f, -transform.up,
            0.1f, mask);
        if (isHit) {
            ge=isHit.collider.gameObject;
            bc =isHit.collider.GetComponent<BoxCollider2D>();
            aa[0] =isHit.collider.gameObject.transform.position.y
                +bc.size.y/2+bc.offset.y + sizer;
            aa[1]=isHit.collider.gameObject.transform.position.x
                +bc.size.x/2+bc.offset.x + sizer;
            aa[2]=isHit.collider.gameObject.transform.position.y
                -bc.size.y/2+bc.offset.y - sizer;
            aa[3]=isHit.collider.gameObject.transform.position.x
                -bc.size.x/2+bc.offset.x - sizer;

            if (transform.rotation.z == 0) {
                men=0;
                angle=0;
            }else if (transform.rotation.z == 270) {
                men=1;
                angle=270;
            } else if (transform.rotation.z == 180){
                men=2;
                angle=180;
            }else if (transform.rotation.z == 90) {
                men=3;
                angle=90;
            }
            act=true;
            tm = 0;
            g =0;
        } else {         
        }
    }

    /// <summary>
    /// Looks for ground while falling with a tiny box cast (0.001 of x scale) reaching 0.05 below
    /// core. On a hit it stores the box, rebuilds aa, takes the current position as xp and yp,
    /// selects the top face and sets act, so Update switches to crawling.
    /// </summary>
    void getter() {
        if (!isEnable) return;
        float ss =(transform.lossyScale.x * 0.001f);
        isHit =Physics2D.BoxCast(core.position,Vector2.one * ss,0f, -transform.up,
            0.05f, mask);
        if (isHit) {
            ge=isHit.collider.gameObject;
            bc =isHit.collider.GetComponent<BoxCollider2D>();
            aa[0] =isHit.collider.gameObject.transform.position.y
                +bc.size.y/2+bc.offset.y + sizer;
            aa[1]=isHit.collider.gameObject.transform.position.x
                +bc.size.x/2+bc.offset.x + sizer;
            aa[2]=isHit.collider.gameObject.transform.position.y
                -bc.size.y/2+bc.offset.y - sizer;
            aa[3]=isHit.collider.gameObject.transform.position.x
                -bc.size.x/2+bc.offset.x - sizer;

            xp=transform.position.x;
            yp=transform.position.y;
            men=0;
                
            act=true;
            tm = 0;
            g =0;
            
        }
    }

    /// <summary>
    /// Runs each crawling frame from MoveSeigen. A 0.07 ray along transform.right times pow finds a
    /// box ahead and turns onto it. A box cast 0.1 down tracks the box underfoot and rebuilds aa
    /// only when that box changes.
    /// </summary>
    void hakokoushin (){
        isyo =Physics2D.Raycast(core.position,transform.right * pow,
            0.07f, mask);
       
        float ssc =(transform.lossyScale.x * 0.04f);

        isHit =Physics2D.BoxCast(core.position,Vector2.one * ssc ,0f, -transform.up,
           0.1f,mask);
        if (isyo) {
            ba =isyo.collider.GetComponent<BoxCollider2D>();
            aa[0] =isyo.collider.gameObject.transform.position.y
                + ba.size.y / 2 + ba.offset.y + sizer;
            aa[1]=isyo.collider.gameObject.transform.position.x
                + ba.size.x / 2 + ba.offset.x + sizer;
            aa[2]=isyo.collider.gameObject.transform.position.y
                - ba.size.y / 2 + ba.offset.y - sizer;
            aa[3]=isyo.collider.gameObject.transform.position.x
                - ba.size.x / 2 + ba.offset.x - sizer;
            
            // Steps men back by pow with wrap-around. For example, walking right on a top face
            // (men 0, pow 1) gives -1, which wraps to 3, so it climbs the new box's left face;
            // with pow -1, 3 becomes 4, which wraps to 0.
            men -= 1 * (int)(pow);
            if (men < 0) {men=3;
            } else if ( men >3) {
                men=0;
            }
            
            if (men == 0) {
                xp +=0.05f*pow;
                yp =aa[0];
                angle=0;
            } else if (men==1) {
                yp -=0.05f*pow;
                xp = aa[1];
                angle=270;
            } else if (men==2) {
                xp -=0.05f*pow;
                yp =aa[2];
                angle=180;
            } else if (men==3) {
                yp +=0.05f*pow;
                xp =aa[3];
                angle=90;
            }

            act = true;
            tm = 0;
            g =0;
        }
        
        
       
        if (isHit) {
            ge=isHit.collider.gameObject;
            // bb keeps the previous box, so Move can restart its corner count when the box
            // underfoot changes.
            bb= bc;
            bc =isHit.collider.GetComponent<BoxCollider2D>();
            if (bc != bb) {
                aa[0] =isHit.collider.gameObject.transform.position.y
                    +bc.size.y/2+bc.offset.y + sizer;
            aa[1]=isHit.collider.gameObject.transform.position.x
                +bc.size.x/2+bc.offset.x + sizer;
            aa[2]=isHit.collider.gameObject.transform.position.y
                -bc.size.y/2+bc.offset.y - sizer;
            aa[3]=isHit.collider.gameObject.transform.position.x
                -bc.size.x/2+bc.offset.x - sizer;
            }
            Debug.Log("ooo");
        } else {
            
        }
    }
    
    /// <summary>
    /// Overlapping a trigger tagged wall keeps act true; leaving it clears act, and Update then
    /// starts the fall.
    /// </summary>
    void OnTriggerStay2D(Collider2D c) {
        if (c.gameObject.tag =="wall") {
            act=true;
        }
        
    }
    void OnTriggerExit2D(Collider2D c) {
        if (c.gameObject.tag == "wall") {
            act=false;
        }
    }

    /// <summary>
    /// While idle, it shows sprites 0 to 3 every 0.05 s. Once bomber is set, it shows sprites 4 to
    /// 7 and then eleven more steps, all 0.03 s apart, for about 0.45 s; odd steps lift each colour
    /// channel by 0.5 at full alpha. Then gege is spawned here and the bomb returns to the pool, so
    /// sss needs eight sprites.
    /// </summary>
    IEnumerator activer() {
        WaitForSeconds wait =new WaitForSeconds(0.03f);
        WaitForSeconds wait_2 =new WaitForSeconds(0.05f);
        while (true) {
            if (bomber) {
                for (int i=4;i<8;i++) {
                    spr.sprite = sss[i];
                    yield return wait;
                    spr.color=new Vector4(col.x +(i%2)*0.5f,col.y +(i%2)*0.5f,col.z +(i%2)*0.5f,1);
                }
                for (int i=1;i<12;i++) {
                    spr.color=new Vector4(col.x+(i%2)*0.5f ,col.y+(i%2)*0.5f ,col.z +(i%2)*0.5f,1);
                    yield return wait;
                    
                }
                yield return null;
                ObjectPool.instance.GetGameObject(gege,transform.position,
                    Quaternion.Euler(0,0,0));
                ObjectPool.instance.ReleaseGameObject(gameObject);
                yield return null;
            }else {
                for (int i=0;i<4;i++) {
                    spr.sprite = sss[i];
                    yield return wait_2;
                }
            }
        }
    }
    
    /// <summary>
    /// Once within poasi the bomb stops and arms; otherwise MoveSeigen must run before Move so aa
    /// matches the current box.
    /// </summary>
    void Update () {
        if (act) {
            if (Vector2.Distance(transform.position,als.plrt.position)<poasi) {
                bomber=true;
                transform.position=transform.position;
            }else {
            MoveSeigen();
            Move ();
            }
        }
        // While falling, g drops by 1 per second down to maxg (-2), so it falls at 1 unit per
        // second after 1 s and at 2 from 2 s on. Rotation and men reset to the top face, and
        // getter is retried each frame.
        if (ge.ExistorActive()||act==false) {
           
            act=false;
            
            g += Time.deltaTime * (-1);
            if (g <= maxg) {g = maxg;}
            transform.position += new Vector3 (0,g*Time.deltaTime);
            men = 0;
            transform.rotation = Quaternion.Euler(0, 0, 0);
            getter();
            }else {
                act = true;
            }
		    
	}

    /// <summary>
    /// Refreshes aa, then clamps the current position into the rectangle from aa[3] to aa[1] and
    /// from aa[2] to aa[0].
    /// </summary>
    void MoveSeigen() {
        ve =transform.position;                     
        hakokoushin();
        ve.x = Mathf.Clamp(ve.x,(aa[3]),(aa[1]));
        ve.y = Mathf.Clamp(ve.y,(aa[2]),(aa[0]));
        transform.position = ve;
    }

   /// <summary>
   /// Applies the angle and xp, yp from the previous step, then advances along the face at speed
   /// times pow per second, pinning the other coordinate onto the face.
   /// </summary>
   void Move () {
       transform.rotation = Quaternion.Euler(0, 0, angle);
       transform.position = new Vector2(xp,yp);

        if (men == 0) {
            xp +=Time.deltaTime*speed*pow;
            yp =aa[0]-sizer;
            angle=0;
        } else if (men==1) {
            yp -=Time.deltaTime*speed*pow;
            xp = aa[1]-sizer;
            angle=270;
        } else if (men==2) {
            xp -=Time.deltaTime*speed*pow;
            yp =aa[2]+sizer;
            angle=180;
        } else if (men==3) {
            yp +=Time.deltaTime*speed*pow;
            xp =aa[3]+sizer;
            angle=90;
        }
               if (bc !=bb) {
            cnt=0;
        }
        // A corner is taken only after two checks found the position past an edge of the same box.
        // For example, moving right on a top face, two frames with xp beyond aa[1] raise cnt to 2,
        // and the third switches to the right face heading down.
        if (cnt >= 2 && bc == bb) {
            if (xp > aa[1]) {
                angle=270;
                men=1;
                xp = aa[1]-sizer;
            } else if (yp > aa[0]) {
                yp = aa[0]-sizer;
                men=0;
                angle=0;
            } else if ( xp < aa[3]) {
                xp = aa[3]+sizer;
                men=3;
                angle=90;
            } else if (yp < aa[2]) {
                yp = aa[2]+sizer;
                men=2;
                angle=180;
            }
            cnt=0;
        } else if (cnt < 2 && bc ==bb) {
            if (xp > aa[1]) {
                cnt+=1;
            } else if (yp > aa[0]) {
                cnt+=1;
            } else if ( xp < aa[3]) {
                cnt+=1;
            } else if (yp < aa[2]) {
                cnt+=1;
            }
        }
        
    }
    int cnt=0;
}
