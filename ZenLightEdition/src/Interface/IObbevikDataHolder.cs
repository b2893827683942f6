/*
 * Pairs an untyped Data object with a string Key; both can be read and written.
 */
namespace IxbeRia.Interface
{
    public interface IObbevikDataHolder
    {
        object Data { get; set; }
        string Key { get; set; }
    }
}
