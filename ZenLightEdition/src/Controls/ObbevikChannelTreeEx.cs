/*
 * A tree view that reacts to each new selection and, when the selected item has no tree item above
 * it and has children, asks that item's own generator for the container of each child. Selection
 * changes are the only path into this logic; the constructor wires the handler after loading the
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikChannelTreeEx.xaml
    /// </summary>
    public partial class ObbevikChannelTreeEx : TreeView
    {
        public ObbevikChannelTreeEx()
        {
            this.InitializeComponent();
            this.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(ObbevikChannelTreeEx_SelectedItemChanged);
        }

        private void ObbevikChannelTreeEx_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only items the tree itself generates resolve here, so a nested item's container is
            // not found and the handler does nothing.
            TreeViewItem treeViewItem = this.ItemContainerGenerator.ContainerFromItem(e.NewValue) as TreeViewItem;
            bool isTop = false;
            if (treeViewItem != null)
            {
                object obj = (object)treeViewItem;
                // Climbs the visual tree to its root; isTop ends true if any ancestor is a
                // TreeViewItem, so it stays false for a root-level item.
                while (obj != null)
                {
                    obj = VisualTreeHelper.GetParent(obj as Visual);
                    if (obj is TreeViewItem)
                        isTop = true;
                }

                if (!isTop && treeViewItem.Items.Count > 0)
                {
                    foreach (object item in treeViewItem.Items)
                        treeViewItem.ItemContainerGenerator.ContainerFromItem(item);
                }
            }

        }
    }
}
