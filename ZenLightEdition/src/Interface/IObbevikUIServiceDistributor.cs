using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace IxbeRia.Interface
{
  /// <summary>
  /// Interface implemented by the central component of the data services
  /// </summary>
  /// <remarks>
  /// <p>  The GUI component will implement a singleton object of type IObbevikUIServiceDistributor
  ///       which will be the central component of the data services.</p>
  /// <p>  Programmers should not use this interface directly, instead they should use the
  ///       class PluginRegistry.  Typically the interface is wrapped by the IM component which handles the 
  ///       registration of the plugins.</p>
  /// </remarks>
  [ComVisible(true), 
   Guid("3ED2FF9B-5503-4742-A213-921348CDA306")]
  public interface IObbevikUIServiceDistributor
  {

    /// <summary>
    /// Registers a plugin with the data service distributor
    /// </summary>
    /// <param name="service"> Defines the service being provided. (SILVIA_DATA_TREE_EXPOSURE_TIME_ID in SharedCompData.h (C-Code) or 
    ///    SilviaDataServices.cs (C#-Code) currently describes all the provided services. Use "." as a delimiter to access sub-services </param>
    /// <param name="provider">Data provider supplying the values</param>
    /// <param name="instance">Instance handle </param>
    /// <param name="serviceId">Service Id of this particular service type</param>
    /// <returns> A unique cookie querying the connection of the particular service i.e. a handle that is required to remove
    /// the service provider registration.</returns>
    /// <remarks> Locking is not required for this call since the service may request the call 
    /// from a different thread than the main application.  However, the call will be routed
    /// to the main thread to be executed.</remarks> 
    int RegisterProvider(string service, IObbevikUIServiceProvider provider, int instance, int serviceId);

    /// <summary>
    /// Revokes the connection between a provider and distributor
    /// </summary>
    /// <param name="cookie">Unique handle returned from RegisterProvider method that identifies the service to remove</param>
    /// <remarks> Locking is not required for this call since the service may request the call 
    /// from a different thread than the main application.  However, the call will be routed
    /// to the main thread to be executed.</remarks> 
    void UnregisterProvider(int cookie);

    /// <summary>
    /// Sends a change notification to all subscribers for the given service (for non-list services)
    /// </summary>
    /// <param name="cookie"> Unique handle returned from RegisterProvider method that identifies the service that changed</param>
    /// <remarks> Locking is not required for this call since the service may request the call 
    /// from a different thread than the main application.  However, the call will be routed
    /// to the main thread to be executed.</remarks> 
    void FireChanged(int cookie);

    /// <summary>
    /// Sends a change notification to all subscribers for the given service (for list services)
    /// </summary>
    /// <param name="cookie">Unique handle returned from RegisterProvider method that identifies the service that changed</param>
    /// <remarks> Locking is not required for this call since the service may request the call 
    /// from a different thread than the main application. However, the call will be routed
    /// to the main thread to be executed.</remarks> 
    void FireListChanged(int cookie);

    /// <summary>
    /// Creates a window instance from the instance type handed in
    /// </summary>
    /// <param name="instanceType">Instance type string handed in</param>
    /// <param name="instanceId">Unique identifier for the instance</param>
    /// <returns>cookie of instance class for unregistration or -1 if not found</returns>
    /// <remarks> Locking is not required for this call since the service may request the call 
    /// from a different thread than the main application. However, the call will be routed
    /// to the main thread to be executed.</remarks> 
    int CreateInstance(string instanceType, int instanceId);

    /// <summary>
    /// Destroys an instance created by CreateInstance
    /// </summary>
    /// <param name="cookie">Cookie of instance class that is to be removed (from CreateInstance)</param>
    /// <remarks> Locking is not required for this call since the service may request the call 
    /// from a different thread than the main application. However, the call will be routed
    /// to the main thread to be executed.</remarks> 
    void DestroyInstance(int cookie);
  }
}
