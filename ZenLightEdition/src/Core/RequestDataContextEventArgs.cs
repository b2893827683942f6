/*
 * Declares the handler signature for events that carry a RequestDataContextEventArgs.
 */
namespace IxbeRia.Core
{
    public delegate void RequestDataContextEventHandler(object sender, RequestDataContextEventArgs args);
}
