/*
 * Three water quality levels; a higher value means higher quality.
 */
namespace UnityStandardAssets.Water
{
    #pragma warning disable 414
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0,
    }
    #pragma warning restore 414
}
