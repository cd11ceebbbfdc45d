using UnityEngine;
using UnityEngine.UI;
//円の直径を求める
public class blaze_spark : MonoBehaviour
{
    public ParticleSystem slpl;
    public ParticleSystemRenderer psr;
    CircleCollider2D cir;      //あたり判定
    BoxCollider2D boc;
    bool act;    //径を広げるか
    public float rad; //射程距離
    public GameObject blazer; //範囲
    float tm;   //タイム
    public bool omake;
    private Vector2 sz;//初期スケールを代入
    private Vector2 of;//初期オフセットを代入
    private float leg;//レンジ初期値
    /// <summary>
    /// The omake setting picks the collider kind. It must match the attached component, or the
    /// other field stays null.
    /// </summary>
    private void Awake() {
        if(omake){
            cir = GetComponent<CircleCollider2D>();
        }else{
            boc = GetComponent<BoxCollider2D>();
            // The base size, offset and length are captured once, so each enable extends from the
            // prefab values instead of compounding.
            sz = boc.size;
            of = boc.offset;
            ParticleSystem.ShapeModule shape = slpl.shape;
            leg = shape.length;
        }
    }

    void OnEnable()
    {
        act = false;
        if(omake){
            cir.enabled = true;
            cir.radius = rad+als.skl_n[0];
            ParticleSystem.ShapeModule shape = slpl.shape;
            shape.radius = cir.radius;
        }else{
            // Growing the box by skl_n[0] and shifting it down by half that amount moves only one
            // end. For example, size y 1 with skl_n[0] 0.5 gives 1.5, with the offset moved down
            // by 0.25.
            boc.size = new Vector2(sz.x, sz.y + als.skl_n[0]);
            boc.offset = new Vector2(of.x, of.y - als.skl_n[0] / 2);
            ParticleSystem.ShapeModule shape = slpl.shape;
            shape.length = leg + als.skl_n[0];
            psr.pivot = new Vector3(0, 5.72f + als.skl_n[0], 0);
        }
        tm = 0f;
    }
    void Update()
    {
        ParticleSystem.ShapeModule shape = slpl.shape;
        tm += Time.deltaTime * 3;
        if(slpl.isStopped){
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D c){
        //先端から射程まで当たったら
        if(c.gameObject.tag=="enemy"&&!omake){
            ObjectPool.instance.GetGameObject(blazer, c.transform.position, transform.rotation);
        }
    }
}
