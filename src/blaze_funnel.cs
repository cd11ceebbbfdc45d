/*
 * Spawned from the object pool, it sets the child objects in funs on a circle around itself, then
 * follows the object tagged soul and spins each frame. It goes back to the pool once prs has
 * stopped. The circle radius is als.rngp plus als.skl_n[0] plus 120.
 */
using UnityEngine;
//円の直径を求める
public class blaze_funnel : MonoBehaviour
{
    public float yp;           //射程距離
    public GameObject[] funs;   //発火パーティクル
    public ParticleSystem prs;
    Transform sol;        //追跡
    //追尾
    private void Awake() {
        //追尾対象をタグで取得
        sol = GameObject.FindGameObjectWithTag("soul").transform;
    }
    void OnEnable()
    {
        for(int j=0;j<funs.Length;j++){
            //2 * π * 角度 / 360度
            funs[j].transform.localPosition = Gp(j * (360 / funs.Length), als.rngp + als.skl_n[0] + 120f);
            funs[j].SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 450) * Time.deltaTime);
        transform.position = sol.position;
        if(prs.isStopped){
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
        /// <summary>
        /// Turns degrees and a radius into a local point, so Gp(90, 2) gives about (0, 2, 0).
        /// </summary>
        public Vector3 Gp(float angle, float radius) {
             float x = Mathf.Cos(angle * Mathf.Deg2Rad) * radius;
             float y = Mathf.Sin(angle * Mathf.Deg2Rad) * radius;
 
             return new Vector3(x, y, 0f);
         }

}
