/*
 * Icon user control; its constructor only loads its empty XAML markup and adds nothing else.
 */
namespace IxbeRia.Resources.Icons
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class OpenImagesRatingStar : UserControl
    {
        public OpenImagesRatingStar()
        {
            this.InitializeComponent();
        }
    }
}
