// Stand-in for the leaderboard service: logs the call; nothing is sent.
using UnityEngine;

public class LeaderBoard : MonoBehaviour {
	public static LeaderBoard inst;

	void Awake(){
		inst = this;
	}

	public void ChallengeFriends(){
		Debug.Log("ChallengeFriends");
	}
}
