using UnityEngine;

using UnityEngine.UI;

public class krmnum : MonoBehaviour {

    public Text tex;
	
	// Update is called once per frame
	void Update () {
        // This rewrites the text every frame from als.alkrm.
        tex.text = ":" + als.alkrm;    
	}
}
