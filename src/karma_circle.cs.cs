/*
 * While brave is set, a soul-tagged collider staying inside or leaving this trigger clears brvout.
 * Both callbacks do the same thing.
 */
using UnityEngine;

public class karma_circle : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D c)
    {
        if (als.brave && c.gameObject.tag == "soul")
        {
            als.brvout = false;
        }
    }
    private void OnTriggerExit2D(Collider2D c)
    {
        if (als.brave && c.gameObject.tag == "soul")
        {
            als.brvout = false;
        }
    }
}
