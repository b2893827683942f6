/*
 * Two shape choices with fixed int values: triangleform is 0 and rectangleform is 1.
 */
namespace IxbeRia.Controls
{
    public enum polygonform : int
    {
        triangleform = 0,
        rectangleform = 1
    }
}
