using UnityEngine;
using UnityEngine.UI;

public class tarimasentext : MonoBehaviour {
	Text tex;
    public string s1;
    public string s2;
	// Use this for initialization
	void OnEnable()
	{
		tex = GetComponent<Text>();
		// When als.word is above 2, the text is left as it is.
		if (als.word <= 1)
		{
			tex.text = s1;
		}else if (als.word == 2)
		{
            tex.text = s2;
        }
    }
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
