/*
 * Looks up data source items by a slash-separated path string and returns them as plain objects,
 * so callers have to cast the result.
 */
namespace IxbeRia.Interface
{
    public interface IObbevikDataSourcePool
    {
        /// <summary>
        /// Get a data source item
        /// 
        /// The path has to point to a GUI variable (last part of the path):
        /// "Graphicalfilesource/QualityMode"
        /// 
        /// </summary>
        object GetItem(string path);
    }
}
