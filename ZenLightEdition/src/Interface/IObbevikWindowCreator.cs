using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace IxbeRia.Interface
{
    /// <summary>
    /// Interface to be implemented by the Window instantiating container.
    /// This creator class allows to create windows as plugins during the runtime.
    /// It must be implemented by the using GUI.
    /// The basic implementation is done within the Framework.
    /// </summary>
    public interface IObbevikWindowCreator
    {
        /// <summary>
        /// Every window instance has a type. This property is used to retrieve it.
        /// </summary>
        string InstanceType { get; }

        /// <summary>
        /// instantiate a window instance
        /// </summary>
        /// <param name="dataSourceProvider">Window instance Dependency property 'dataSourceProvider'</param>
        /// <returns>Returns an instance of the requested window</returns>
        object CreateInstance(DataSourceProvider dataSourceProvider);
    }
}
