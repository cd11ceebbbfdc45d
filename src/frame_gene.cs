/*
 * Moves this object up and down with the player's height and wraps it back below the view once it
 * rises past the `despawn` viewport height. Each wrap calls FrameGene, which takes `frames[0]`
 * from the pool only when `als.dstc` is at most zero and `act` is set. `act` is cleared after a
 * spawn and set again on the next tracking frame, so at most one frame spawns per wrap.
 */
using UnityEngine;


public class frame_gene : MonoBehaviour
{
    public Transform ply;
    public float speed;
    Vector3 posi;
    public float respawn;
    public float despawn;
    public GameObject[] frames;
    bool act;
    public float zposi;

    void Start()
    {
        act = true;
        posi = new Vector3(0, 0, 0);
    }

    
    void Update()
    {
        
        var cam = Camera.main.ViewportToWorldPoint(new Vector2(0.5f, despawn));
        if(transform.position.y > cam.y)
        {
            // Uses a negative viewport y, so the reset point sits `respawn` viewport heights below
            // the bottom edge. It is then pushed 10 units further along z.
            transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, -respawn, zposi)) + new Vector3(0, 0, 10);
            FrameGene();
            posi = transform.position;

        }
        else if(transform.position.y <= cam.y)
        {
            // `posi` is the spot where the last wrap happened. For example, if `posi.y` is -5, the
            // player is at 0, this object is at -5 and `speed` is 0.5, the new y is (0 - -5) * 0.5
            // - 5 = -2.5. The offset is read from the current position, so it feeds back into
            // itself frame by frame.
            transform.position = new Vector3(0, (ply.position.y - transform.position.y)*speed, zposi) + posi;
            act = true;
        }
       
    }

    void FrameGene()
    {
        if (als.dstc <= 0 && act)
        {
            ObjectPool.instance.GetGameObject(frames[0], transform.position, transform.rotation);
            act = false;
        }

    }


    









}
