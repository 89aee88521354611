using UnityEngine;
using System.Collections;

/// <summary>
/// Takes the screenshot that the image posts share; the static ScreenShot.SS is set in Awake.
/// </summary>
public class ScreenShot : MonoBehaviour {
	
	public static ScreenShot SS;
	
	public Texture2D screnshotTexture;
	
	public bool readySS;
	
	void Awake(){
		SS = this;
	}
	
	public void MakeScreenshot(){
		readySS = false;
		StartCoroutine(ReadScreen());
	}
	
	/// <summary>Reads the screen once the frame is drawn.</summary>
	IEnumerator ReadScreen(){
		yield return new WaitForEndOfFrame();
		screnshotTexture = new Texture2D(Screen.width, Screen.height);
		screnshotTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screnshotTexture.Apply();
		readySS = true;
	}
}
