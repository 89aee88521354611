// Stand-in for NGUI's UI2DSprite: only the alpha that Menu fades; nothing is drawn.
using UnityEngine;

public class UI2DSprite : MonoBehaviour {
	public float alpha;
}
