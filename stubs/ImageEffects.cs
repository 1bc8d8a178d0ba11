// Stand-in for Unity's Standard Assets image effects: renderer effects that are only enabled or
// disabled here.
namespace UnityStandardAssets.ImageEffects
{
	public class ColorCorrectionCurves : UnityEngine.MonoBehaviour
	{
	}

	public class VignetteAndChromaticAberration : UnityEngine.MonoBehaviour
	{
	}
}
