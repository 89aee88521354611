// Stand-in for the ad networks: logs the interstitial asked for; no ad is shown.
using UnityEngine;

public enum AdsNet { iAd }

public class AdManager : MonoBehaviour {
	public static AdManager adManager;

	void Awake(){
		adManager = this;
	}

	public void ShowInterstitial(AdsNet net){
		Debug.Log("Interstitial " + net);
	}
}
