/*
 * Two-value mode enum, Multi and Single, with no other behavior.
 */
namespace IxbeRia.AIM
{

    public enum ViewOptionsAreaMode
    {
        Multi,
        Single,
    }
}
