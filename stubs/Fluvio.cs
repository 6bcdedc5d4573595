// Stand-in for the Fluvio water renderer (FluvioWaterBase, FluvioPlanarReflection), written from the
// water scripts' calls. A renderer is not rebuilt: these draw nothing.
using UnityEngine;

namespace BrireTix.Fluvio.Internal
{
	public class FluvioWaterBase : MonoBehaviour
	{
		public Material sharedMaterial;
		public void WaterTileBeingRendered (Transform tr, Camera currentCam) { }
	}

	public class FluvioPlanarReflection : MonoBehaviour
	{
		public void WaterTileBeingRendered (Transform tr, Camera currentCam) { }
	}
}
