/*
 * Code-behind for a XAML-defined content control; its constructor only loads the markup through
 * InitializeComponent, adding no behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for GeneralToolGroupHeader.xaml
    /// </summary>
    public partial class GeneralToolGroupHeader : ContentControl
    {
        public GeneralToolGroupHeader()
        {
            this.InitializeComponent();
        }
    }

}
