/*
 * Loads the XAML for the fit view: a three-column grid with splitters and no code.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{	
    /// <summary>
    /// Interaction logic for AimFcsFitViewControl.xaml
    /// </summary>
    public partial class AimFcsFitViewControl : UserControl
    {
       
        public AimFcsFitViewControl()
        {
            InitializeComponent();
        }

    }
}
