/*
 * Icon content control; its constructor only loads its empty XAML markup, which adds no behavior.
 */
namespace IxbeRia.Resources.Icons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class ToolheaderCarrierPosition : ContentControl
    {
        public ToolheaderCarrierPosition()
        {
            this.InitializeComponent();
        }
    }
}
