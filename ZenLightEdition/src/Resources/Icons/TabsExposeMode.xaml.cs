/*
 * Icon user control whose constructor only loads the drawing declared in markup.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for TabsExposeMode.xaml
    /// </summary>
    public partial class TabsExposeMode : UserControl
    {
        public TabsExposeMode()
        {
            InitializeComponent();
        }
    }
}
