/*
 * Exposes two read-only flags for the state of a table item: IsEnabled and IsReadOnly.
 */
namespace IxbeRia.Controls
{
    public interface IItemStateServer
    {
        bool IsEnabled { get; }
        bool IsReadOnly { get; }
    }
}
