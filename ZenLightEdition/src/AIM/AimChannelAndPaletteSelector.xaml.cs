/*
 * Arranges a strip of channel columns, each with a name button above a palette button. Every
 * button gets a ButtonPosition and a one-pixel negative margin, so neighbouring borders overlap
 * and the strip reads as one segmented control. Extra multi-select, pattern and separator buttons
 * appear only when there is more than one column and MultiSelectVisible is Visible. The label sits
 * to the left of the strip when the width allows and above it otherwise. UpdateChannelList does
 * all of this; it runs on every measure pass, on Channels and MultiSelectVisible changes, and once
 * more on the LayoutUpdated that follows each change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using IxbeRia.Controls;
using IxbeRia.Utilities;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimChannelAndPaletteSelector.xaml
    /// </summary>
    public partial class AimChannelAndPaletteSelector : UserControl
    {
        #region fields -------------------------------------------------------------

        /// <summary>
        /// A change to the channel collection re-runs the button layout through StyleChanged;
        /// properties registered without a callback never start a layout pass themselves.
        /// </summary>
        public static readonly DependencyProperty ChannelsProperty = DependencyProperty.Register("Channels", typeof(DataItems), typeof(AimChannelAndPaletteSelector), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
        /// <summary>
        /// Chooses which element's desired width decides where the label goes and which element is
        /// realigned: channelItemsControl when true, channelGrid and channelScrollViewer when
        /// false.
        /// </summary>
        public static readonly DependencyProperty SpectralDataProperty = DependencyProperty.Register("SpectralData", typeof(bool), typeof(AimChannelAndPaletteSelector), new UIPropertyMetadata(false));
        public static readonly DependencyProperty PalettesProperty = DependencyProperty.Register("Palettes", typeof(DataItems), typeof(AimChannelAndPaletteSelector), new UIPropertyMetadata());
        public static readonly DependencyProperty PalettePatternsProperty = DependencyProperty.Register("PalettePatterns", typeof(DataItems), typeof(AimChannelAndPaletteSelector), new UIPropertyMetadata());
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(AimChannelAndPaletteSelector), new UIPropertyMetadata());
        /// <summary>
        /// Width given to the left label when it is shown; it is also added to the strip's desired
        /// width when testing whether both fit. Defaults to 0.
        /// </summary>
        public static readonly DependencyProperty LabelWidthProperty = DependencyProperty.Register("LabelWidth", typeof(int), typeof(AimChannelAndPaletteSelector), new UIPropertyMetadata());
        /// <summary>
        /// Defaults to Visible. When not Visible, the first column gets the leftTop and leftBottom
        /// positions with no left overlap, and the auxiliary buttons are collapsed; any change
        /// re-runs the layout.
        /// </summary>
        public static readonly DependencyProperty MultiSelectVisibleProperty = DependencyProperty.Register("MultiSelectVisible", typeof(Visibility), typeof(AimChannelAndPaletteSelector), new UIPropertyMetadata(Visibility.Visible, new PropertyChangedCallback(StyleChanged)));
        
        /// <summary>
        /// True while one more UpdateStyle is owed to the next LayoutUpdated event; set by the
        /// constructor and by every UpdateStyle, and cleared once that event has been handled.
        /// </summary>
        bool layoutUpdate;
                
        #endregion fields

        #region construction ==========================================================
        public AimChannelAndPaletteSelector()
        {
            // Set before InitializeComponent so the first LayoutUpdated after the template exists
            // runs a full layout pass, even if no property has changed.
            layoutUpdate = true;
            InitializeComponent();
        }
        #endregion construction

        #region framework element interface implementation ------------------------
        public bool SpectralData
        {
            get { return (bool)GetValue(SpectralDataProperty); }
            set { SetValue(SpectralDataProperty, value); }
        }

        public DataItems Channels
        {
            get { return (DataItems)GetValue(ChannelsProperty); }
            set { SetValue(ChannelsProperty, value); }
        }

        public DataItems Palettes
        {
            get { return (DataItems)GetValue(PalettesProperty); }
            set { SetValue(PalettesProperty, value); }
        }

        public DataItems PalettePatterns
        {
            get { return (DataItems)GetValue(PalettePatternsProperty); }
            set { SetValue(PalettePatternsProperty, value); }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public int LabelWidth
        {
            get { return (int)GetValue(LabelWidthProperty); }
            set { SetValue(LabelWidthProperty, value); }
        }

        public Visibility MultiSelectVisible
        {
            get { return (Visibility)GetValue(MultiSelectVisibleProperty); }
            set { SetValue(MultiSelectVisibleProperty, value); }
        }
                

        #endregion framework element interface implementation

        #region property changed events -------------------------------------------

        /// <summary>
        /// Shared change callback for Channels and MultiSelectVisible; the cast holds because both
        /// properties are registered on this type.
        /// </summary>
        static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AimChannelAndPaletteSelector dis = (AimChannelAndPaletteSelector)d;
            dis.UpdateStyle();
        }
        #endregion property changed events (overwrite base methods)

        #region layout update (see more concrete in other methods)-------------------

        /// <summary>
        /// Runs at most one extra pass per change, because UpdateStyle sets the flag again and it
        /// is cleared only after the call. Trace: MultiSelectVisible changes and the flag becomes
        /// true; the next LayoutUpdated runs UpdateStyle and the flag ends false; later
        /// LayoutUpdated events do nothing until another change.
        /// </summary>
        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            if (layoutUpdate)
            {
                UpdateStyle();
            }
            layoutUpdate = false;
        }
        /// <summary>
        /// Lays out at once and arms the flag, so the pass repeats after layout has settled and
        /// DesiredSize values are current.
        /// </summary>
        void UpdateStyle()
        {
            UpdateChannelList();
            layoutUpdate = true;
        }

        #endregion layout update (see more concrete in other methods)

   
        #region Size control support ---------------------------------------------

        /// <summary>
        /// Positions and margins are set before the base measure so children are measured with
        /// them. The label test inside still reads DesiredSize from the previous pass, and the run
        /// from OnLayoutUpdated reads it again afterwards.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            UpdateChannelList();
            return base.MeasureOverride(availableSize);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            return base.ArrangeOverride(finalSize);
        }

        #endregion Size control support ---------------------------------------------

        #region specific layout stuff (or fully dynamic stuff) ---------------
        /// <summary>
        /// Does nothing until every named part from the XAML exists. It then finds the element
        /// holding the columns, counts them, styles each button and places the label. Every call
        /// recomputes everything from the visual tree, so repeated calls give the same result.
        /// </summary>
        void UpdateChannelList()
        {
            if (channelList == null
                || channelGrid == null
                || channelScrollViewer == null
                || channelItemsControl == null
                || upperLabel == null
                || leftLabel == null)
            {
                return;
            }

            // Until channelListPanel is in the visual tree, nothing is changed.
            DependencyObject channelsList = VisualTreeHelperEx.FindVisualChild(channelList, "channelListPanel");
            if (channelsList == null)
            {
                return;
            }
            int maxColumn = 0;

            DependencyObject _child;
            // Walks down through elements that have exactly one visual child until it reaches one
            // with several children, which is taken as the parent of the columns. A level with no
            // children ends the walk and falls back to channelList. Example: channelListPanel,
            // then a single wrapper, then an element with four children stops at that element.
            while (channelsList != null)
            {
                maxColumn = VisualTreeHelper.GetChildrenCount(channelsList);
                if (maxColumn > 1)
                {
                    break;
                }
                else if (maxColumn < 1)
                {
                    channelsList = channelList;
                    break;
                }
                channelsList = VisualTreeHelper.GetChild(channelsList, 0);
            }
            if (channelsList == null)
            {
                channelsList = channelList;
            }

            if (channelsList != null)
            {
                // This first pass only counts. i is the number of columns with a name button and j
                // the number with a palette button, whether the child is the button itself or a
                // container searched by name. maxColumn takes the larger, so three name buttons
                // and two palette buttons give 3.
                int i = 0;
                int j = 0;
                string NamebuttonName = "nameButton";
                string PalettebuttonName = "paletteButton";
                for (int columnIndex = 0; columnIndex < VisualTreeHelper.GetChildrenCount(channelsList); columnIndex++)
                {
                    _child = VisualTreeHelper.GetChild(channelsList, columnIndex);
                    if (_child != null)
                    {
                        ObbevikActionButton upper = null;
                        ObbevikActionButton lower = null;
                        ObbevikActionButton button = _child as ObbevikActionButton;
                        if (button != null)
                        {
                            if (button.Name == NamebuttonName)
                            {
                                upper = button;
                            }
                            if (button.Name == PalettebuttonName)
                            {
                                lower = button;
                            }
                        }
                        else
                        {
                            upper = VisualTreeHelperEx.FindVisualChild(_child, NamebuttonName) as ObbevikActionButton;
                            lower = VisualTreeHelperEx.FindVisualChild(_child, PalettebuttonName) as ObbevikActionButton;
                        }
                        if (upper != null)
                        {
                            i++;
                        }
                        if (lower != null)
                        {
                            j++;
                        }
                    }
                }
                maxColumn = i;
                if (maxColumn < j)
                {
                    maxColumn = j;
                }
                // This second pass styles the buttons. i and j now hold the running index of the
                // current upper and lower button and are compared with maxColumn - 1 to find the
                // last column.
                i = 0;
                j = 0;
                for (int columnIndex = 0; columnIndex < VisualTreeHelper.GetChildrenCount(channelsList); columnIndex++)
                {
                    _child = VisualTreeHelper.GetChild(channelsList, columnIndex);
                    if (_child != null)
                    {
                        ObbevikActionButton upper = null;
                        ObbevikActionButton lower = null;
                        ObbevikActionButton button = _child as ObbevikActionButton;
                        if (button != null)
                        {
                            if (button.Name == NamebuttonName)
                            {
                                upper = button;
                            }
                            if (button.Name == PalettebuttonName)
                            {
                                lower = button;
                            }
                        }
                        else
                        {
                            upper = VisualTreeHelperEx.FindVisualChild(_child, NamebuttonName) as ObbevikActionButton;
                            lower = VisualTreeHelperEx.FindVisualChild(_child, PalettebuttonName) as ObbevikActionButton;
                        }
                        // A single column gets top with no overlap. The first column gets leftTop
                        // with no overlap when MultiSelectVisible is not Visible. The last column
                        // gets rightTop and the others get middle, both shifted left by one pixel.
                        // Example, three columns: with Collapsed the positions are leftTop,
                        // middle, rightTop with margins 0, -1, -1; with Visible they are middle,
                        // middle, rightTop, all -1.
                        if (upper != null)
                        {
                            if (maxColumn == 1)
                            {
                                upper.ButtonPosition = ActionButtonPosition.top;
                                upper.Margin = new Thickness(0, 0, 0, 0);
                            }
                            else if (MultiSelectVisible != Visibility.Visible && i == 0)
                            {
                                upper.ButtonPosition = ActionButtonPosition.leftTop;
                                upper.Margin = new Thickness(0, 0, 0, 0);
                            }
                            else
                            {
                                if (i == maxColumn - 1)
                                {
                                    upper.ButtonPosition = ActionButtonPosition.rightTop;
                                }
                                else
                                {
                                    upper.ButtonPosition = ActionButtonPosition.middle;
                                }
                                upper.Margin = new Thickness(-1, 0, 0, 0);
                            }
                            i++;
                        }
                        // Lower buttons follow the same rules with bottom, leftBottom, rightBottom
                        // and flat. They always move up one pixel so their top border overlaps the
                        // upper button's border.
                        if (lower != null)
                        {
                            if (maxColumn == 1)
                            {
                                lower.ButtonPosition = ActionButtonPosition.bottom;
                                lower.Margin = new Thickness(0, -1, 0, 0);
                            }
                            else if (MultiSelectVisible != Visibility.Visible && j == 0)
                            {
                                lower.ButtonPosition = ActionButtonPosition.leftBottom;
                                lower.Margin = new Thickness(0, -1, 0, 0);
                            }
                            else
                            {
                                if (j == maxColumn - 1)
                                {
                                    lower.ButtonPosition = ActionButtonPosition.rightBottom;
                                }
                                else
                                {
                                    lower.ButtonPosition = ActionButtonPosition.flat;
                                }
                                lower.Margin = new Thickness(-1, -1, 0, 0);
                            }
                            j++;
                        }
                    }
                }
            }
            // All four auxiliary buttons share one rule: they are visible only with at least two
            // counted columns and MultiSelectVisible Visible, and one or zero columns collapse
            // them.
            if (multiselectButton != null)
            {
                multiselectButton.Visibility = (maxColumn > 1 && MultiSelectVisible == Visibility.Visible)? Visibility.Visible : Visibility.Collapsed;
            }
            if (patternsButton != null)
            {
                patternsButton.Visibility = (maxColumn > 1 && MultiSelectVisible == Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed;
            }
            if (upperSeparatorButton != null)
            {
                upperSeparatorButton.Visibility = (maxColumn > 1 && MultiSelectVisible == Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed;
            }
            if (lowerSeparatorButton != null)
            {
                lowerSeparatorButton.Visibility = (maxColumn > 1 && MultiSelectVisible == Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed;
            }

            // ActualWidth is 0 before the first arrange, so label placement waits for a later
            // pass. If the desired width plus LabelWidth exceeds the control width, the label goes
            // above and the content aligns right; otherwise the label takes LabelWidth on the left
            // and the content aligns left. Example: width 300, desired 220, LabelWidth 100; 320 >
            // 300, so the upper label is used.
            if (ActualWidth > 0)
            {
                if (SpectralData)
                {
                    if (ActualWidth < channelItemsControl.DesiredSize.Width + LabelWidth)
                    {
                        upperLabel.Visibility = Visibility.Visible;
                        leftLabel.Visibility = Visibility.Collapsed;
                        leftLabel.Width = 0;
                        channelItemsControl.HorizontalAlignment = HorizontalAlignment.Right;
                    }
                    else
                    {
                        upperLabel.Visibility = Visibility.Collapsed;
                        leftLabel.Visibility = Visibility.Visible;
                        leftLabel.Width = LabelWidth;
                        channelItemsControl.HorizontalAlignment = HorizontalAlignment.Left;
                    }
                }
                else
                {
                    // Without spectral data the width of channelGrid is tested, but
                    // channelScrollViewer is the element that gets aligned.
                    if (ActualWidth < channelGrid.DesiredSize.Width + LabelWidth)
                    {
                        upperLabel.Visibility = Visibility.Visible;
                        leftLabel.Visibility = Visibility.Collapsed;
                        leftLabel.Width = 0;
                        channelScrollViewer.HorizontalAlignment = HorizontalAlignment.Right;
                    }
                    else
                    {
                        upperLabel.Visibility = Visibility.Collapsed;
                        leftLabel.Visibility = Visibility.Visible;
                        leftLabel.Width = LabelWidth;
                        channelScrollViewer.HorizontalAlignment = HorizontalAlignment.Left;
                    }
                }
            }
        }
        #endregion specific layout stuff
    }
}
