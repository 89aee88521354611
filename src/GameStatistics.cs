using UnityEngine;

/// <summary>
/// Game statistics; the static GameStatistics.gm is set in Awake.
/// </summary>
public class GameStatistics : MonoBehaviour {
	
	public static GameStatistics gm;
	
	public int passingLevel;
	
	void Awake(){
		gm = this;
	}
}
