/*
 * Content control icon with no code beyond the constructor, which loads the drawing declared in
 * markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for MiscellaneousShowZCoordinate.xaml
    /// </summary>
    public partial class MiscellaneousShowZCoordinate : ContentControl
    {
        public MiscellaneousShowZCoordinate()
        {
            InitializeComponent();
        }
    }
}
