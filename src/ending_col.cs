/*
 * When the soul enters, it passes this choice's number iii to edo.ptnUp.
 */
using UnityEngine;
using UnityEngine.UI;

public class ending_col : MonoBehaviour
{
    public ending_obj edo;
    public int iii; //選択肢識別
    void OnTriggerEnter2D(Collider2D c){
        if(c.gameObject.tag == "soul"){
            edo.ptnUp(iii);
        }
    }
}
