/*
 * Carries the application-wide GlobalAdvancedMode routed event: handlers attach through the CLR
 * event, and Raise fires it with this instance as source.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.App
{
  // -- Application global advanced mode <
  public class EventHelper : UIElement
  {	    
    /// <summary>
    /// Direct routing invokes only handlers attached to the raising element.
    /// </summary>
    public static readonly RoutedEvent GlobalAdvancedModeEvent = 
        EventManager.RegisterRoutedEvent("GlobalAdvancedMode", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ObbevikApplication));
    
    public event RoutedEventHandler GlobalAdvancedMode
    {
       add { AddHandler(GlobalAdvancedModeEvent, value); }
       remove { RemoveHandler(GlobalAdvancedModeEvent, value); }
    }

    public void Raise()
    {
       RaiseEvent(new RoutedEventArgs(GlobalAdvancedModeEvent, this));
    }
  }
}
