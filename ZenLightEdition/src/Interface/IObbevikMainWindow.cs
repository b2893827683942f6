using System;
using System.Windows.Input;

namespace IxbeRia.Interface
{

  /// <summary>
  /// Interface for the main window that allows access to common window operations.
  /// </summary>
  public interface IObbevikMainWindow
  {
    /// <summary>
    /// Displays a message box that has a message and that returns MessageBoxResult.
    /// </summary>
    /// <param name="messageBoxText">A System.String that specifies the text to display.</param>
    /// <param name="caption">A System.String that specifies the title bar caption to display.</param> 
    /// <param name="button">A System.Windows.MessageBoxButton value that specifies which button or buttons to display.</param>
    /// <param name="icon">A System.Windows.MessageBoxImage value that specifies the icon to display.</param> 
    /// <returns>A System.Windows.MessageBoxResult value that specifies which message box button is clicked by the user.</returns>
    System.Windows.MessageBoxResult ObbevikMessageBoxShow(String messageBoxText, String caption, System.Windows.MessageBoxButton button, System.Windows.MessageBoxImage icon);

    /// <summary>
    /// Displays an input message box that has a message box of text box and takes as in-parameter the message and the caption of the input message box
    /// </summary>
    /// <param name="caption">A System.String that specifies the title bar caption to display.</param>
    /// <param name="message">A System.String that specifies the message to display.</param>
    /// <param name="input">Return input value as string</param> 
    /// <returns>Return value as HResult in an long</returns>
    long ObbevikSimpleInputShow(String caption, String message, ref String input);

    /// <summary>
    /// go through all settings (workspaces, tool cards, context menu...) and save to profile
    /// </summary>
    void AllSettingsToUserProfile();

    /// <summary>
    /// go through all settings (workspaces, tool cards, context menu...) and load from profile
    /// </summary>
    void AllSettingsFromUserProfile();

    /// <summary>
    /// Sets the zoom of the workspace control to a new value. 
    /// </summary>
    void UpdateWorkspaceZoom();

    /// <summary>
    /// get/set the IsContextHelpActive flag to support the CHM context help functionality
    /// </summary>
    bool IsContextHelpActive { get; set; }

    /// <summary>
    /// Simulate Shortcut
    /// </summary>
    /// <param name="e">KeyEventArgs</param>
    void SimulateKey(KeyEventArgs e);
  }
}
