/*
 * Icon user control that loads its XAML markup into itself from a relative component resource each
 * time an instance is constructed.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for ToolheaderExtendedParameters.xaml
  /// </summary>
  public class ToolheaderExtendedParameters : System.Windows.Controls.UserControl
  {
    public ToolheaderExtendedParameters()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/toolheader/toolheaderextendedparameters.xaml", System.UriKind.Relative));
    }
  }
}
