/*
 * Code-behind for an icon user control; the constructor only loads its markup, with no further
 * logic.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ActionAutoExposure.xaml
    /// </summary>
    public partial class ActionAutoExposure : UserControl
    {
        public ActionAutoExposure()
        {
            this.InitializeComponent();
        }
    }
}
