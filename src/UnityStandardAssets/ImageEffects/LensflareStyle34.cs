/*
 * Three lens flare styles: ghosting, anamorphic, or both combined.
 */
namespace UnityStandardAssets.ImageEffects{
	#pragma warning disable 414
	public enum LensflareStyle34 {
		Ghosting  = 0,
		Anamorphic  = 1,
		Combined  = 2,
	}
	#pragma warning restore 414
}
