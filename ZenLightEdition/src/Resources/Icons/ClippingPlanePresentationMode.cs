/*
 * Four clipping plane presentation modes with fixed int values from 0 to 3.
 */
namespace IxbeRia.Resources.Icons
{
    public enum ClippingPlanePresentationMode : int
    {
        Standard = 0,
        Binary = 1,
        Transparent = 2,
        TransparentBlack = 3
    }
}
