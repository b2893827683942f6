/*
 * Small reuse icon as a UserControl; the constructor only loads its drawing from the markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for GeneralReuseSmall.xaml
  /// </summary>
  public partial class GeneralReuseSmall : UserControl
  {
    #region Constructor
    public GeneralReuseSmall()
    {
      InitializeComponent();
    }
    #endregion
  }
}
