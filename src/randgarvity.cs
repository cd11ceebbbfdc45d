/*
 * Falls with a random acceleration per object: g grows by gpow, chosen once in 0.1–2, per second,
 * is capped at maxg, and moves the object down g units per second.
 */
using UnityEngine;

public class randgarvity : MonoBehaviour {
    public float g;
    public float maxg;
    public float gpow;
    void Start()
    {
        gpow = UnityEngine.Random.Range(0.1f, 2.0f);
    }
    void Update()
    {
        g += gpow * Time.deltaTime;
        if (g > maxg)
        {
            g = maxg;
        }
        transform.position += new Vector3(0, -g * Time.deltaTime, 0);
    }
}
