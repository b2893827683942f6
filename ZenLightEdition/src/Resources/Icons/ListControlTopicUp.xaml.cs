/*
 * Code-behind for an icon control; the constructor only builds the visuals declared in markup, and
 * no other logic exists here.
 */
#pragma warning restore
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ListControlTopicUp.xaml
    /// </summary>

    public partial class ListControlTopicUp : UserControl
    {
        public ListControlTopicUp()
        {
            this.InitializeComponent();
        }
    }
}
