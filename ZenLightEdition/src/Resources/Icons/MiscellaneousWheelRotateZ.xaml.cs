/*
 * Icon content control; its constructor only loads its empty XAML markup and adds no behavior.
 */
namespace IxbeRia.Resources.Icons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class MiscellaneousWheelRotateZ : ContentControl
    {
        public MiscellaneousWheelRotateZ()
        {
            this.InitializeComponent();
        }
    }
}
