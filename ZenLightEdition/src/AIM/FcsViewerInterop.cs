/*
 * Embeds a native FCS display window (diagram, table, fit parameters, coincidence or preview) in
 * WPF and drives a table's scroll bars from WPF. Setting ViewerObject makes FcsViewerInterop add
 * one FcsViewerHost to viewerGrid. When WPF builds that host's window, it creates the native
 * display under the parent handle, colours it from the control's brushes, and then sizes and shows
 * it. Layout, resize and the Update property make UpdateScollbars fetch zoom-scaled ranges from
 * the table into two WPF ScrollBars, whose values flow back two-way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Windows.Interop;
using ZenLightEditionFcsViewer.Interop;
using System.Collections.Generic;

namespace IxbeRia.AIM
{
    /// <summary>
    /// HwndHost whose hosted window belongs to the display object in ViewerObject; viewer stays
    /// null until BuildWindowCore runs and again after DestroyWindowCore.
    /// </summary>
    public class FcsViewerHost : HwndHost
    {
        private ContentControl contentControl;

        public object viewer;
        public object display;

        public FcsViewerHost(ContentControl contentControl) {
            this.contentControl = contentControl;

            // The native window does not follow WPF layout by itself, so every size change is
            // forwarded as a Move.
            this.SizeChanged += new SizeChangedEventHandler(FcsViewerHost_SizeChanged);
        }

        /// <summary>
        /// Sizes are truncated to whole pixels, so a width of 200.7 becomes 200; preview displays
        /// have no branch here and are not moved.
        /// </summary>
        void FcsViewerHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (viewer is IAimFcsDisplayDiagram)
            {
                (viewer as IAimFcsDisplayDiagram).Move(0,0,(int)e.NewSize.Width,(int)e.NewSize.Height);
            }
			else if (viewer is IAimFcsDisplayTable)
			{
				(viewer as IAimFcsDisplayTable).Move(0, 0, (int)e.NewSize.Width, (int)e.NewSize.Height);
			}
			else if (viewer is IAimFcsDisplayFitParameters)
			{
				(viewer as IAimFcsDisplayFitParameters).Move(0, 0, (int)e.NewSize.Width, (int)e.NewSize.Height);
			}
            else if (viewer is IAimFcsDisplayCoincidenceDiagram)
            {
				(viewer as IAimFcsDisplayCoincidenceDiagram).Move(0, 0, (int)e.NewSize.Width, (int)e.NewSize.Height);
            }
        }

        /// <summary>
        /// Whichever display interface ViewerObject implements is created as a child of hwndParent,
        /// moved to the host's current size and shown, and its own handle becomes the hosted
        /// window. Any exception yields a zero handle, as does an object matching none of the
        /// interfaces.
        /// </summary>
        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            HandleRef hwnd = new HandleRef(this, IntPtr.Zero);

            try
            {
				// ViewerObject is read as it is at build time; later changes to it are not picked
				// up here.
				viewer = (contentControl as FcsViewerInterop).ViewerObject;

				if (viewer is IAimFcsDisplayDiagram)
                {
					// Only SolidColorBrush values are copied, other brushes leave the native
					// colour alone. The colour goes over in OLE order with alpha dropped, so a
					// brush of #336699 gives 0x996633.
					SolidColorBrush brush = contentControl.Background as SolidColorBrush;
					if (brush != null)
					{
						(viewer as IAimFcsDisplayDiagram).BackgroundColor = (uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(1, brush.Color.R, brush.Color.G, brush.Color.B));
					}

					// The foreground becomes the diagram's axis colour, converted the same way.
					brush = contentControl.Foreground as SolidColorBrush;
					if (brush != null)
					{
						(viewer as IAimFcsDisplayDiagram).ScaleAxisColor = (uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(1, brush.Color.R, brush.Color.G, brush.Color.B));
					}

                    (viewer as IAimFcsDisplayDiagram).Create(hwndParent.Handle.ToInt64());
                    (viewer as IAimFcsDisplayDiagram).Move(0, 0, (int)this.ActualWidth, (int)this.ActualHeight);
                    (viewer as IAimFcsDisplayDiagram).Show(true);
                    hwnd = new HandleRef(this, new IntPtr((viewer as IAimFcsDisplayDiagram).GetWindowHandle()));
                }
				else if (viewer is IAimFcsDisplayTable)
				{
					if (viewer != null)
					{
						SolidColorBrush brush = contentControl.Background as SolidColorBrush;
						if (brush != null)
						{
							(viewer as IAimFcsDisplayTable).BackgroundColor = (uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(1, brush.Color.R, brush.Color.G, brush.Color.B));
						}

						// For tables the foreground sets the text colour instead.
						brush = contentControl.Foreground as SolidColorBrush;
						if (brush != null)
						{
							(viewer as IAimFcsDisplayTable).TextColor = (uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(1, brush.Color.R, brush.Color.G, brush.Color.B));
						}

						(viewer as IAimFcsDisplayTable).Create(hwndParent.Handle.ToInt64());
						(viewer as IAimFcsDisplayTable).Move(0, 0, (int)this.ActualWidth, (int)this.ActualHeight);
						(viewer as IAimFcsDisplayTable).Show(true);
						hwnd = new HandleRef(this, new IntPtr((viewer as IAimFcsDisplayTable).GetWindowHandle()));
					}
				}
				else if (viewer is IAimFcsDisplayFitParameters)
				{
					if (viewer != null)
					{
						(viewer as IAimFcsDisplayFitParameters).Create(hwndParent.Handle.ToInt64());
						(viewer as IAimFcsDisplayFitParameters).Move(0, 0, (int)this.ActualWidth, (int)this.ActualHeight);
						(viewer as IAimFcsDisplayFitParameters).Show(true);
						hwnd = new HandleRef(this, new IntPtr((viewer as IAimFcsDisplayFitParameters).GetWindowHandle()));

						// Unlike diagram and table, the fit-parameter display gets its background
						// after Create and Show and gets no foreground colour.
						SolidColorBrush brush = contentControl.Background as SolidColorBrush;
						if (brush != null)
						{
							(viewer as IAimFcsDisplayFitParameters).BackgroundColor = (uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(1, brush.Color.R, brush.Color.G, brush.Color.B));
						}
					}
				}
				else if (viewer is IAimFcsDisplayCoincidenceDiagram)
				{
					// Coincidence diagrams and previews take no colours from the control, only
					// creation, size and showing.
					if (viewer != null)
					{
						(viewer as IAimFcsDisplayCoincidenceDiagram).Create(hwndParent.Handle.ToInt64());
						(viewer as IAimFcsDisplayCoincidenceDiagram).Move(0, 0, (int)this.ActualWidth, (int)this.ActualHeight);
						(viewer as IAimFcsDisplayCoincidenceDiagram).Show(true);
						hwnd = new HandleRef(this, new IntPtr((viewer as IAimFcsDisplayCoincidenceDiagram).GetWindowHandle()));
					}
				}
                else if (viewer is IAimFcsDisplayPreview)
                {
                    if (viewer != null)
                    {
                        (viewer as IAimFcsDisplayPreview).Create(hwndParent.Handle.ToInt64());
                        (viewer as IAimFcsDisplayPreview).Move(0, 0, (int)this.ActualWidth, (int)this.ActualHeight);
                        (viewer as IAimFcsDisplayPreview).Show(true);
                        hwnd = new HandleRef(this, new IntPtr((viewer as IAimFcsDisplayPreview).GetWindowHandle()));
                    }
                }
            }
            catch
            {
                // Any failure above, including a host built for a control that is not
                // FcsViewerInterop, ends with a zero handle and no owner.
                hwnd = new HandleRef(null, IntPtr.Zero);
            }

            return hwnd;
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            // Only drops the reference, after which SetScrollBarPosition and
            // GetScrollBarProperties return at once.
            viewer = null;
        }

		/// <summary>
		/// Only tables react to this call. The value is truncated, so 12.9 becomes 12.
		/// </summary>
		public void SetScrollBarPosition(enumAimFcsDisplayScrollBar eScrollBar, double scrollBarValue)
		{
			if (viewer == null)
				return;

			int nScrollBarValue = (int)scrollBarValue;

			if (viewer is IAimFcsDisplayTable)
			{
				(viewer as IAimFcsDisplayTable).SetScrollbarPosition(eScrollBar, nScrollBarValue);
			}
		}

		/// <summary>
		/// Tells the table the external bar thickness and display size, then reads back range,
		/// viewport and value for one bar. All outputs stay zero without a viewer, for non-tables,
		/// or when the table reports an empty range.
		/// </summary>
		public void GetScrollBarProperties(enumAimFcsDisplayScrollBar eScrollBar, double scrollBarSize, double displayWidth, double displayHeight, out double scrollBarMin, out double scrollBarMax, out double scrollBarValue, out double scrollBarViewportSize)
		{
			scrollBarMin = 0.0;
			scrollBarMax = 0.0;
			scrollBarValue = 0.0;
			scrollBarViewportSize = 0.0;

			if (viewer == null)
				return;

			// Sizes are rounded to the nearest pixel, so 12.5 becomes 13 and 15.4 becomes 15, and
			// they are set before the query so the range matches them.
			if (viewer is IAimFcsDisplayTable)
			{
				(viewer as IAimFcsDisplayTable).ExternalScrollbarSize = (int)(scrollBarSize + 0.5);
				(viewer as IAimFcsDisplayTable).ExternalDisplayWidth = (int)(displayWidth + 0.5);
				(viewer as IAimFcsDisplayTable).ExternalDisplayHeight = (int)(displayHeight + 0.5);


				int minScr = 0;
				int maxScr = 0;
				int viewportSize = 0;
				int scrValue = 0;
        (viewer as IAimFcsDisplayTable).GetScrollbarProperties(eScrollBar, out minScr, out maxScr, out viewportSize, out scrValue);

				// set properties for scroll bar
				if (minScr < maxScr)
				{
					scrollBarMin = (double)minScr;
					scrollBarMax = (double)maxScr;
					scrollBarValue = (double)scrValue;
					scrollBarViewportSize = (double)viewportSize;
				}
				else
				{
					// An empty or inverted range such as 0 to 0 zeroes everything, which
					// UpdateScollbars turns into a hidden bar.
					scrollBarMin = 0.0;
					scrollBarMax = 0.0;
					scrollBarValue = 0.0;
					scrollBarViewportSize = 0.0;
				}
			}
		}
	}

	public partial class FcsViewerInterop : ContentControl
	{
		#region Dependency Properties
		/// <summary>
		/// Changing the display object calls UpdateDocument, which creates the host only when the
		/// first non-null object arrives.
		/// </summary>
		public static readonly DependencyProperty ViewerObjectProperty = DependencyProperty.Register("ViewerObject",
            typeof(object), typeof(FcsViewerInterop), new UIPropertyMetadata(null,
                new PropertyChangedCallback(DocumentChanged)));

		/// <summary>
		/// Bound two-way to the horizontal ScrollBar in the markup; changes reach the table through
		/// PropertiesChanged and SetScrollBarPosition.
		/// </summary>
		public static readonly DependencyProperty HorizontalInnerScrollValueProperty = DependencyProperty.Register("HorizontalInnerScrollValue",
                typeof(double), typeof(FcsViewerInterop), new UIPropertyMetadata((double)0, new PropertyChangedCallback(PropertiesChanged)));
        public double HorizontalInnerScrollValue { get { return (double)GetValue(HorizontalInnerScrollValueProperty); } set { SetValue(HorizontalInnerScrollValueProperty, value); } }

		/// <summary>
		/// Acts as a refresh trigger: each change recomputes both bars including their values. WPF
		/// skips the callback when the same value is set again, so callers must change it.
		/// </summary>
		public static readonly DependencyProperty UpdateProperty = DependencyProperty.Register("Update",
                typeof(double), typeof(FcsViewerInterop), new UIPropertyMetadata(new PropertyChangedCallback(PropertiesChanged)));
        public double Update { get { return (double)GetValue(UpdateProperty); } set { SetValue(UpdateProperty, value); } }

		public static readonly DependencyProperty VerticalInnerScrollValueProperty = DependencyProperty.Register("VerticalInnerScrollValue",
                typeof(double), typeof(FcsViewerInterop), new UIPropertyMetadata((double)0, new PropertyChangedCallback(PropertiesChanged)));
        public double VerticalInnerScrollValue { get { return (double)GetValue(VerticalInnerScrollValueProperty); } set { SetValue(VerticalInnerScrollValueProperty, value); } }

		public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register("FileName",
                typeof(string), typeof(FcsViewerInterop), new UIPropertyMetadata(null, new PropertyChangedCallback(DocumentChanged)));

		public static readonly DependencyProperty IsTableProperty = DependencyProperty.Register("IsTable",
				typeof(bool), typeof(FcsViewerInterop), new UIPropertyMetadata(false, new PropertyChangedCallback(PropertiesChanged)));


        public object ViewerObject { get { return GetValue(ViewerObjectProperty); } set { SetValue(ViewerObjectProperty, value); } }
		public string FileName { get { return GetValue(FileNameProperty) as string; } set { SetValue(FileNameProperty, value); } }
		public bool IsTable { get { return (bool)GetValue(IsTableProperty); } set { SetValue(IsTableProperty, value); } }
		#endregion

		private static void PropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FcsViewerInterop viewer = d as FcsViewerInterop;
            viewer.UpdateProperties(e.Property.Name);
        }

        /// <summary>
        /// Before the first layout pass both bars measure zero, so scrollBarSize starts at 1 and
        /// UpdateScollbars measures again.
        /// </summary>
        public FcsViewerInterop()
        {
            InitializeComponent();
            if (scrollBarHorizontalInner.ActualHeight > 0 && scrollBarHorizontalInner.ActualHeight != double.NaN)
            {
                scrollBarSize = scrollBarHorizontalInner.ActualHeight;
            }
            else if (scrollBarVerticalInner.ActualWidth > 0 && scrollBarVerticalInner.ActualWidth != double.NaN)
            {
                scrollBarSize = scrollBarVerticalInner.ActualWidth;
            }
            else
            {
                scrollBarSize = 1;
            }
            this.LayoutUpdated += new EventHandler(OnLayoutUpdated);
        }


        private double scrollBarSize ;

        #region Protected members
        private FcsViewerHost fcsViewerHost;

        /// <summary>
        /// Builds the single host and puts it in viewerGrid; once it is in a window's visual tree,
        /// WPF calls BuildWindowCore. Later changes, even back to null, keep that host.
        /// </summary>
        private void UpdateDocument()
        {
            if (ViewerObject != null)
            {
                if (fcsViewerHost == null)
                {
                    fcsViewerHost = new FcsViewerHost(this);
                    fcsViewerHost.VerticalAlignment = VerticalAlignment.Stretch;
                    fcsViewerHost.HorizontalAlignment = HorizontalAlignment.Stretch;
                    this.viewerGrid.Children.Add(fcsViewerHost);
                    Grid.SetColumn(fcsViewerHost, 0);
                    Grid.SetRow(fcsViewerHost, 0);
                }
            }
        }

        /// <summary>
        /// Nothing is forwarded before the host exists.
        /// </summary>
        private void UpdateProperties(string propName)
        {
            if (fcsViewerHost != null)
            {
                if (propName == HorizontalInnerScrollValueProperty.Name)
                {
                    fcsViewerHost.SetScrollBarPosition(enumAimFcsDisplayScrollBar.enumAimFcsDisplayScrollBarHorizontal, this.HorizontalInnerScrollValue);
                }
                else if (propName == VerticalInnerScrollValueProperty.Name)
                {
                    fcsViewerHost.SetScrollBarPosition(enumAimFcsDisplayScrollBar.enumAimFcsDisplayScrollBarVertical, this.VerticalInnerScrollValue);
                }
                else if (propName == UpdateProperty.Name)
                {
                    UpdateScollbars(true);
                }
            }
        }

		/// <summary>
		/// Passing false refreshes range, viewport and visibility on each layout pass but leaves
		/// each bar's Value, and through the binding the table position, untouched.
		/// </summary>
		protected void OnLayoutUpdated(object sender, EventArgs e)
		{
			UpdateScollbars(false);
		}

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // After a resize the bar values are also taken from the table.
            UpdateScollbars(true);
        }

		protected void UpdateScollbars(bool withValue)
		{
            if (scrollBarSize == double.NaN || scrollBarSize <= 1.0)
            {
                if (scrollBarHorizontalInner.ActualHeight > 0 )
                {
                    scrollBarSize = scrollBarHorizontalInner.ActualHeight;
                }
                else if(scrollBarVerticalInner.ActualWidth > 0 )
                {
                    scrollBarSize = scrollBarVerticalInner.ActualWidth;
                }
            }
            // The thickness handed on is 10 units scaled by zoom; at zoom 1.25 that is 12.5,
            // rounded to 13 in GetScrollBarProperties.
            scrollBarSize = 10;
			if (fcsViewerHost == null)
				return;

			// in order of "virtual client area" as described in confocor viewer control
			List<enumAimFcsDisplayScrollBar> lst = new List<enumAimFcsDisplayScrollBar>();
			lst.Add(enumAimFcsDisplayScrollBar.enumAimFcsDisplayScrollBarHorizontal);
			lst.Add(enumAimFcsDisplayScrollBar.enumAimFcsDisplayScrollBarVertical);

			
			// Each index maps to one enum value and its ScrollBar, horizontal first, then
			// vertical.
			for (int i = 0; i < lst.Count; i++)
			{
				enumAimFcsDisplayScrollBar eScrollBar;
				ScrollBar scrollBar;
				if (i == 0)
				{
					eScrollBar = enumAimFcsDisplayScrollBar.enumAimFcsDisplayScrollBarHorizontal;
					scrollBar = scrollBarHorizontalInner;
				}
				else if (i == 1)
				{
					eScrollBar = enumAimFcsDisplayScrollBar.enumAimFcsDisplayScrollBarVertical;
					scrollBar = scrollBarVerticalInner;
				}
				else
				{
					continue;
				}


				double scrollBarMin;
				double scrollBarMax;
				double scrollBarValue;
				double scrollBarViewportSize;

        // WPF sizes are multiplied by the workspace zoom for the native table, so a 400-wide grid
        // at zoom 1.5 is passed as 600.
        double zoom = AimApplication.Current.Options.WorkspaceZoom;

				fcsViewerHost.GetScrollBarProperties(eScrollBar, scrollBarSize*zoom, viewerGrid.ActualWidth*zoom, viewerGrid.ActualHeight*zoom, out scrollBarMin, out scrollBarMax, out scrollBarValue, out scrollBarViewportSize);
				// update scrollbar properties
				if (scrollBar.Minimum != scrollBarMin)
				{
					// Minimum and Maximum are written before Value so it is not coerced into the
					// old range; each is set only when it differs.
					scrollBar.Minimum = scrollBarMin;
				}
				if (scrollBar.Maximum != scrollBarMax)
				{
					scrollBar.Maximum = scrollBarMax;
				}
				// Setting Value updates the bound inner scroll property, which sends the same
				// position back to the table.
				if (withValue && scrollBar.Value != scrollBarValue)
				{
					scrollBar.Value = scrollBarValue;
				}
				if (scrollBar.ViewportSize != scrollBarViewportSize)
				{
					scrollBar.ViewportSize = scrollBarViewportSize;
				}
				// Hidden rather than Collapsed keeps the bar's Auto row or column at its size, so
				// the display area does not shift.
				if (scrollBarMin >= scrollBarMax)
				{
					scrollBar.Visibility = Visibility.Hidden;
				}
				else
				{
					scrollBar.Visibility = Visibility.Visible;
				}
			}
		}

        /// <summary>
        /// Both callbacks are registered only on FcsViewerInterop, so d is always that type.
        /// </summary>
        private static void DocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FcsViewerInterop viewer = d as FcsViewerInterop;
            viewer.UpdateDocument();
        }

        #endregion
    }
}
