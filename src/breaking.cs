/*
 * Animation event handlers that either return this object to the shared pool or destroy it.
 */
using UnityEngine;

public class breaking : MonoBehaviour {

    void AnimationFinish(){
        ObjectPool.instance.ReleaseGameObject(gameObject);
    }

    void AnimationDestroy(){
        Destroy(gameObject);
    }
}
