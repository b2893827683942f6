/*
 * A stack panel of tool windows that sets its own visibility from three settings and passes
 * position saving, position loading and docking on to each child tool window. Any change
 * to GuiVisibility, GuiForceVisibility or ServerVisibility runs StyleChanged, which passes the
 * property name to UpdateStyle to set Visibility. When HideGroupOnNumberItems is non-zero, a
 * LayoutUpdated handler sets the group visible again, overriding UpdateStyle. Next and Prev link
 * groups into a chain.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for IxbeRia.Controls.ObbevikToolGroup.xaml
    /// </summary>
    public partial class ObbevikToolGroup : StackPanel, IComponentConnector
    {
        /// <summary>
        /// The default is Collapsed, so forcing is off until a caller sets it to Visible.
        /// </summary>
        public static readonly DependencyProperty GuiForceVisibilityProperty =
            DependencyProperty.Register("GuiForceVisibility", typeof(Visibility), typeof(ObbevikToolGroup),
                new PropertyMetadata(Visibility.Collapsed, new PropertyChangedCallback(StyleChanged)));

        public static readonly DependencyProperty GuiVisibilityProperty =
            DependencyProperty.Register("GuiVisibility", typeof(Visibility), typeof(ObbevikToolGroup),
                new PropertyMetadata(Visibility.Visible, new PropertyChangedCallback(StyleChanged)));

        public static readonly DependencyProperty ServerVisibilityProperty =
            DependencyProperty.Register("ServerVisibility", typeof(Visibility), typeof(ObbevikToolGroup),
                new PropertyMetadata(Visibility.Visible, new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// No default is given, so it starts at 0, and at 0 the LayoutUpdated handler does nothing.
        /// </summary>
        public static readonly DependencyProperty HideGroupOnNumberItemsProperty =
            DependencyProperty.Register("HideGroupOnNumberItems", typeof(long), typeof(ObbevikToolGroup),
                new PropertyMetadata());

        /// <summary>
        /// Reference to next group of widows
        /// </summary>
        public ObbevikToolGroup Next;

        /// <summary>
        /// Reference to previous group of windows
        /// </summary>
        public ObbevikToolGroup Prev;

        public long PanelIndex;

        public ObbevikToolGroup()
        {
            InitializeComponent();
            // LayoutUpdated fires after any layout pass on the dispatcher, not only this panel's,
            // so the handler runs often.
            this.LayoutUpdated += new EventHandler(ObbevikToolGroup_LayoutUpdated);

        }

        void ObbevikToolGroup_LayoutUpdated(object sender, EventArgs e)
        {
            // Any non-zero value, positive or negative, sets Visibility to Visible on every layout
            // pass, replacing a Collapsed or Hidden result from UpdateStyle.
            if (HideGroupOnNumberItems == 0)
            {
                return;
            }

            Visibility = Visibility.Visible;
        }

        public long HideGroupOnNumberItems
        {
            get { return (long)GetValue(HideGroupOnNumberItemsProperty); }
            set { SetValue(HideGroupOnNumberItemsProperty, value); }
        }

        public Visibility GuiVisibility
        {
            get { return (Visibility)GetValue(GuiVisibilityProperty); }
            set { SetValue(GuiVisibilityProperty, value); }
        }

        public Visibility ServerVisibility
        {
            get { return (Visibility)GetValue(ServerVisibilityProperty); }
            set { SetValue(ServerVisibilityProperty, value); }
        }

        public Visibility GuiForceVisibility
        {
            get { return (Visibility)GetValue(GuiForceVisibilityProperty); }
            set { SetValue(GuiForceVisibilityProperty, value); }
        }


        public void SetContentToZero()
        {                     
            // Children that are not tool windows are skipped; saving and loading positions use the
            // same filter.
            foreach (var child in Children)
            {

                if (child is ObbevikToolWindow)
                {
                    (child as ObbevikToolWindow).SetContentToZero();
                }              
              
            }
        }

        public void SaveToolWindowPositions()
        {
            foreach (var child in Children)
            {
                if (child is ObbevikToolWindow)
                {
                    (child as ObbevikToolWindow).SavePosition();
                }
            }
        }

        public void LoadToolWindowPositions()
        {
            foreach (var child in Children)
            {
                if (child is ObbevikToolWindow)
                {
                    (child as ObbevikToolWindow).LoadPosition();
                }
            }
        }

        /// <summary>
        /// This is the shared callback for the three visibility properties; the property name tells
        /// UpdateStyle which one changed.
        /// </summary>
        static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ObbevikToolGroup).UpdateStyle(e.Property.Name);
        }

        private void UpdateStyle(string PropertyName)
        {
            if (PropertyName == "GuiVisibility" || PropertyName == "GuiForceVisibility" || PropertyName == "ServerVisibility")
            {
                // The group is Visible when it is shown or forced and the server shows it. For
                // example, GuiVisibility Collapsed, GuiForceVisibility Visible and
                // ServerVisibility Visible give Visible.
                if (GuiVisibility == Visibility.Visible || GuiForceVisibility == Visibility.Visible)
                {
                    if (ServerVisibility == Visibility.Visible)
                    {
                        Visibility = Visibility.Visible;
                        return;
                    }
                }

                // Otherwise Collapsed wins over Hidden. GuiVisibility Hidden with ServerVisibility
                // Collapsed gives Collapsed. GuiVisibility Hidden with ServerVisibility Visible
                // gives Hidden, which keeps the group's space in the layout.
                if ((GuiVisibility == Visibility.Collapsed) || (ServerVisibility == Visibility.Collapsed))
                {
                    Visibility = Visibility.Collapsed;
                }
                else
                {
                    Visibility = Visibility.Hidden;
                }

            }
        }
    }
}
