/*
 * Four clipping plane positions, numbered explicitly from 0 to 3.
 */
namespace IxbeRia.Resources.Icons
{
    public enum ClippingPlaneMode : int
    {
        Position1 = 0,
        Position2 = 1,
        Position3 = 2,
        Position4 = 3
    }
}
