using System;
using System.Runtime.InteropServices;

namespace IxbeRia.Interface
{
  /// <summary>
  /// Interface to the central data service distributor
  /// </summary>
  [ComVisible(true),
   Guid("EAFC28A4-AD2D-4e65-948C-F51F362DFBE6")]
  public interface IObbevikUIServiceProvider
  {

    /// <summary>
    /// Called if the data distributor has no more subscribers for the service
    /// </summary>
    /// <param name="serviceId">Service to release</param>
    /// <param name="instance">Instance for which the service is being requested</param>
    void AllSubscriberReleased(int serviceId, int instance);

    /// <summary>
    /// Gets IsVisible Status
    /// </summary>
    /// <param name="serviceId">Service to release</param>
    /// <param name="instance">Instance for which the service is being requested</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns> [bool] true (ON), false (OFF)
    /// </returns>
    bool IsVisible(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Gets IsEnabled Status
    /// </summary>
    /// <param name="serviceId">Service to release</param>
    /// <param name="instance">Instance for which the service is being requested</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns>[bool] true (ON), false (OFF)
    /// </returns>
    bool IsEnabled(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Gets Is Selected Status
    /// </summary>
    /// <param name="serviceId">Service to release</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns>[bool] true (ON), false (OFF)
    /// </returns>
    bool IsSelected(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Returns minimum value
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>   
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns> min. value of service
    /// </returns>
    double GetMinimum(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Returns maximum value
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns> max. value of service
    /// </returns>
    double GetMaximum(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Retrieves the double value for the given service (component must implement this if it has at least one double service)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns> double value
    /// </returns>
    /// <remarks>
    /// if service is not a double service, the invocation should return a NotServiced Status 
    /// </remarks>
    double GetDoubleValue(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Retrieves the integer value for the given service (component must implement this if it has at least one integer service)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns> int value
    /// </returns>
    /// <remarks>
    /// if service is not a int service, the invocation should return a NotServiced Status 
    /// </remarks>
    int GetIntValue(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Retrieves the string value for the given service (component must implement this if it has at least one string service)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns> string value
    /// </returns>
    /// <remarks>
    /// if service is not a string service, the invocation should return a NotServiced Status 
    /// </remarks>
    string GetStringValue(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Retrieves the color value for the given service (component must implement this if it has at least one string service)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns> Color value
    /// </returns>
    /// <remarks>
    /// if service is not a color service, the invocation should return a NotServiced Status 
    /// </remarks>
    System.Windows.Media.Color GetColor(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Retrieves the service as an interface.  
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns> Interface value
    /// </returns>
    /// <remarks>
    /// if service is not a interface service, the invocation should return a NotServiced Status 
    /// </remarks>
    object GetInterface(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Function to specify a new double value for the given service (component must implement this if it has at least one double service)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being used</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="newval">New value</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <remarks>
    /// if service is not a double service, the invocation should return a NotServiced Status 
    /// </remarks>
    void SetDoubleValue(int serviceId, int instance, double newval, out ServiceStatus status);

    /// <summary>
    /// Function to specify a new integer value for the given service (component must implement this if it has at least one integer service)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being used</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="newval">New value</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <remarks>
    /// if service is not a integer service, the invocation should return a NotServiced Status 
    /// </remarks>
    void SetIntValue(int serviceId, int instance, int newval, out ServiceStatus status);

    /// <summary>
    /// Function to specify a new string value for the given service (component must implement this if it has at least one string service)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being used</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="newval">New value</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <remarks>
    /// if service is not a string service, the invocation should return a NotServiced Status 
    /// </remarks>
    void SetStringValue(int serviceId, int instance, string newval, out ServiceStatus status);

    /// <summary>
    /// Function to specify a new color value for the given service (component must implement this if it has at least one string service)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being used</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="newval">New value</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <remarks>
    /// if service is not a string service, the invocation should return a NotServiced Status 
    /// </remarks>
    void SetColor(int serviceId, int instance, System.Windows.Media.Color newval, out ServiceStatus status);

    /// <summary>
    /// Function to return the count of list items for the given service id 
    /// </summary>
    /// <param name="serviceId">Service Id for the service being used</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <returns>number of list items
    /// </returns>
    int GetListCount(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Function to return the list entry selected for the given service id
    /// </summary>
    /// <param name="serviceId">Service Id for the service being used</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="index">index</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    bool GetListEntrySelected(int serviceId, int instance, int index, out ServiceStatus status);
	
	
	/// <summary>
    /// Function to set the list entry value for the given service id
    /// </summary>
    /// <param name="serviceId">Service Id for the service being used</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="index">index</param>
    /// <param name="value">value</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    void SetListLongValue(int serviceId, int instance, int index, long value, out ServiceStatus status);

    /// <summary>
    /// Function to set the list entry value for the given service id
    /// </summary>
    /// <param name="serviceId">Service Id for the service being used implemented(e.g. Focus position)</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="index">index</param>
    /// <param name="value">value</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    void SetListDoubleValue(int serviceId, int instance, int index, double value, out ServiceStatus status);

    /// <summary>
    /// Function to return the list double value for a given list entry
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="index">index</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    double GetListDoubleValue(int serviceId, int instance, int index, out ServiceStatus status);

    /// <summary>
    /// Function to return the list integer value for a given list entry
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="index">index</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    int GetListIntValue(int serviceId, int instance, int index, out ServiceStatus status);

    /// <summary>
    /// Function to return the list string value for a given list entry
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="index">index</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    string GetListStringValue(int serviceId, int instance, int index, out ServiceStatus status);

    /// <summary>
    /// Function to retrieve the index of the item in the list
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="index">index</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    int GetListItem(int serviceId, int instance, int index, out ServiceStatus status);

    /// <summary>
    /// Function to return the Service Id for a sub service of the given service.
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="serviceSubName">Sub service name for example: "Acquisition", "Zoom" </param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    int GetSubService(int serviceId, int instance, string serviceSubName, out ServiceStatus status);

    /// <summary>
    /// Function to return the list color value for a given list entry
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="index">index</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    System.Windows.Media.Color GetListColor(int serviceId, int instance, int index, out ServiceStatus status);

    /// <summary>
    /// Function allows execution of a service (component must implement this if it has Service.. services)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <remarks>
    /// if service is not a executable service, the invocation should return a NotServiced Status 
    /// </remarks>
    void ExecuteService(int serviceId, int instance, out ServiceStatus status);

    /// <summary>
    /// Function allows execution of a service (component must implement this if it has Service.. services)
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param> 
    /// <param name="index">index</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <remarks>
    /// if service is not a executable service, the invocation should return a NotServiced Status 
    /// </remarks>
    void ExecuteListService(int serviceId, int instance, int index, out ServiceStatus status);

    /// <summary>
    /// Function to set the list entry to selected
    /// </summary>
    /// <param name="serviceId">Service Id for the service being used</param>
    /// <param name="instance">Instance for which the service is being requested</param>  
    /// <param name="index">index</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    void SetListEntrySelected(int serviceId, int instance, int index, out ServiceStatus status);

    /// <summary>
    /// Function to request the set of provider (component must implement this if it can be utilized .OBBEVIK_SERVICETYPE_BUTTON etc.) for a potential buttons.
    /// </summary>
    /// <param name="serviceId">Service Id for the service being requested</param>
    /// <param name="instance">Instance for which the service is being requested</param>   
    /// <param name="service">Service name of the device (request provider)</param>
    /// <param name="status">Valid, Not implemented, AutoConverted, NotServiced</param>
    /// <remarks>
    /// if service is not a Action service in general, the invocation should return a NotServiced Status 
    /// </remarks>
    void RequestForProvider(int serviceId, int instance, string service, out ServiceStatus status);
  }
}
