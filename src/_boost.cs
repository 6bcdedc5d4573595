/*
 * Pulses this object's material alpha every frame: FadeTime swings down to 1 and back up to 4.9 at
 * 10 units per second, and its ratio to the start value sets the alpha.
 */
using UnityEngine;

public class _boost : MonoBehaviour
{
	private float FadeMax;

	public float FadeTime = 2.0f;

    public float Timerepeat;

	private bool fadein;

	private bool fadeout;

	private void Start()
	{
		this.FadeMax = this.FadeTime;
		this.fadein = true;
	}

	private void Update()
	{
		this.fadeIn();
	}


	private void fadeIn()
	{   
		Color c = base.transform.GetComponent<Renderer>().material.color;

        // InverseLerp clamps to 0..1, so with Timerepeat 1 a ratio of 0.5 gives alpha 0.5 and
        // anything above 1 stays opaque.
        c.a = Mathf.InverseLerp(0f, this.Timerepeat, this.FadeTime / this.FadeMax);
        base.transform.GetComponent<Renderer>().material.color = c;

		if (this.fadein)
		{
			this.FadeTime -= Time.deltaTime * 10f;
			if (this.FadeTime <= 1f)
			{
				this.fadein = false;
			}
		}
		else
		{
			this.FadeTime += Time.deltaTime * 10f;
			if (this.FadeTime >= 4.9f)
			{
				this.fadein = true;
			}
		}
	}
}
