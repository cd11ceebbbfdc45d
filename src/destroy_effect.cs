/*
 * Destroys this object when the AnimationFinish animation event calls it.
 */
using UnityEngine;

public class destroy_effect : MonoBehaviour {


    void AnimationFinish(){
        Destroy(gameObject);
    }

}
