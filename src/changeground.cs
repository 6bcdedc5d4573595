/*
 * Every frame, the static Menu.inlevel flag picks this renderer's texture: a level-page texture
 * tiled 5x5 inside a level, otherwise grass tiled 50x50.
 */
using UnityEngine;

public class changeground : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (Menu.inlevel)
		{
            base.transform.GetComponent<Renderer>().material.mainTexture = (UnityEngine.Resources.Load("Levelspage") as Texture2D);
			base.transform.GetComponent<Renderer>().material.mainTextureScale = new Vector2(5f, 5f);
		}
		else
		{
            base.transform.GetComponent<Renderer>().material.mainTexture = (UnityEngine.Resources.Load("Grass") as Texture2D);
			base.transform.GetComponent<Renderer>().material.mainTextureScale = new Vector2(50f, 50f);
		}
	}
}
