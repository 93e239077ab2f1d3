/*
 * Two tweak modes: Basic (0) and Complex (1).
 */
namespace UnityStandardAssets.ImageEffects{
	#pragma warning disable 414
	public enum TweakMode34  {
		Basic  = 0,
		Complex  = 1,
	}
	#pragma warning restore 414
}
