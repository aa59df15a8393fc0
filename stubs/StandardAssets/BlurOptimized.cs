// Stand-in for Unity Standard Assets' BlurOptimized image effect: a component that holds its blur size; no rendering.
namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : UnityEngine.MonoBehaviour
	{
		public float blurSize;
	}
}
