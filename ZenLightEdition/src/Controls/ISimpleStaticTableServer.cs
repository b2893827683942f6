/*
 * A static cell that exposes its text for reading only, with no setter.
 */
namespace IxbeRia.Controls
{
    public interface ISimpleStaticTableServer
    {
        string CellText { get; }
    }
}
