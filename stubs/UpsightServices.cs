// Stand-in for Upsight: logs the placement asked for; nothing is shown.
using UnityEngine;

public class UpsightServices : MonoBehaviour {
	public static UpsightServices inst;

	void Awake(){
		inst = this;
	}

	public void ShowUpsightLevelComplete2(){
		Debug.Log("Upsight LevelComplete2");
	}
}
