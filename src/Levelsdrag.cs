/*
 * Pans Parent to the right while the mouse is held on this object, by an amount based on how far
 * the pointer has moved from where the press began.
 */
using UnityEngine;

public class Levelsdrag : MonoBehaviour
{
	Vector2 pos1;
	Vector2 pos2;
	public Transform Parent;
	bool ishold=false;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (ishold)
		{
			pos2 = Input.mousePosition;
			// pos1 stays fixed at the press point, so the offset is added again every frame. A
			// 50-pixel rightward drag gives 0.005 per frame. Drags of 10 pixels or less, and any
			// leftward drag, do nothing.
			float movingFactor = (pos2.x - pos1.x) / 10000;
			print("asdfa " + movingFactor);
			if (movingFactor > 0.001f)
			{

				iTween.MoveTo(Parent.gameObject, iTween.Hash("x", Parent.position.x + movingFactor, "time", 0, "delay", 0, "easetype", "easeiNExpo"));
			}
		}
	}
	void OnMouseDown()
	{
		ishold = true;
		pos1 = Input.mousePosition;
		pos2 = Input.mousePosition;
	}
	/// <summary>
	/// Release stops the per-frame movement and resets both points.
	/// </summary>
	void OnMouseUp()
	{
		ishold = false;
		pos1 = new Vector2(0, 0);
		pos2 = new Vector2(0, 0);
	}
}
