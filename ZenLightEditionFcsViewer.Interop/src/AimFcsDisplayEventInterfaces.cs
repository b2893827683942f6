/*
 * Declares the managed event interfaces of the two FCS display classes that raise COM events:
 * one .NET event per delegate of _IAimFcsDisplayFitParametersEvents and of
 * _IAimFcsDisplayTableEvents. The interfaces are plain managed declarations, not COM types; no
 * event provider is declared in this tree, so nothing connects them to the component's
 * connection point.
 */
namespace ZenLightEditionFcsViewer.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>Events of _IAimFcsDisplayFitParametersEvents</summary>
    [ComVisible(false)]
    public interface _IAimFcsDisplayFitParametersEvents_Event
    {
        event _IAimFcsDisplayFitParametersEvents_FitStartedEventHandler FitStarted;
        event _IAimFcsDisplayFitParametersEvents_WriteToMethodEventHandler WriteToMethod;
        event _IAimFcsDisplayFitParametersEvents_ShowLimitsChangedEventHandler ShowLimitsChanged;
        event _IAimFcsDisplayFitParametersEvents_ButtonStateChangedEventHandler ButtonStateChanged;
        event _IAimFcsDisplayFitParametersEvents_ModelListChangedEventHandler ModelListChanged;
        event _IAimFcsDisplayFitParametersEvents_SelectedModelChangedEventHandler SelectedModelChanged;
    }

    /// <summary>Events of _IAimFcsDisplayTableEvents</summary>
    [ComVisible(false)]
    public interface _IAimFcsDisplayTableEvents_Event
    {
        event _IAimFcsDisplayTableEvents_ChangedEventHandler Changed;
    }
}
