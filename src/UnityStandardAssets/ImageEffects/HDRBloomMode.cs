/*
 * Three HDR bloom settings: Auto, On and Off, valued 0 to 2.
 */
namespace UnityStandardAssets.ImageEffects
{
	#pragma warning disable 414
	public enum HDRBloomMode
	{
		Auto = 0,
		On = 1,
		Off = 2,
	}
	#pragma warning restore 414
}
