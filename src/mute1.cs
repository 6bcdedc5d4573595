/*
 * A click on its GUITexture toggles global volume between 0 and 1 and swaps the icon.
 */
using UnityEngine;

public class mute1 : MonoBehaviour {
	public Texture2D Mute;
	public Texture2D Unmute;
	void   Start () {

	}
	void   Update () {
		if (Input.GetMouseButtonDown (0) && GetComponent<GUITexture>().HitTest (Input.mousePosition)) {
						// Any nonzero level, e.g. 0.5, counts as unmuted.
						if (AudioListener.volume != 0) {
								AudioListener.volume = 0f;		
								GetComponent<GUITexture>().texture = Mute;
						} else {
								AudioListener.volume = 1f;
								GetComponent<GUITexture>().texture = Unmute;
						}
				}
	}
}
