/*
 * Condenser icon that scales its markup-defined drawing to fit by deriving from Viewbox.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for MicroscopeCondenser.xaml
  /// </summary>
  public partial class MicroscopeCondenser : Viewbox
  {
    #region Constructor
    public MicroscopeCondenser()
    {
      InitializeComponent();
    }
    #endregion
  }
}
