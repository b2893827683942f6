/*
 * A content control with no members beyond a constructor that loads its markup, so everything it
 * shows is defined there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for IxbeRia.Resources.Icons.MiscellaneousWheelRotateX.xaml
    /// </summary>
    public partial class MiscellaneousWheelRotateX : ContentControl, IComponentConnector
    {
        public MiscellaneousWheelRotateX()
        {
            InitializeComponent();
        }       
    }
}
