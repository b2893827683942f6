/*
 * Three traffic light colors with fixed int values: Green 0, Yellow 1 and Red 2.
 */
namespace IxbeRia.Resources.Icons
{
    public enum TrafficLightColor : int
    {
        Green = 0,
        Yellow = 1,
        Red = 2
    }
}
