using UnityEngine;
using UnityEngine.UI;

public class hadou : MonoBehaviour
{
    public GameObject[] ha;
    public GameObject[] co;
    float tm;
    float xp;
    public float slow;

    float[] yure;
    float[] vtr;
    void OnEnable()
    {
        tm = 0;
        yure = new float[2];
        vtr = new float[2];
        for(int i=0;i<2;i++){
            ha[i].transform.position = Vector3.zero;
            // Random.Range(int,int) excludes the max, so the angle is a whole number in (-180, 0].
            co[i].transform.localRotation = Quaternion.Euler(0, 0, Random.Range(0, -180));
            // The wobble frequency is 5 to 39 with a random sign. vtr is filled but is not read.
            yure[i] = Random.Range(5, 40) * (-1 + 2 * Random.Range(0,2));
            vtr[i] = -1 + 2 * Random.Range(0, 2);
        }
    }

    // Update is called once per frame
    void Update()
    {
        xp = Mathf.SmoothStep(0, 4, tm);
        tm += Time.deltaTime * .5f;
        // The vertical offset wobbles by up to slow, whatever the frame rate.
        // The x position eases to 4 over 2s.
        ha[0].transform.localPosition = new Vector2(xp, -Mathf.Sin(tm * yure[0]) * slow);
        ha[1].transform.localPosition = new Vector2(xp, -Mathf.Sin(tm * yure[1]) * slow);
        // Since tm grows at half speed, the object lives 2 seconds.
        if(tm >= 1f){
            ObjectPool.instance.ReleaseGameObject(gameObject);
        }
    }
}
