using UnityEngine;
using UnityEngine.UI;

public class mgbb : MonoBehaviour
{
    public float speed;
    public GameObject guard;
    float gp;
    int muki;    //移動方向決める
    void OnEnable()
    {
        // Bullets drift toward the centre: spawned on the left they move right, otherwise left.
        if(transform.position.x < 0){
            muki = 1;
        }else{
            muki = -1;
        }
        gp = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused, the object stays frozen in place.
        if(Time.timeScale >0)
        {
            //かけ算で二乗にする
            gp -= Time.deltaTime * .008f;
            // gp is the fall per 1/60 s, so the fall is the same at any frame rate.
            transform.position += new Vector3(speed * Time.deltaTime * .16f * muki, gp * Time.deltaTime * 60);
        }
    }
    void OnTriggerEnter2D(Collider2D c){
        if(c.gameObject.tag == "soul" || c.gameObject.tag == "player"){
            ObjectPool.instance.GetGameObject(guard, transform.position, transform.rotation);
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
}
