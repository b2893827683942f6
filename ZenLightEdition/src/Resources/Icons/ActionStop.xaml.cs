/*
 * Code-behind for a XAML-defined user control whose constructor only loads its markup via
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ActionStop.xaml
    /// </summary>
    public partial class ActionStop : UserControl
    {
        public ActionStop()
        {
            this.InitializeComponent();
        }
    }
}
