/*
 * A user control whose only code loads its markup in the constructor, so its look comes entirely
 * from that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for IxbeRia.Resources.Icons.OpenImagesTextualView.xaml
    /// </summary>
    public partial class OpenImagesTextualView : UserControl, IComponentConnector
    {
        public OpenImagesTextualView()
        {
            InitializeComponent();
        }
    }
}
