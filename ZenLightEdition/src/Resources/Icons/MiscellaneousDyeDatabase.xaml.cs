/*
 * Icon content control whose content is loaded from a relative XAML component resource each time a
 * new instance of the control is created.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for MiscellaneousDyeDatabase.xaml
  /// </summary>
  public class MiscellaneousDyeDatabase : System.Windows.Controls.ContentControl
  {
    public MiscellaneousDyeDatabase()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/miscellaneous/miscellaneousdyedatabase.xaml", System.UriKind.Relative));
    }
  }
}
