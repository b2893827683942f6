/*
 * Chooses a tree item style by nesting: a container with a TreeViewItem among its visual ancestors
 * gets TreeViewItem2, a top-level one gets TreeViewItem1, both found in the main window's
 * resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    public class ChannelTreeStyleSelector : StyleSelector 
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {


            object o = container;
            while (o != null)
            {
                o = VisualTreeHelper.GetParent(o as Visual);
                if (o is TreeViewItem)
                {
                    return (Style)Application.Current.MainWindow.FindResource("TreeViewItem2");
                }

            }

            // Only this fallback lookup is guarded; a missing TreeViewItem1 yields null, which
            // leaves the default style.
            Style exceptionstyle = null;
            try
            {
                exceptionstyle = (Style)Application.Current.MainWindow.FindResource("TreeViewItem1");
            }
            catch
            {
            }


            return exceptionstyle;
        }
    }
}
