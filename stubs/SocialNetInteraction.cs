// Stand-in for the Facebook and Twitter plug-ins: logs each post; nothing is sent.
using UnityEngine;

public class SocialNetInteraction : MonoBehaviour {
	public static SocialNetInteraction si;
	public Texture2D shareImg;

	void Awake(){
		si = this;
	}

	public void PostToAndroidFB(){
		PostToAndroidFB("", shareImg);
	}

	public void PostToAndroidTwitter(){
		PostToAndroidTwitter("", shareImg);
	}

	public void PostToAndroidFB(string text, Texture2D img){
		Debug.Log("Post to Facebook (" + img.width + "x" + img.height + "): " + text);
	}

	public void PostToAndroidTwitter(string text, Texture2D img){
		Debug.Log("Post to Twitter (" + img.width + "x" + img.height + "): " + text);
	}
}
