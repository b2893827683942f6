/*
 * A content control that adds no behaviour; its constructor only runs InitializeComponent so the
 * markup-defined content is built on creation.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

#endregion

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for MiscellaneousInnerZoom.xaml
  /// </summary>
  public partial class MiscellaneousInnerZoom : System.Windows.Controls.ContentControl
  {
    public MiscellaneousInnerZoom()
    {
      this.InitializeComponent();
    }
  }
}
