/*
 * Loads the control's markup; the type has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.GUI
{
    /// <summary>
    /// Interaction logic for AimProcessingFuncInterpolate.xaml
    /// </summary>
  public partial class AimProcessingFuncInterpolate : UserControl
  {
    public AimProcessingFuncInterpolate()
    {
      InitializeComponent();
    }
  }
}
