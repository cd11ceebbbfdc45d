/*
 * A one-shot trigger: the first object tagged "player" to enter gets g as its gmax, the music
 * switches to this stage's track, and the stage name on the clear screen is shown.
 */
using UnityEngine;

public class bgm_c_ : MonoBehaviour {

    public int stagenum;
    bool act;

    [SerializeField]
    float g;


    void OnTriggerEnter2D(Collider2D c)
    {
        if(c.gameObject.tag=="player" && !act)
        {
            c.gameObject.GetComponent<player>().gmax = g;
            GameObject.FindGameObjectWithTag("bgmmanager").GetComponent<bgm_changer>().BGMstart(stagenum);
            GameObject.FindGameObjectWithTag("tekotu").GetComponent<posimover>().nm =als.lvl;

            //クリア画面のステージ名表示
            GameObject acct = GameObject.FindGameObjectWithTag("clr").transform.FindChild("stage_name").gameObject;
            acct.SetActive(true);
            // The name uses index stagenum-1, while BGMstart above uses stagenum unchanged.
            acct.gameObject.GetComponent<stageselecter>().NameOpen(stagenum-1);


            // act is never cleared, so later player entries do nothing.
            act = true;
        }
    }

}
