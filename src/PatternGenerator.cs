using UnityEngine;
using System.Linq;

/// <summary>
/// Level builder; the static PatternGenerator.pg is set in Awake. A pattern is the level's lines
/// between the points 1 to 9, such as "12 23 31".
/// </summary>
public class PatternGenerator : MonoBehaviour {
	
	public static PatternGenerator pg;
	
	public GameObject levelElements;
	
	public bool levelReady;
	
	public string[] levels = { "12 23 31", "14 45 52 21", "17 73 39 91 15 59" };
	
	public string pattern;
	
	void Awake(){
		pg = this;
	}
	
	public void StartPredesignedGame(int index){
		LayOut(levels[index]);
	}
	
	/// <summary>A closed path through three to five distinct random points.</summary>
	public void StartRandomGame(){
		char[] points = "123456789".OrderBy(p => Random.Range(0, 1000)).Take(Random.Range(3, 6)).ToArray();
		LayOut(string.Join(" ", points.Select((p, i) => "" + p + points[(i + 1) % points.Length])));
	}
	
	void LayOut(string level){
		pattern = level;
		levelElements.SetActive(true);
		levelReady = true;
	}
	
	public void ClearLevel(){
		pattern = null;
		levelElements.SetActive(false);
		levelReady = false;
	}
}
