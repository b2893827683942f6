/*
 * A repeat button subclass whose code only builds its markup-defined appearance on construction.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace IxbeRia.Controls
{
  public partial class ObbevikUpRepeatButton : System.Windows.Controls.Primitives.RepeatButton
  {
    public ObbevikUpRepeatButton()
    {
      this.InitializeComponent();
    }
  }
}
