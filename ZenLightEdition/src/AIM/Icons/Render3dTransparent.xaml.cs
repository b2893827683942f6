/*
 * A content control whose constructor only loads its markup.
 */
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
  public partial class Render3dTransparent : ContentControl
  {
    public Render3dTransparent()
    {
      InitializeComponent();
    }
  }
}
