/*
 * Hosts the native image viewer in a WPF content control and keeps four WPF scroll bars in step
 * with it. Setting ViewerObject or FileName runs UpdateDocument, which creates, keeps or replaces
 * the ImageViewerHost in viewerGrid according to the viewer's current window handle. Writing any
 * of the four scroll values pushes that position to the matching viewer scroll bar. Resizing,
 * ScrollbarChange or a direct UpdateScollbars call pulls range, position and viewport size back
 * from the viewer for every bar, scaled by the workspace zoom. All of this is skipped while no
 * host exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ZenLightEditionImageViewer.Interop;

namespace IxbeRia.AIM
{
    /// <summary>
    /// viewer for lsm data, usually not used in conjunction with FileName
    /// Integrates AimImageViewer in WPF controls 
    /// </summary>
    public partial class ImageViewerInterop : ContentControl, IDisposable
    {
        /// <summary>
        /// Registered as object but exposed as AimImageViewer: the getter returns null for any
        /// other value, which UpdateDocument treats as having no viewer.
        /// </summary>
        public static readonly DependencyProperty ViewerObjectProperty = DependencyProperty.Register("ViewerObject", typeof(object),
             typeof(ImageViewerInterop),
             new UIPropertyMetadata(null, new PropertyChangedCallback(DocumentChanged)));
        public AimImageViewer ViewerObject{
            get {
                return GetValue(ViewerObjectProperty) as AimImageViewer;
            }
            set {
                SetValue(ViewerObjectProperty, value);
            }
        }

        /// <summary>
        /// Shares the DocumentChanged callback with ViewerObject, but UpdateDocument looks only at
        /// ViewerObject, so a FileName change just re-checks the current viewer.
        /// </summary>
        public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register("FileName", typeof(string),
           typeof(ImageViewerInterop),
           new UIPropertyMetadata(null, new PropertyChangedCallback(DocumentChanged)));

        public string FileName{
            get {
                return (string)GetValue(FileNameProperty);
            }
            set {
                SetValue(FileNameProperty, value);
            }
        }

        /// <summary>
        /// Pushed to the viewer's outside bottom bar by UpdateProperties; the default 0 is never
        /// sent, because property callbacks run only when the value changes.
        /// </summary>
        public static readonly DependencyProperty HorizontalOuterScrollValueProperty = DependencyProperty.Register("HorizontalOuterScrollValue", typeof(double),
            typeof(ImageViewerInterop),
            new UIPropertyMetadata((double)0, new PropertyChangedCallback(PropertiesChanged)));
        // scrolling view
        public double HorizontalOuterScrollValue{
            get {
                return (double)GetValue(HorizontalOuterScrollValueProperty);
            }
            set {
                SetValue(HorizontalOuterScrollValueProperty, value);
            }
        }

        /// <summary>
        /// Pushed to the viewer's outside right bar.
        /// </summary>
        public static readonly DependencyProperty VerticalOuterScrollValueProperty = DependencyProperty.Register("VerticalOuterScrollValue", typeof(double),
            typeof(ImageViewerInterop),
             new UIPropertyMetadata((double)0, new PropertyChangedCallback(PropertiesChanged)));
        // scrolling view
        public double VerticalOuterScrollValue{
            get {
                return (double)GetValue(VerticalOuterScrollValueProperty);
            }
            set {
                SetValue(VerticalOuterScrollValueProperty, value);
            }
        }

        /// <summary>
        /// Pushed to the viewer's inside bottom bar.
        /// </summary>
        public static readonly DependencyProperty HorizontalInnerScrollValueProperty = DependencyProperty.Register("HorizontalInnerScrollValue", typeof(double),
            typeof(ImageViewerInterop),
            new UIPropertyMetadata((double)0, new PropertyChangedCallback(PropertiesChanged)));
        // view in viewport
        public double HorizontalInnerScrollValue{
            get {
                return (double)GetValue(HorizontalInnerScrollValueProperty);
            }
            set {
                SetValue(HorizontalInnerScrollValueProperty, value);
            }
        }

        /// <summary>
        /// Pushed to the viewer's inside right bar.
        /// </summary>
        public static readonly DependencyProperty VerticalInnerScrollValueProperty = DependencyProperty.Register("VerticalInnerScrollValue", typeof(double),
            typeof(ImageViewerInterop),
            new UIPropertyMetadata((double)0, new PropertyChangedCallback(PropertiesChanged)));
        // view in viewport
        public double VerticalInnerScrollValue{
            get {
                return (double)GetValue(VerticalInnerScrollValueProperty);
            }
            set {
                SetValue(VerticalInnerScrollValueProperty, value);
            }
        }
        /// <summary>
        /// Its value is never read; only a change triggers a full UpdateScollbars refresh, so
        /// setting a new value such as 1 after 0 forces one, while setting the same value again
        /// does nothing.
        /// </summary>
        public static readonly DependencyProperty ScrollbarChangeProperty = DependencyProperty.Register("ScrollbarChange", typeof(int),
           typeof(ImageViewerInterop), new UIPropertyMetadata(0, new PropertyChangedCallback(PropertiesChanged)));
        // language change : need to update scroll bar orientation
        public int ScrollbarChange {
            get {
                return (int)GetValue(ImageViewerInterop.ScrollbarChangeProperty);
            }
            set {
                SetValue(ImageViewerInterop.ScrollbarChangeProperty, value);
            }
        }
        
        private ImageViewerHost imageViewerHost;
        /// <summary>
        /// Scroll bar thickness in unzoomed units sent to the viewer after multiplying by workspace
        /// zoom, so 10 at zoom 1.5 is sent as 15.
        /// </summary>
        private double scrollBarSize = 10;

        public ImageViewerInterop() {
            InitializeComponent();
        }

        /// <summary>
        /// Registered only on ImageViewerInterop properties, so d is always an instance; the name
        /// of the changed property picks the action.
        /// </summary>
        static void PropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ImageViewerInterop viewer = d as ImageViewerInterop;
            viewer.UpdateProperties(e.Property.Name);
        }

        /// <summary>
        /// Three outcomes: with no viewer the host is removed and disposed; when the host's handle
        /// differs from the viewer's and the host is not waiting for BuildWindowCore, it is torn
        /// down and a new one is built; otherwise the existing host is kept.
        /// </summary>
        void UpdateDocument() {
            if (imageViewerHost != null) {
                if (ViewerObject == null) {
                    viewerGrid.Children.Remove(imageViewerHost);
                    imageViewerHost.Dispose();
                    imageViewerHost = null;
                }
                else if (imageViewerHost.windowHandle != new IntPtr(((IAimImageViewer)ViewerObject).GetWindowHandle()) && !imageViewerHost.pendingCreate) {
                    viewerGrid.Children.Remove(imageViewerHost);
                    imageViewerHost.Dispose();
                    imageViewerHost = null;
                }
            }
            if (imageViewerHost == null && ViewerObject != null) {
                // Passing this control lets BuildWindowCore read ViewerObject, Background and
                // Foreground; pendingCreate must be raised before the host joins the visual tree,
                // after which WPF may build its window.
                imageViewerHost = new ImageViewerHost(this);
                imageViewerHost.VerticalAlignment = VerticalAlignment.Stretch;
                imageViewerHost.HorizontalAlignment = HorizontalAlignment.Stretch;

                imageViewerHost.pendingCreate = true;
                viewerGrid.Children.Add(imageViewerHost);
                // The host occupies cell 0,0 of viewerGrid and stretches to fill it.
                Grid.SetColumn(imageViewerHost, 0);
                Grid.SetRow(imageViewerHost, 0); 
              
            }
        }

        /// <summary>
        /// Each scroll value goes only to its own viewer bar and is not read back, so the WPF
        /// scroll bars themselves are refreshed only by UpdateScollbars.
        /// </summary>
        void UpdateProperties(string propertyName) {
            if (imageViewerHost == null)
                return;
            if (propertyName == "HorizontalOuterScrollValue") {
                imageViewerHost.SetScrollBarPosition(enumAimImageViewerScrollBar.AimImageViewScrollbarOutsideBottom, HorizontalOuterScrollValue);
            }
            else if (propertyName == "VerticalOuterScrollValue") {
                imageViewerHost.SetScrollBarPosition(enumAimImageViewerScrollBar.AimImageViewScrollbarOutsideRight, VerticalOuterScrollValue);
            }
            else if (propertyName == "HorizontalInnerScrollValue") {
                imageViewerHost.SetScrollBarPosition(enumAimImageViewerScrollBar.AimImageViewScrollbarInsideBottom, HorizontalInnerScrollValue);
            }
            else if (propertyName == "VerticalInnerScrollValue") {
                imageViewerHost.SetScrollBarPosition(enumAimImageViewerScrollBar.AimImageViewScrollbarInsideRight, VerticalInnerScrollValue);
            }
            else if (propertyName == "ScrollbarChange") {
                UpdateScollbars();
            }
        }

        /// <summary>
        /// Every change in layout size re-reads all four bars, because the display extents sent to
        /// the viewer come from viewerGrid's actual size.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
            base.OnRenderSizeChanged(sizeInfo);
            UpdateScollbars();
        }

        // there seems no event when zoom is changed
        // so we have to explicitely invoke UpdateScollbars from outside

        protected void UpdateScollbars() {
            // Each pass pairs one viewer scroll bar with its WPF ScrollBar and copies range, value
            // and viewport back; sizes are sent multiplied by the zoom, so a 400 by 300 grid at
            // zoom 1.25 is sent as 500 by 375 with a bar size of 12.5.
            if (imageViewerHost == null)
                return;
            // For i from 0 to 3 the final else branch is never reached; it only gives both locals
            // a definite value.
            for (int i = 0; i < 4; i++) {
                double scrollBarMin, scrollBarMax, scrollBarValue, scrollBarViewportSize;
                enumAimImageViewerScrollBar eScrollBar;
                ScrollBar scrollBar;
                if (i == 0) {
                    eScrollBar = enumAimImageViewerScrollBar.AimImageViewScrollbarOutsideBottom;
                    scrollBar = scrollBarHorizontalOuter;
                } else if (i == 1) {
                    eScrollBar = enumAimImageViewerScrollBar.AimImageViewScrollbarOutsideRight;
                    scrollBar = scrollBarVerticalOuter;
                }
                else if (i == 2) {
                    eScrollBar = enumAimImageViewerScrollBar.AimImageViewScrollbarInsideBottom;
                    scrollBar = scrollBarHorizontalInner;
                }
                else if (i == 3) {
                    eScrollBar = enumAimImageViewerScrollBar.AimImageViewScrollbarInsideRight;
                    scrollBar = scrollBarVerticalInner;
                }
                else
                    continue;
                // Read on every pass rather than cached, so the zoom in effect at the time of the
                // call is used.
                double zoom = AimApplication.Current.Options.WorkspaceZoom;
                imageViewerHost.GetScrollBarProperties(eScrollBar, scrollBarSize * zoom, viewerGrid.ActualWidth * zoom, viewerGrid.ActualHeight * zoom,
                    out scrollBarMin, out scrollBarMax, out scrollBarValue, out scrollBarViewportSize);
                scrollBar.Minimum = scrollBarMin;
                scrollBar.Maximum = scrollBarMax;
                scrollBar.Value = scrollBarValue;
                // ViewportSize is kept at 1 or more because the host reports 0 whenever there is
                // nothing to scroll.
                scrollBar.ViewportSize = scrollBarViewportSize < 1 ? 1 : scrollBarViewportSize;
                // Equal minimum and maximum, including the all-zero result for a missing viewer or
                // an empty range, collapses the bar so that it takes up no layout space.
                if (scrollBarMin >= scrollBarMax)
                    scrollBar.Visibility = Visibility.Collapsed;
                else
                    scrollBar.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Runs for changes to both ViewerObject and FileName.
        /// </summary>
        static void DocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ImageViewerInterop viewer = d as ImageViewerInterop;
            viewer.UpdateDocument();
        }

        /// <summary>
        /// Disposes the host first; clearing a non-null ViewerObject then fires DocumentChanged,
        /// whose UpdateDocument removes the still-referenced host from viewerGrid and disposes it
        /// again before the field is cleared here.
        /// </summary>
        public void Dispose() {
            if (imageViewerHost != null)
                imageViewerHost.Dispose();
            ViewerObject = null;
            imageViewerHost = null;
        }
    }
}
