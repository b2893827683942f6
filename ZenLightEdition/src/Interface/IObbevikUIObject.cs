/*
 * Gives a UI object a string Key that can be read and written.
 */
using System.Linq;

namespace IxbeRia.Interface
{
    /// <summary>
    /// interface IObbevikUIObject retrieves a key from UI object
    /// </summary>
    public interface IObbevikUIObject
    {
        string Key { get; set; }
    }
}
