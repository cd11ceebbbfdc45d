/*
 * Moves four children outward along the diagonals, one in each quadrant, with SmoothStep on tm. At
 * the same time it shrinks their collider and particle shape radius from 0.32 plus als.skl_n[0]
 * down to 0.1. The object goes back to the pool once prs[0] stops. Update indexes thn[0] to
 * thn[3], so thn needs at least four entries.
 */
using UnityEngine;
using UnityEngine.UI;
//円の直径を求める
public class blaze_thunder : MonoBehaviour
{
    public GameObject[] thn;
    ParticleSystem[] prs;       //発射場所
    CircleCollider2D[] cir;       //あたり判定
    float tm;   //タイム
    [SerializeField]
    private float xp;          //射程距離
    [SerializeField]
    private float speed;
    [SerializeField]
    private float rad;          //半径

    private void Awake() {
        prs = new ParticleSystem[thn.Length];
        cir = new CircleCollider2D[thn.Length];
        for(int i =0;i<thn.Length;i++){
            prs[i] = thn[i].GetComponent<ParticleSystem>();
            cir[i] = thn[i].GetComponent<CircleCollider2D>();
        }
    }
    void OnEnable()
    {
        tm = 0f;
        // Update overwrites rad on its first frame, so this value only lasts until then.
        rad = als.rngp;
        for(int i =0;i<thn.Length;i++){
            thn[i].SetActive(true);
        }
        // This is the end offset on each axis. With skl_n[0] at 0.3 it is 1.0, so thn[0] ends at
        // (1, 1).
        xp = 0.7f + als.skl_n[0];
    }
    void Update()
    {
        // Shape modules are structs that write through to their particle system, so setting radius
        // on these copies changes the live emitters.
        ParticleSystem.ShapeModule shape00 = prs[0].shape;
        ParticleSystem.ShapeModule shape01 = prs[1].shape;
        ParticleSystem.ShapeModule shape02 = prs[2].shape;
        ParticleSystem.ShapeModule shape03 = prs[3].shape;
        // SmoothStep clamps tm to 1, so with speed 2 the motion ends after 0.5 s and the children
        // then hold their places.
        tm += Time.deltaTime * speed;
        thn[0].transform.localPosition = new Vector3(Mathf.SmoothStep(0, xp, tm), Mathf.SmoothStep(0, xp, tm), 0);
        thn[1].transform.localPosition = new Vector3(Mathf.SmoothStep(0, xp, tm), Mathf.SmoothStep(0, -xp, tm), 0);
        thn[2].transform.localPosition = new Vector3(Mathf.SmoothStep(0, -xp, tm), Mathf.SmoothStep(0, xp, tm), 0);
        thn[3].transform.localPosition = new Vector3(Mathf.SmoothStep(0, -xp, tm), Mathf.SmoothStep(0, -xp, tm), 0);
        // With skl_n[0] at 0 and tm at 0.5, the radius is 0.32·0.5 + 0.1·0.5 = 0.21.
        rad = Mathf.SmoothStep(.32f+ als.skl_n[0], .1f, tm);
        for(int i =0;i<4;i++){
            cir[i].radius = rad;
        }
        shape00.radius = rad;
        shape01.radius = rad;
        shape02.radius = rad;
        shape03.radius = rad;
        if(prs[0].isStopped){
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
}
