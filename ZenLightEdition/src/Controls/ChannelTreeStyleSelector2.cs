/*
 * Chooses a style by nesting: a container under another TreeViewItem gets TreeViewStyleChannels, a
 * top-level one gets TreeViewStyleTracks, both found in the main window's resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    public class ChannelTreeStyleSelector2 : StyleSelector 
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {


            object o = container;
            while (o != null)
            {
                o = VisualTreeHelper.GetParent(o as Visual);
                if (o is TreeViewItem)
                {
                    return (Style)Application.Current.MainWindow.FindResource("TreeViewStyleChannels");
                }

            }

            // Only this lookup is guarded; if TreeViewStyleTracks is missing, the selector returns
            // null.
            Style exceptionstyle = null;
            try
            {
                exceptionstyle = (Style)Application.Current.MainWindow.FindResource("TreeViewStyleTracks");
            }
            catch
            {
            }


            return exceptionstyle;
        }
    }
}
