/*
 * Code-behind for an icon control; the constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
  /// <summary>
  /// Interaction logic for render3dmixed.xaml
  /// </summary>
  public partial class Render3dMixed : ContentControl
  {
    public Render3dMixed()
    {
      InitializeComponent();
    }
  }
}
