/*
 * Moves toward `als.plrt` at a fixed `speed`, adds a sine bob on y and pins z to 0. It flips its x
 * scale so that it faces the target.
 */
using UnityEngine;

public class sekkin : MonoBehaviour
{
    public float speed;
    private float timerk;
    public float haba;
    public float slow;
   
    void OnEnable()
    {
        timerk = 0;
    }

    void Update()
    {
        timerk += haba*Time.deltaTime;
        Vector3 tg = als.plrt.position;
        Vector3 dest = tg - transform.position;
        // Normalizing keeps the approach speed equal to `speed` at any distance. When the object
        // is exactly on the target, the vector is zero and only the bob moves it.
        dest = dest.normalized;
        // `timerk` grows at `haba` per second and is reset in OnEnable, so every activation starts
        // at phase zero. The bob's size is set by `slow` times 80.
        transform.position += dest * speed*Time.deltaTime + new Vector3(0, Mathf.Sin(timerk * 1)*slow*Time.deltaTime*80, 0) ;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);

        if (transform.position.x >= tg.x)
        {
            transform.localScale = new Vector3(1, 1, 1);

        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);

        }

    }
}
