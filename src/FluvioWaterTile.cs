/*
 * On each render callback, passes this tile's transform and the current camera to a planar
 * reflection and to a water base. Either one can be skipped when it cannot be found.
 */
using UnityEngine;

using BrireTix.Fluvio.Internal;

[ExecuteInEditMode]
[AddComponentMenu ("Fluvio Example Project/Water4/Water Tile")]
public class FluvioWaterTile : MonoBehaviour {
	public FluvioPlanarReflection reflection;
	public FluvioWaterBase waterBase;

	public void Start () {
		AcquireComponents();
	}

	/// <summary>
	/// Fills only fields that are still empty. The parent is checked first, and this object only
	/// when there is no parent; a missing component leaves the field null.
	/// </summary>
	private void AcquireComponents() {
		if (!reflection) {
			if(transform.parent) {
				reflection = transform.parent.GetComponent<FluvioPlanarReflection>();
			} else {
				reflection = transform.GetComponent<FluvioPlanarReflection>();
			}
		}
		if (!waterBase) {
			if(transform.parent) {
				waterBase = transform.parent.GetComponent<FluvioWaterBase>();
			} else {
				waterBase = transform.GetComponent<FluvioWaterBase>();
			}
		}
	}

	public void OnWillRenderObject () {
		if (reflection) {
			reflection.WaterTileBeingRendered (transform, Camera.current);	
		}
		if (waterBase) {
			waterBase.WaterTileBeingRendered (transform, Camera.current);	
		}
	}
}
