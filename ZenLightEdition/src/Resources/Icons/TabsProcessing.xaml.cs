/*
 * Icon user control that loads its XAML markup from a relative component resource while the
 * constructor runs, before the control is used.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for TabsProcessing.xaml
  /// </summary>
  public class TabsProcessing : System.Windows.Controls.UserControl
  {
    public TabsProcessing()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/tabs/tabsprocessing.xaml", System.UriKind.Relative));
    }
  }
}
