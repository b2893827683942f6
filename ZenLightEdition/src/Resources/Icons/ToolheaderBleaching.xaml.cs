/*
 * Icon user control whose constructor only loads its empty XAML markup.
 */
namespace IxbeRia.Resources.Icons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class ToolheaderBleaching : UserControl
    {
        public ToolheaderBleaching()
        {
            this.InitializeComponent();
        }
    }
}
