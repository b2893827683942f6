/*
 * A button cell: ButtonCaption gives its text and ExecuteCommand runs its action.
 */
namespace IxbeRia.Controls
{
    public interface ISimpleButtonTableServer
    {
        void ExecuteCommand();
        string ButtonCaption { get; }
    }
}
