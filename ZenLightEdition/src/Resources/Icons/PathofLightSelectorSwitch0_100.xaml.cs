/*
 * Icon content control; its constructor only loads its empty XAML markup and adds no other
 * behavior.
 */
namespace IxbeRia.Resources.Icons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class PathofLightSelectorSwitch0_100 : ContentControl
    {
        public PathofLightSelectorSwitch0_100()
        {
            this.InitializeComponent();
        }
    }
}
