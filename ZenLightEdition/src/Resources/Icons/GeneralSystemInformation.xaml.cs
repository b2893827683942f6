/*
 * Code-behind for a XAML-defined content control; the constructor only loads its markup through
 * InitializeComponent, nothing more.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for GeneralSystemInformation.xaml
    /// </summary>
    public partial class GeneralSystemInformation : ContentControl
    {
        public GeneralSystemInformation()
        {
            this.InitializeComponent();
        }
    }
}
