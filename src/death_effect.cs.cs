/*
 * Finds the pause component on the object tagged system once, then stops or restarts time through
 * it. Effectin restarts time before spawning the explosion prefab at this object's position and
 * rotation.
 */
using UnityEngine;

public class death_effect : MonoBehaviour {
    /// <summary>
    /// 爆発エフェクトのプレハブ
    /// </summary>
    public GameObject deathe_;
    pause pse;

    private void Awake() {
        pse = GameObject.FindGameObjectWithTag("system").GetComponent<pause>();
    }

    /// <summary>
    /// 爆発させる
    /// </summary>
    void Effectin() {
        pse.timestarter(true);
        Instantiate(deathe_, transform.position, transform.rotation);
    }

    void TimeStopper() {
        pse.timestopper(true);
    }

    void TimeStarter() {
        pse.timestarter(true);
    }
}
