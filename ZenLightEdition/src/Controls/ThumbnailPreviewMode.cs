/*
 * Three thumbnail preview modes with no explicit numbers, so Large, Small and Non take the int
 * values 0, 1 and 2.
 */
namespace IxbeRia.Controls
{
    public enum ThumbnailPreviewMode : int
    {
        Large,
        Small,
        Non
    }
}
