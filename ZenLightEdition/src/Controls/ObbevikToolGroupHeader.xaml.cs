/*
 * Header shown at the top of a tool group. It displays Text, starts a drag of its parent group,
 * and drives a context menu that moves the enclosing ObbevikToolGroup to the next or previous
 * column of its ObbevikToolAreaContainer and switches the container's AutoSizeMode. Every handler
 * walks up the visual tree again with VisualTreeHelperEx.FindVisualParent, so nothing is cached.
 * Each handler does nothing when a needed ancestor is missing. The menu items' Loaded handlers set
 * their checked and enabled state from the header's current place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

using IxbeRia.Utilities;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikToolGroupHeader.xaml
    /// </summary>
    public partial class ObbevikToolGroupHeader : UserControl
    {
        #region default dependency properties

        /// <summary>
        /// The Text dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                "Text",
                typeof(String),
                typeof(ObbevikToolGroupHeader),
                new UIPropertyMetadata("SampleText", StyleChanged));

        #endregion default dependency properties

        #region default dependency property management code

        /// <summary>
        /// Gets or sets the key of this tool group header.
        /// </summary>
        public string Key
        {
            // Plain CLR property over the key field, not a dependency property, so changing it
            // never runs StyleChanged.
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Gets or sets the Text property.  This dependency property 
        /// indicates the text label of this tool group header.
        /// </summary>
        public String Text
        {
            get { return (String)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        #endregion default dependency property management code

        private string key = "ToolgroupHeader";

        public ObbevikToolGroupHeader()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Runs when Text changes and removes the context menu for the open images group, matched
        /// either by Key or by its text. Key is read as it is at that moment, so a Key set after
        /// Text is not checked until Text changes again. A removed menu is never restored here.
        /// </summary>
        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((d as ObbevikToolGroupHeader).Key == "OpenImages" || (d as ObbevikToolGroupHeader).Text == "Open Images")
            {
                (d as ObbevikToolGroupHeader).ContextMenu = null;
            }
        }

        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Parent is the logical parent, so the hand cursor appears only when the header sits
            // directly in a ObbevikToolGroup. The cursor is not reset here once it is set.
            if (this.Parent is ObbevikToolGroup)
            {
                this.Cursor = Cursors.Hand;
            }
        }

        protected void MoveGroupClick(object sender, RoutedEventArgs e)
        {
            // Both the container and the group must be found, and the container performs the
            // actual move; the same holds for moving back.
            ObbevikToolAreaContainer ac = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolAreaContainer)) as ObbevikToolAreaContainer;
            if (ac == null) return;

            ObbevikToolGroup ztg = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolGroup)) as ObbevikToolGroup;
            if (ztg == null) return;

            ac.MoveToolGroupToNewColumn(ztg);
        }

        protected void MoveGroupBackClick(object sender, RoutedEventArgs e)
        {
            ObbevikToolAreaContainer ac = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolAreaContainer)) as ObbevikToolAreaContainer;
            if (ac == null) return;

            ObbevikToolGroup ztg = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolGroup)) as ObbevikToolGroup;
            if (ztg == null) return;

            ac.MoveToolGroupToPrevColumn(ztg);
        }

        private void OnAutoCloseItemLoaded(object sender, EventArgs e)
        {
            ObbevikToolAreaContainer cac = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolAreaContainer)) as ObbevikToolAreaContainer;
            if (cac == null)
                return;

            // Shows the container's current AutoSizeMode as the check state when the item loads.
            AutoCloseCheck.IsChecked = cac.AutoSizeMode;
        }

        private void OnMoveNextLoaded(object sender, EventArgs e)
        {
            ObbevikToolGroup ztg = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolGroup)) as ObbevikToolGroup;
            ObbevikToolArea za = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolArea)) as ObbevikToolArea;

            // Counts the visible tool groups that come before this header's group in the area's
            // items. Example: items A (visible), B (hidden), C (this group) give a count of 1, so
            // the item is enabled; if C came first, the count would be 0.
            int firstVisibleToolGroup = 0;
            if (za != null)
            {
                foreach (UIElement ip in za.Items)
                {
                    if (ip is ObbevikToolGroup && ip.Visibility == Visibility.Visible && ip == ztg)
                    {
                        break;
                    }

                    if (ip is ObbevikToolGroup && ip.Visibility == Visibility.Visible)
                        firstVisibleToolGroup++;
                }
            }
            if (ztg != null && za != null)
            {
                // Moving is disabled only for the first visible group in an area with no
                // FixedContent. Without a group or area ancestor, the item's state is left as it is.
                if (firstVisibleToolGroup == 0 && za.FixedContent == null)
                {
                    (sender as MenuItem).IsEnabled = false; return;
                }

                (sender as MenuItem).IsEnabled = true;
            }
        }

        private void OnMoveBackLoaded(object sender, EventArgs e)
        {
            ObbevikToolArea za = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolArea)) as ObbevikToolArea;
            if (za != null)
            {
                // An area at PanelIndex 0 or below disables moving back. Without an area, the
                // item's state is left unchanged.
                if (za.PanelIndex < 1)
                {
                    (sender as MenuItem).IsEnabled = false; return;
                }

                (sender as MenuItem).IsEnabled = true;
            }
        }

        /// <summary>
        /// Checked and Unchecked write the mode straight into the container and do nothing without
        /// one.
        /// </summary>
        protected void AutoCloseChecked(object sender, RoutedEventArgs e)
        {
            ObbevikToolAreaContainer cac = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolAreaContainer)) as ObbevikToolAreaContainer;
            if (cac == null) 
                return;

            cac.AutoSizeMode = true;
        }

        protected void AutoCloseUnchecked(object sender, RoutedEventArgs e)
        {
            ObbevikToolAreaContainer cac = VisualTreeHelperEx.FindVisualParent(this, typeof(ObbevikToolAreaContainer)) as ObbevikToolAreaContainer;
            if (cac == null)
                return;

            cac.AutoSizeMode = false;
        }
 
        private void OnPreviewMouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            ObbevikToolGroupHeader src = sender as ObbevikToolGroupHeader;
            if (src == null) return;

            // Handle the left button pressed down events first, to ensure we will not miss anything.
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            // Set data, note how we add a specific ObjectDataFormat
            if (this.Parent != null)
            {
                // The parent is stored under the ObbevikToolGroup type as its data format, so a
                // drop target can read it back by that type. DoDragDrop offers only Move and
                // returns when the drag ends.
                DataObject data = new DataObject();
                data.SetData(typeof(ObbevikToolGroup), this.Parent);

                DragDrop.DoDragDrop(this.Parent, data, DragDropEffects.Move);
            }
        }
    }
}
