/*
 * Icon content control that loads its XAML markup into the instance in the constructor, so the
 * icon is complete as soon as it exists.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for MiscellaneousClosedFolder.xaml
  /// </summary>
  public class MiscellaneousClosedFolder : System.Windows.Controls.ContentControl
  {
    public MiscellaneousClosedFolder()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/miscellaneous/miscellaneousclosedfolder.xaml", System.UriKind.Relative));
    }
  }
}
