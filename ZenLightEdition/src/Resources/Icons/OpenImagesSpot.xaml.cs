/*
 * Icon built as a content control; its constructor only loads the markup-defined drawing.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for OpenImagesSpot.xaml
    /// </summary>
    public partial class OpenImagesSpot : ContentControl
    {
        public OpenImagesSpot()
        {
            InitializeComponent();
        }
    }
}
