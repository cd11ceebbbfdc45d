using UnityEngine;
#if UNITY_IOS || UNITY_ANDROID
using UnityEngine.SocialPlatforms;
#endif

public class gamecentersys : MonoBehaviour {

	
}
