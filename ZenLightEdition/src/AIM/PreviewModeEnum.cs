/*
 * The two preview modes of the experiment tree: small thumbnails and big previews. A text view is
 * ThumbNail with thumbnails switched off. Stored in the profile as int.
 */
namespace IxbeRia.AIM
{
    public enum PreviewModeEnum
    {
        ThumbNail = 0,
        Big = 1
    }
}
