using UnityEngine;

/// <summary>
/// Assets and state shared by the screens; the static GlobalAssets.ga is set in Awake.
/// </summary>
public class GlobalAssets : MonoBehaviour {
	
	public static GlobalAssets ga;
	
	public Texture2D frintGameImg;
	
	public bool rated;
	
	void Awake(){
		ga = this;
		rated = PlayerPrefs.GetInt("RatedGame") == 1;
	}
	
	/// <summary>Counts in the pref RateShown how often the rate screen was shown.</summary>
	public void RateIsShown(){
		PlayerPrefs.SetInt("RateShown", PlayerPrefs.GetInt("RateShown") + 1);
	}
}
