/*
 * A user control with no behaviour of its own; the constructor only builds the markup-defined
 * visuals by calling InitializeComponent.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for GeneralReuseBig.xaml
  /// </summary>
  public partial class GeneralReuseBig : System.Windows.Controls.UserControl
  {
    public GeneralReuseBig()
    {
      this.InitializeComponent();
    }
  }
}
