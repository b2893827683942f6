/*
 * Lays out a tab strip's tabs in one row that slides sideways by a pixel offset, so tabs that do
 * not fit can be scrolled into view, and draws its own border and background. Measure adds up the
 * tabs' widths and caps the total to the space available. It also records whether the tabs
 * overflow and clips to the measured area. Arrange then shifts every tab left by Offset and
 * publishes whether left scrolling, right scrolling and the scroll controls apply. The commands
 * change Offset, either by SmallChange pixels or by one whole tab, and then re-measure. A picker
 * menu lists every tab so one can be selected directly. Measure must run before arrange, since
 * arrange and the picker both rely on the overflow flag that measure sets.
 */
namespace IxbeRia.Controls
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Markup;
	using System.Windows.Media;
	using IxbeRia.Utilities;

    /// <summary>
    /// Only a top or bottom strip scrolls. For a left or right strip the base panel's arrangement
    /// is used, so Offset has no effect there, though measure still stacks the tabs.
    /// </summary>
    public class ExtendedTabPanel : TabPanel, IComponentConnector
    {
        /// <summary>
        /// The border properties are shared with Border and marked as inherited, so values set here
        /// also flow down to descendants such as the tabs. Overriding the default style key makes a
        /// style keyed by this type apply.
        /// </summary>
        static ExtendedTabPanel() {
            OffsetProperty = DependencyProperty.Register("Offset", typeof(double), typeof(ExtendedTabPanel), new UIPropertyMetadata(0d));
            SmallChangeProperty = DependencyProperty.Register("SmallChange", typeof(double), typeof(ExtendedTabPanel), new UIPropertyMetadata(5d));
            LeftScrollIsEnabledProperty = DependencyProperty.Register("LeftScrollIsEnabled", typeof(bool), typeof(ExtendedTabPanel), new UIPropertyMetadata(false));
            RightScrollIsEnabledProperty = DependencyProperty.Register("RightScrollIsEnabled", typeof(bool), typeof(ExtendedTabPanel), new UIPropertyMetadata(false));
            ScrollElementsVisibilityProperty = DependencyProperty.Register("ScrollElementsVisibility", typeof(Visibility), typeof(ExtendedTabPanel), new UIPropertyMetadata(Visibility.Collapsed));
            CornerRadiusProperty = Border.CornerRadiusProperty.AddOwner(typeof(ExtendedTabPanel), new FrameworkPropertyMetadata(new CornerRadius(0), FrameworkPropertyMetadataOptions.Inherits ));
            BorderThicknessProperty = Border.BorderThicknessProperty.AddOwner(typeof(ExtendedTabPanel), new FrameworkPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.Inherits ));
            BorderBrushProperty = Border.BorderBrushProperty.AddOwner(typeof(ExtendedTabPanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
            IsFullTabScrollEnabledProperty = DependencyProperty.Register("IsFullTabScrollEnabled", typeof(bool), typeof(ExtendedTabPanel), new UIPropertyMetadata(false));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedTabPanel), new FrameworkPropertyMetadata(typeof(ExtendedTabPanel)));
        }
        /// <summary>
        /// Binds the standard scroll bar line commands and the search command, so template elements
        /// that issue them reach this panel. The select command belongs to this instance alone and
        /// is issued only by the picker menu.
        /// </summary>
        public ExtendedTabPanel() {
            InitializeComponent();
            CommandBindings.Add(new CommandBinding(ScrollBar.LineLeftCommand, new ExecutedRoutedEventHandler(LineLeftExecuted), new CanExecuteRoutedEventHandler(LineLeftCanExecute)));
            CommandBindings.Add(new CommandBinding(ScrollBar.LineRightCommand, new ExecutedRoutedEventHandler(LineRightExecuted), new CanExecuteRoutedEventHandler(LineRightCanExecute)));
            CommandBindings.Add(new CommandBinding(NavigationCommands.Search, new ExecutedRoutedEventHandler(SearchExecuted), new CanExecuteRoutedEventHandler(SearchCanExecute)));
            CommandBindings.Add(new CommandBinding(selectTabCommand, new ExecutedRoutedEventHandler(SelectTabExecuted), new CanExecuteRoutedEventHandler(SelectTabCanExecute)));
        }
      
        /// <summary>
        /// Pixels by which the row is shifted left; zero puts the first tab at the left edge.
        /// Arrange reads this value and may correct it.
        /// </summary>
        public double Offset {
            get { return (double)GetValue(OffsetProperty); }
            set { SetValue(OffsetProperty, value); }
        }

        /// <summary>
        /// Step in pixels for one left or right command when whole-tab scrolling is off; the
        /// default is 5.
        /// </summary>
        public double SmallChange {
            get { return (double)GetValue(SmallChangeProperty); }
            set { SetValue(SmallChangeProperty, value); }
        }

        /// <summary>
        /// Set by arrange to whether Offset is above zero; the left command's CanExecute reads it.
        /// </summary>
        public bool LeftScrollIsEnabled {
            get { return (bool)GetValue(LeftScrollIsEnabledProperty); }
            set { SetValue(LeftScrollIsEnabledProperty, value); }
        }

        /// <summary>
        /// Set by arrange to Visible only while the tabs overflow, so a template can hide its
        /// scroll controls at other times.
        /// </summary>
        public Visibility ScrollElementsVisibility {
            get { return (Visibility)GetValue(ScrollElementsVisibilityProperty); }
            set { SetValue(ScrollElementsVisibilityProperty, value); }
        }

        /// <summary>
        /// Set by arrange when the row's shifted right edge lies past the arranged width.
        /// </summary>
        public bool RightScrollIsEnabled {
            get { return (bool)GetValue(RightScrollIsEnabledProperty); }
            set { SetValue(RightScrollIsEnabledProperty, value); }
        }

        /// <summary>
        /// Used only by OnRender. A thickness that differs between sides is drawn as separate
        /// lines.
        /// </summary>
        public Thickness BorderThickness {
            get { return (Thickness)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        /// <summary>
        /// Only the top-left value is read, and it rounds all four corners.
        /// </summary>
        public CornerRadius CornerRadius {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public Brush BorderBrush {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }
		
		/// <summary>
		/// When true, the commands scroll by one tab's width. Arrange also hides every tab after
		/// the first one that crosses the right edge.
		/// </summary>
		public bool IsFullTabScrollEnabled {
            get { return (bool)GetValue(IsFullTabScrollEnabledProperty); }
            set { SetValue(IsFullTabScrollEnabledProperty, value); }
        }

        /// <summary>
        /// In step mode this subtracts SmallChange and stops at zero, so Offset 3 with SmallChange
        /// 5 gives 0. In whole-tab mode it finds the tab covering the left edge and moves left by
        /// the width of the tab before it. When that edge tab is the first child, i ends at -1 and
        /// Offset is left as it was.
        /// </summary>
        public void LineLeftExecuted(object sender, ExecutedRoutedEventArgs args) {
            double offset = Offset;
			if (!IsFullTabScrollEnabled)
			{
				offset = Offset - SmallChange;
				Offset = Math.Max(0, offset);
			}
			else 
			{
				// The point (5,5) is in panel coordinates, so the hit lands on whichever tab
				// covers the left edge. Hit testing returns an inner element, hence the walk up to
				// its TabItem.
				UIElement result = (UIElement)InputHitTest(new Point(5,5));
                TabItem item = (TabItem) VisualTreeHelperEx.FindVisualParent(result, typeof(TabItem));
                if (item != null)
                {
                    UIElementCollection children = InternalChildren;
                    int i;
                    for (i=0; i<children.Count; i++)
                    {                    
                        if (item.Equals(children[i]))
                        {
                            // Step back to the index of the preceding tab; a match at index 0
                            // yields -1.
                            i--;
                            break;
                        }
                    }
                    if (i > -1)
                    {
                        result = children[i];
                        offset -= result.DesiredSize.Width;
                    }
                }
				Offset = offset;
			}
            // Re-measuring makes layout run again, so arrange places the tabs at the new offset.
            InvalidateMeasure();
        }
        public void LineLeftCanExecute(object sender, CanExecuteRoutedEventArgs args) {
            args.CanExecute = LeftScrollIsEnabled;
        }
        public void LineRightExecuted(object sender, ExecutedRoutedEventArgs args) { 
            ScrollRight();
        }
        /// <summary>
        /// Step mode adds SmallChange but stops at offsetMax, which arrange last set to the row's
        /// total width minus the panel's actual width. For example, tabs totalling 600 in a
        /// 400-wide panel give 200, so Offset 198 plus 5 becomes 200. Before the first arrange
        /// offsetMax is 0. Whole-tab mode adds the width of the tab at the left edge, so the next
        /// tab becomes the first one shown. Arrange also calls this method to bring a focused tab
        /// into view.
        /// </summary>
        internal void ScrollRight()
        {
            double offset = Offset;
            if (!IsFullTabScrollEnabled)
            {
                offset = Offset + SmallChange;
                Offset = Math.Min( offsetMax, offset);
            }
            else
            {
                UIElement result = (UIElement)InputHitTest(new Point(5,5));
                TabItem item = (TabItem) VisualTreeHelperEx.FindVisualParent(result, typeof(TabItem));
                if (item != null)
                {
                    offset += item.DesiredSize.Width;
                }
                Offset = offset;
            }
            InvalidateMeasure();
        }
        public void LineRightCanExecute(object sender, CanExecuteRoutedEventArgs args) {
            args.CanExecute = RightScrollIsEnabled;
        }
        /// <summary>
        /// The picker is offered only while the last measure found that the tabs overflow.
        /// </summary>
        public void SearchCanExecute(object sender, CanExecuteRoutedEventArgs args) {
            args.CanExecute = canScroll;
        }
        /// <summary>
        /// Builds a new context menu on every call, with one entry per TabItem child in child
        /// order, and opens it at once.
        /// </summary>
        public void SearchExecuted(object sender, ExecutedRoutedEventArgs args) {
            ContextMenu menu = new ContextMenu();
            UIElementCollection children = InternalChildren;
            for (int i=0; i<children.Count; i++) {
                UIElement element = children[i];
                TabItem item = element as TabItem;
                if (item!=null) {
                    MenuItem menuItem = new MenuItem();
					// The entry text is the tooltip's text when the tab's ToolTip is a ToolTip
					// object holding a string. Otherwise it is the header's string form.
					ToolTip toolTip = item.ToolTip as ToolTip;
					if (toolTip!=null && toolTip.Content is string ) {
						menuItem.Header = toolTip.Content as String;
					} else {
						menuItem.Header = Convert.ToString(item.Header);
					}
                    menuItem.Command = selectTabCommand;
                    menuItem.CommandParameter = item;
                    // Targeting this panel routes the command from the menu's popup back to the
                    // binding added in the constructor. That handler then selects the tab passed
                    // as the parameter.
                    menuItem.CommandTarget = this;
                    menu.Items.Add(menuItem);
                }
            }
            menu.IsOpen = true;
        }
        /// <summary>
        /// Setting IsSelected makes the owning TabControl show that tab; a parameter that is not a
        /// TabItem is ignored.
        /// </summary>
        public void SelectTabExecuted(object sender, ExecutedRoutedEventArgs args) {
            TabItem tab = (args.Parameter as TabItem);
            if (tab!=null) {
                tab.IsSelected = true;
            }
        }
        public void SelectTabCanExecute(object sender, CanExecuteRoutedEventArgs args) {
            args.CanExecute = true;
        }
		
		/// <summary>
		/// Placement of the owning TabControl when this panel sits in its template. Otherwise it is
		/// Top, which selects the scrolling layout.
		/// </summary>
		private Dock TabStripPlacement {
            get {
                Dock result = Dock.Top;
                TabControl tabControl = TemplatedParent as TabControl;
                if (tabControl!=null) {
                    result = tabControl.TabStripPlacement;
                }
                return result;
            }
        }
        /// <summary>
        /// Starts from the base result, then measures each child again with the full constraint and
        /// treats the tabs as one line. For top or bottom, widths are summed and the height is the
        /// tallest tab. The width is cut to the constraint when the tabs are wider. For example,
        /// tabs of 150, 200 and 120 in a width of 400 give a desired width of 400, and canScroll
        /// becomes true.
        /// </summary>
        protected override Size MeasureOverride(Size constraint) {
            UIElementCollection children = InternalChildren;
            Size desiredSize = base.MeasureOverride(constraint);
            Rect clipRect;
            switch (TabStripPlacement) {
                case Dock.Top:
                case Dock.Bottom:
                    double width = 0;
                    double height = 0;
                    int numberOfTabs;
                    for (numberOfTabs = 0; numberOfTabs < children.Count; numberOfTabs++) {
                        UIElement uiElement = children[numberOfTabs];
                        uiElement.Measure(constraint);
                        Size size = uiElement.DesiredSize;
                        height = Math.Max(size.Height, height);
                        width += size.Width;
                    }
                    desiredSize.Height = height;
                    if (constraint.Width != double.NaN && !double.IsInfinity(constraint.Width) && constraint.Width < width) {
                        desiredSize.Width = constraint.Width;
                    }
                    // A panel collapsed below one pixel that still holds tabs also counts as
                    // overflowing.
                    canScroll = width>desiredSize.Width || ( desiredSize.Width < 1 && children.Count > 0 );
                    // Clipping to the measured area hides the parts of shifted tabs that fall
                    // outside it. Two extra pixels are left unclipped across the strip.
                    clipRect = new Rect(0, 0, desiredSize.Width, desiredSize.Height+2);
                    break;
                case Dock.Left:
                case Dock.Right:
                // Left, right and any other placement stack the tabs vertically, with the same
                // capping and overflow test applied to heights.
                default:
                    width = 0;
                    height = 0;
                    for (numberOfTabs = 0; numberOfTabs < children.Count; numberOfTabs++) {
                        UIElement uiElement = children[numberOfTabs];
                        uiElement.Measure(constraint);
                        Size size = uiElement.DesiredSize;
                        width = Math.Max(size.Width, width);
                        height += size.Height;
                    }
                    desiredSize.Width = width;
                    if (constraint.Height != double.NaN && !double.IsInfinity(constraint.Height) && constraint.Height < height) {
                        desiredSize.Height = constraint.Height;
                    }
                    canScroll = height>desiredSize.Height || ( desiredSize.Height < 1 && children.Count > 0 );
                    clipRect = new Rect(0, 0, desiredSize.Width+2, desiredSize.Height);
                    break;
            }
            Clip = new RectangleGeometry(clipRect);
            return desiredSize;
        }
        /// <summary>
        /// Makes two passes over the children for top or bottom placement. The first pass finds the
        /// tallest tab, sets offsetMax and corrects the offset so that a selected, focused tab is
        /// fully in view. The second pass places each tab at its running x minus Offset, all at the
        /// common height. In whole-tab mode it also hides the tabs past the right edge.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds) {
            switch (TabStripPlacement) {
                case Dock.Top:
                case Dock.Bottom:
                    UIElementCollection children = InternalChildren;
                    double x=0;
                    double y=0;
                    double offset = Offset;
                    double maxHeight = 0;
                    for (int i = 0; i < children.Count; i++) {
                        UIElement child = children[i];
                        Size size = child.DesiredSize;
                        maxHeight = Math.Max(size.Height, maxHeight);
                        TabItem tabItem = child as TabItem;
                        // Overwritten on every iteration, so after the loop it holds the last
                        // tab's value: total width minus actual width.
                        offsetMax = x + size.Width - this.ActualWidth;
                        // Only a tab that is both selected and focused is scrolled into view, so
                        // selecting a tab in code alone leaves the offset unchanged.
                        if (tabItem.IsSelected && tabItem.IsFocused) {
                            if (!IsFullTabScrollEnabled) {
                                // If the tab's right edge lies past the visible width, scroll so
                                // the tab ends at that edge. For example, x 300, tab width 120,
                                // bounds 400 and Offset 0 give an offset of 20. If the tab starts
                                // left of the view, scroll so it starts at the left edge.
                                if (x-Offset+size.Width > arrangeBounds.Width) {
                                    offset = x + size.Width - arrangeBounds.Width;
                                } else if (x<offset) {
                                    offset = x;
                                }
                            } else {
                                if (x-Offset+size.Width > arrangeBounds.Width) {
                                    // ScrollRight sets Offset itself, so the local copy is
                                    // refreshed from it.
                                    ScrollRight();
                                    offset = Offset;
                                }
                            }
                        }
                        x+=size.Width;
                    }
                    // When everything fits, any leftover positive offset is reset so the first tab
                    // returns to the left edge.
                    if (offset > 0 && !canScroll) {
                        offset = 0;
                    }
                    // Writing only on a change avoids a needless property change on every layout
                    // pass.
                    if (offset != Offset) {
                        Offset = offset;
                    }
                    x=-Offset;
                    bool HideTabItem = false;
                    for (int i = 0; i < children.Count; i++) {
                        UIElement child = children[i];
                        Size size = child.DesiredSize;
                        child.Arrange(new Rect(x,y,size.Width,maxHeight));
                        x+=size.Width;
                        if (IsFullTabScrollEnabled) {
                            // The tab that first crosses the right edge stays visible. The flag is
                            // set only after visibility is assigned, so only the tabs after it are
                            // hidden.
                            if (HideTabItem) {
                                child.Visibility = Visibility.Hidden;
                            } else {
                                child.Visibility = Visibility.Visible;
                            }
                            if (x>arrangeBounds.Width) {
                                HideTabItem = true;
                            }
                        }
                    }
                    // The final x is the row's right edge after shifting. Right scrolling stays
                    // possible while any part of the row lies past the arranged width.
                    rightScrollEnabled = x>arrangeBounds.Width;
                    ScrollElementsVisibility = canScroll ? Visibility.Visible : Visibility.Collapsed;
                    RightScrollIsEnabled = rightScrollEnabled;
                    LeftScrollIsEnabled = Offset>0;
                    // Asks WPF to query CanExecute again, so buttons bound to the line commands
                    // pick up the new enabled states.
                    CommandManager.InvalidateRequerySuggested();
                    return arrangeBounds;
                // Side placements use the base panel layout, so Offset, the scroll flags and tab
                // hiding do not apply there.
                case Dock.Left:
                case Dock.Right:
                    return base.ArrangeOverride(arrangeBounds);
                default:
                    return base.ArrangeOverride(arrangeBounds);
            }
        }
        /// <summary>
        /// Draws the border first and then the background. A uniform thickness becomes one
        /// rectangle, rounded when the top-left radius is not zero. The rectangle is inset by half
        /// the pen width so the stroke stays inside the render size: thickness 2 on a 100 by 30
        /// panel strokes from (1,1) to (99,29). Otherwise each side with a positive thickness gets
        /// its own line and pen.
        /// </summary>
        protected override void OnRender(DrawingContext dc) {
            // Get the border thickness
            Thickness borderThickness = BorderThickness;

            // Get the corner radius
            CornerRadius cornerRadius = CornerRadius;
            double cornerRadiusTemp = cornerRadius.TopLeft;
            bool isRound = !DoubleUtil.IsZero(cornerRadiusTemp); 

            // Get the border brush
            Brush borderBrush;
            if (!IsZero(borderThickness)) {
                if ((borderBrush = BorderBrush) != null) {
                    Pen pen = new Pen();
                    pen.Brush = borderBrush;
                    pen.Thickness = borderThickness.Left;
                    // A pen can be frozen only when its brush is, so an unfrozen brush leaves the
                    // pen unfrozen.
                    if (borderBrush.IsFrozen) {
                        pen.Freeze();
                    }
                    if (IsUniform(borderThickness)) {
                        double halfPenThickness = pen.Thickness * 0.5;

                        if (isRound) {
                            dc.DrawRoundedRectangle(null, pen, new Rect(new Point(halfPenThickness, halfPenThickness), new Point(RenderSize.Width - halfPenThickness, RenderSize.Height - halfPenThickness)), cornerRadiusTemp, cornerRadiusTemp);
                        }
                        else {
                            dc.DrawRectangle(null, pen, new Rect(new Point(halfPenThickness, halfPenThickness), new Point(RenderSize.Width - halfPenThickness, RenderSize.Height - halfPenThickness)));
                        }
                    }
                    else {
                        if (GreaterThan(borderThickness.Left, 0)) {
                            double halfPenThickness = pen.Thickness * 0.5;
                            dc.DrawLine(pen, new Point(halfPenThickness, 0), new Point(halfPenThickness, RenderSize.Height));
                        }
                        if (GreaterThan(borderThickness.Right, 0)) {
                            pen = new Pen();
                            pen.Brush = borderBrush;
                            pen.Thickness = borderThickness.Right;
                            if (borderBrush.IsFrozen) {
                                pen.Freeze();
                            }
                            double halfPenThickness = pen.Thickness * 0.5;
                            dc.DrawLine(pen, new Point(RenderSize.Width - halfPenThickness, 0), new Point(RenderSize.Width - halfPenThickness, RenderSize.Height));
                        }
                        if (GreaterThan(borderThickness.Top, 0)) {
                            pen = new Pen();
                            pen.Brush = borderBrush;
                            pen.Thickness = borderThickness.Top;
                            if (borderBrush.IsFrozen) {
                                pen.Freeze();
                            }
                            double halfPenThickness = pen.Thickness * 0.5;
                            dc.DrawLine(pen, new Point(0, halfPenThickness), new Point(RenderSize.Width, halfPenThickness));
                        }
                        if (GreaterThan(borderThickness.Bottom, 0)) {
                            pen = new Pen();
                            pen.Brush = borderBrush;
                            pen.Thickness = borderThickness.Bottom;
                            if (borderBrush.IsFrozen) {
                                pen.Freeze();
                            }
                            double halfPenThickness = pen.Thickness * 0.5;
                            dc.DrawLine(pen, new Point(0, RenderSize.Height - halfPenThickness), new Point(RenderSize.Width, RenderSize.Height - halfPenThickness));
                        }
                    }
                }
            }

            // Get the background brush
            Brush background = Background;
            // The background fills the area inside the border thickness. It is skipped when that
            // area has no width or no height.
            if (background != null) {
                Point ptTopLeft = new Point(borderThickness.Left, borderThickness.Top);
                Point ptBottomRight = new Point(RenderSize.Width - borderThickness.Right, RenderSize.Height - borderThickness.Bottom);

                if (ptBottomRight.X > ptTopLeft.X && ptBottomRight.Y > ptTopLeft.Y) {
                    if (isRound) {
                        // Radii is built from the corner radius and border thickness, and its
                        // top-left value rounds all four corners of the fill.
                        Radii radii = new Radii(cornerRadius, borderThickness, false);
                        double borderRadiusTemp = radii.TopLeft;
                        dc.DrawRoundedRectangle(background, null, new Rect(ptTopLeft, ptBottomRight), borderRadiusTemp, borderRadiusTemp);
                    }
                    else {
                        dc.DrawRectangle(background, null, new Rect(ptTopLeft, ptBottomRight));
                    }
                }
            }
        }
        /// <summary>
        /// True only when all four sides are zero by DoubleUtil.IsZero.
        /// </summary>
        public static bool IsZero(Thickness thickness) {
            return DoubleUtil.IsZero(thickness.Left) && DoubleUtil.IsZero(thickness.Top) && DoubleUtil.IsZero(thickness.Right) && DoubleUtil.IsZero(thickness.Bottom);
        }

        internal bool IsUniform(Thickness thickness) {
            return AreClose(thickness.Left, thickness.Top) && AreClose(thickness.Left, thickness.Right) && AreClose(thickness.Left, thickness.Bottom);
        }

        /// <summary>
        /// Equal values match at once. Otherwise the difference must fall within a tolerance that
        /// grows with the values' size; values near 1 allow about 2.7e-15.
        /// </summary>
        internal bool AreClose(double value1, double value2) {
            if (value1 == value2) {
                return true;
            }
            else {
                double num = (Math.Abs(value1) + Math.Abs(value2) + 10d) * 2.2204460492503131E-16;
                double delta = value1 - value2;
                return (-num < delta) && (num > delta);
            }
        }
        /// <summary>
        /// Excludes values that are larger only by rounding noise, so a side of 1e-17 counts as
        /// absent.
        /// </summary>
        public bool GreaterThan(double value1, double value2) {
            return ((value1 > value2) && !AreClose(value1, value2));
        }

        /// <summary>
        /// The flag makes repeated calls do nothing. The first call loads the panel's markup from
        /// the relative resource path into this instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/ZenLightEdition;component/zcontrols/extendedtabpanel.xaml", UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        /// <summary>
        /// Called while the markup loads. This panel hooks up no named elements and only marks
        /// itself loaded.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute(), System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0"), System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            this._contentLoaded = true;
        }

        public static readonly DependencyProperty OffsetProperty;

        public static readonly DependencyProperty SmallChangeProperty;

        public static readonly DependencyProperty LeftScrollIsEnabledProperty;

        public static readonly DependencyProperty RightScrollIsEnabledProperty;

        public static readonly DependencyProperty ScrollElementsVisibilityProperty;

        public static readonly DependencyProperty CornerRadiusProperty;

        public static readonly DependencyProperty BorderThicknessProperty;

        public static readonly DependencyProperty BorderBrushProperty;
		
		public static readonly DependencyProperty IsFullTabScrollEnabledProperty;
		
		/// <summary>
		/// Each instance has its own command, so only menus built by this panel's picker reach
		/// SelectTabExecuted.
		/// </summary>
		private RoutedCommand selectTabCommand = new RoutedCommand();

        /// <summary>
        /// Set by measure, then read by arrange and SearchCanExecute.
        /// </summary>
        private bool canScroll;
        
        private bool rightScrollEnabled;
        
        /// <summary>
        /// Highest offset step mode may reach, refreshed by every top or bottom arrange.
        /// </summary>
        private double offsetMax;
        
        private bool _contentLoaded;
        
    }
}
