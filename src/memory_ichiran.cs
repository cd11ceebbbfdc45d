using UnityEngine;

public class memory_ichiran : MonoBehaviour {

    [SerializeField]
    meorytree mem;

    public void OpenAct()
    {
    }

    // Use this for initialization
    void Awake () {
        mem.AwakeEve();
	}
	
	// Update is called once per frame
	void Update () {
        // Ichiranact is called every frame.
        mem.Ichiranact();
	}
}
