/*
 * Each frame, in edit mode as well as play mode, copies a chosen light's forward direction into
 * the sibling water component's shared material as _WorldLightDir.
 */
using UnityEngine;

using BrireTix.Fluvio.Internal;

[RequireComponent(typeof(FluvioWaterBase))]
[ExecuteInEditMode]
[AddComponentMenu("Fluvio Example Project/Water4/Specular Lighting")]
public class FluvioSpecularLighting : MonoBehaviour {
	public Transform specularLight = null;
	private FluvioWaterBase waterBase = null;
	public void Start () {
		waterBase = (FluvioWaterBase)gameObject.GetComponent(typeof(FluvioWaterBase));	
	}
	public void Update () {
		// Fetches the water component again if the cached reference is null or destroyed; nothing
		// is written without both a light and a material.
		if (!waterBase) waterBase = (FluvioWaterBase)gameObject.GetComponent(typeof(FluvioWaterBase));	
		if (specularLight && waterBase.sharedMaterial) {
			waterBase.sharedMaterial.SetVector ("_WorldLightDir", specularLight.transform.forward);	
		}
	}
}
