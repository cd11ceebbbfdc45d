/*
 * Runs a minutes:seconds:hundredths clock on unscaled time while the player's HP is at least 1 and
 * no ending is playing, adding the same time to als.tmak.
 */
using UnityEngine;
using UnityEngine.UI;

public class timeattack : MonoBehaviour {
    Text tex;
    private float min;
    private float sec;
    private float ti;

        void Awake(){
        tex = GetComponent<Text>();
    }

	// Update is called once per frame
	void Update () {
        if(als.plrhp >= 1f && als.ending == false){
            ti += Time.unscaledDeltaTime;
            if(ti >= 1){
                sec++;
                ti -= 1;
            }
            if(sec >= 60){
                min++;
                sec = 0f;
            }
            // From 99 minutes on, the text and als.tmak stop updating, though the counters keep
            // running.
            if(min < 99){
                // Hundredths come from the leftover fraction: ti 0.437 shows 43.
                tex.text = string.Format("{0:00}:{1:00}:{2:00}" ,min , sec , Mathf.Floor(ti * 100 % 100));   
                als.tmak += Time.unscaledDeltaTime;  
            }
	    }
    
        }
}
