/*
 * A TreeView that adds a bindable SelectedItemExtended, which is kept in step with the read-only
 * SelectedItem in both directions. Setting the property selects the matching container, and a user
 * selection writes back into the property. The locked flag makes each side skip its work while the
 * other is running, which stops the two updates from triggering each other in a loop.
 */
namespace IxbeRia.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    public partial class ObbevikExtendedTreeView : TreeView
    {
        /// <summary>
        /// True while one side of the sync is running, so a change it causes is not handled again
        /// by the other side.
        /// </summary>
        private bool locked;

        public static readonly DependencyProperty SelectedItemExtendedProperty =
            DependencyProperty.Register(
            "SelectedItemExtended",
            typeof(object),
            typeof(ObbevikExtendedTreeView),
            new UIPropertyMetadata(StyleChanged));

        public ObbevikExtendedTreeView()
        {
            InitializeComponent();
        }

        public object SelectedItemExtended
        {
            get { return (object)GetValue(ObbevikExtendedTreeView.SelectedItemExtendedProperty); }
            set { SetValue(ObbevikExtendedTreeView.SelectedItemExtendedProperty, value); }
        }


        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ObbevikExtendedTreeView)d).UpdateStyle(e.Property.Name);
        }

        private void UpdateStyle(string Name)
        {
            if (!locked)
            {
                locked = true;

                // The tree's own generator knows only top-level containers, so an item that is
                // nested or not yet generated gives null and is not selected.
                object item = ItemContainerGenerator.ContainerFromItem(SelectedItemExtended);
                if (item != null)
                {
                    (item as TreeViewItem).IsSelected = true;
                }
                locked = false;
            }
        }

        public void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            if (!locked)
            {
                locked = true;
                // The comparison uses reference equality, so an equal but distinct object still
                // counts as a change and is written.
                if (SelectedItemExtended != SelectedItem)
                {
                    SelectedItemExtended = SelectedItem;

                }
                locked = false;
           }
        }
    }
}
