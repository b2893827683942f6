/*
 * Code-behind for a content control whose constructor only builds its markup-defined layout; no
 * other behavior is added here.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ContainerSettingsControl.xaml
    /// </summary>
    public partial class ContainerSettingsControl : ContentControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ContainerSettingsControl()
        {
            this.InitializeComponent();
        }
    }
}
