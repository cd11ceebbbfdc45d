using UnityEngine;

public class metal_deru : MonoBehaviour {

    enemy_hp en;
    [SerializeField]
    GameObject hahen;

	// Use this for initialization
	void Awake () {
        en = GetComponent<enemy_hp>();
	}
	
	void OnDisable () {
	    // Shards drop only when disabled with hp at or below zero, not on other deactivations.
	    if (en.hp <= 0)
	    {
            // The count is rolled once, a plain uniform 1 to 4.
            for (int i = 0, n = Random.Range(1, 5); i < n; i++)
            {
                ObjectPool.instance.GetGameObject(hahen, transform.position, transform.rotation);
            }
	    }
	}
}
