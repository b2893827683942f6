namespace IxbeRia.Interface
{
  /// <summary>
  /// Maps commands for the dynamic command interface.
  /// CanExecuteCommand() will be called for all windows (Plugin.xaml) with frame.GetActiveNamedCommandHandler property to identify the active command target. 
  /// </summary>
  public interface INamedCommandHandler
  {

    /// <summary>
    /// Do what the command does.
    /// </summary>
    void ExecuteCommand(string commandName, object parameter);

    /// <summary>
    /// Check if the command is available.<para />
    /// true if the command is available (i.e. if someone should be able to execute it)
    /// </summary>
    /// <returns>true if the command is available.</returns>
    bool CanExecuteCommand(string commandName, object parameter);
  }
}
