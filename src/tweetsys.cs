using System.Collections;
using System.Collections.Generic;
using UnityEngine;
#if UNITY_IOS || UNITY_ANDROID
using UnityEngine.SocialPlatforms;
#endif

public class tweetsys : MonoBehaviour {

	string imagePath{
	  get{
	    // 画像の保存場所（Xcodeログ内に表示される。Xcodeプロジェクト内に保存される場所と同じ場所。）
		return Application.persistentDataPath + "/image.png";
	   }
	}

	void Update () {
	
		if(UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("shr")){
			StartCoroutine("Share");
		}
	}

	private IEnumerator Share(){
		Application.CaptureScreenshot("image.png");
		yield return new WaitForSeconds(1f);
		if(Application.loadedLevelName == "menu"){
			
		}else if(Application.loadedLevelName == "game"){
			Debug.Log("gamedayo");
			if(als.word <= 1){
				SocialConnector.Share(string.Empty,"#インダーク",imagePath);
			}else if(als.word == 2){
				SocialConnector.Share(string.Empty,"#indark",imagePath);
			}
		}
	}
}
