/*
 * Gives each of the seven anti-aliasing modes a fixed integer value, 0 to 6.
 */
namespace UnityStandardAssets.ImageEffects
{
	// Anti-aliasing mode dropdown.
	
	#pragma warning disable 414
	public enum AAMode
	{
		FXAA2 = 0,
		FXAA3Console = 1,
		FXAA1PresetA = 2,
		FXAA1PresetB = 3,
		NFAA = 4,
		SSAA = 5,
		DLAA = 6
	}
	#pragma warning restore 414

}
