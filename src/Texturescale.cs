/*
 * At start, resizes each direct child's GUITexture inset, first passing its current size and 1280
 * by 720 to Guitexscale.
 */
using UnityEngine;

public class Texturescale : MonoBehaviour {
	// Use this for initialization
	void Start () {
		foreach (Transform child in transform) {
			Guitexscale.buttoncalculations(	child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
			child.GetComponent<GUITexture>().pixelInset = new Rect (0, 0,  Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		}
	}
}
