/*
 * Scrolls a material's texture by accumulating an offset each frame from uvAnimationRate, scaled
 * by 0.1 and frame time.
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour {	
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2(0.0001f, 0.0f);
	public string textureName = "_MainTex";	
	Vector2 uvOffset = Vector2.zero;
	Color colr;
	
	void LateUpdate() {
		// The offset grows even while the renderer is disabled.
		uvOffset += (uvAnimationRate * 0.1f * Time.deltaTime);
		if (GetComponent<Renderer>().enabled) {
			GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
			
			
		}
	}
	
}
