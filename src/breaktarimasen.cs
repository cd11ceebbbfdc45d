/*
 * Closer hides this GameObject by deactivating it.
 */
using UnityEngine;

public class breaktarimasen : MonoBehaviour {

    public void Closer(){
        gameObject.SetActive(false);
    }
}
