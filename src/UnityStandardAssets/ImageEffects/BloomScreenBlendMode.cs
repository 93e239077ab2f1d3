/*
 * Two bloom blend modes: Screen (0) and Add (1).
 */
namespace UnityStandardAssets.ImageEffects
{
	#pragma warning disable 414
	public enum BloomScreenBlendMode
	{
		Screen = 0,
		Add = 1,
	}
	#pragma warning restore 414
}
