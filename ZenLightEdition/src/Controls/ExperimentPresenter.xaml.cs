/*
 * Builds an icon summing up an acquisition from a set of flags and shows the memory size in its
 * corner. Every flag, MemorySize and IsExperimentRunning share the StyleChanged callback. That
 * callback discards the current Content and builds a new Grid of stacked icon parts, or shows
 * IsExperimentRunningContent instead while running. A separate SizeChanged handler only clips a
 * child named BlackBorder to a triangle matching the current size and never rebuilds the icon.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IxbeRia.Resources.Icons;
using IxbeRia.Utilities;

namespace IxbeRia.Controls
{
    public partial class ExperimentPresenter
    {
        #region DependencyProperties
        public static readonly DependencyProperty MemorySizeProperty = DependencyProperty.Register("MemorySize", typeof(string), typeof(ExperimentPresenter), new UIPropertyMetadata(string.Empty, StyleChanged));
        public static readonly DependencyProperty IsZStackProperty = DependencyProperty.Register("IsZStack", typeof(bool), typeof(ExperimentPresenter), new UIPropertyMetadata(false, StyleChanged));
        public static readonly DependencyProperty Is3DProperty = DependencyProperty.Register("Is3D", typeof(bool), typeof(ExperimentPresenter), new UIPropertyMetadata(false, StyleChanged));
        public static readonly DependencyProperty IsBleachingProperty = DependencyProperty.Register("IsBleaching", typeof(bool), typeof(ExperimentPresenter), new UIPropertyMetadata(false, StyleChanged));
        public static readonly DependencyProperty IsMosaixProperty = DependencyProperty.Register("IsMosaix", typeof(bool), typeof(ExperimentPresenter), new UIPropertyMetadata(false, StyleChanged));
        public static readonly DependencyProperty IsMultiChannelProperty = DependencyProperty.Register("IsMultiChannel", typeof(bool), typeof(ExperimentPresenter), new UIPropertyMetadata(false, StyleChanged));
        public static readonly DependencyProperty IsPositionsProperty = DependencyProperty.Register("IsPositions", typeof(bool), typeof(ExperimentPresenter), new UIPropertyMetadata(false, StyleChanged));
        public static readonly DependencyProperty IsTimeSeriesProperty = DependencyProperty.Register("IsTimeSeries", typeof(bool), typeof(ExperimentPresenter), new UIPropertyMetadata(false, StyleChanged));
        public static readonly DependencyProperty IsExperimentRunningProperty = DependencyProperty.Register("IsExperimentRunning", typeof(bool), typeof(ExperimentPresenter), new UIPropertyMetadata(false, StyleChanged));
        /// <summary>
        /// This is the only property without a callback, so assigning new content while
        /// IsExperimentRunning is already true does not show it until another property changes.
        /// </summary>
        public static readonly DependencyProperty IsExperimentRunningContentProperty = DependencyProperty.Register("IsExperimentRunningContent", typeof(object), typeof(ExperimentPresenter), new UIPropertyMetadata());
        #endregion

        #region Constructors
        public ExperimentPresenter()
        {
            InitializeComponent();
            // Resizing only updates the clip. The icon and its memory label are rebuilt only by
            // property changes.
            SizeChanged += ExperimentPresenter_SizeChanged;
        } 
        #endregion


        void ExperimentPresenter_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // If no child named BlackBorder is found, the handler does nothing.
            Border b = VisualTreeHelperEx.FindVisualChild(this, "BlackBorder") as Border;
            if (b != null)
            {
                // The figure runs from (0,0) to (ActualWidth,0) to (0,ActualHeight) and closes,
                // keeping the top-left triangle. At 100 by 60, everything below the diagonal from
                // (100,0) to (0,60) is hidden.
                PathGeometry pg = new PathGeometry();
                PathFigure pathFigure = new PathFigure();
                pathFigure.StartPoint = new Point(0, 0);
                pathFigure.IsClosed = true;

                LineSegment lineSegment = new LineSegment() { Point = new Point(ActualWidth, 0) };
                pathFigure.Segments.Add(lineSegment);

                lineSegment = new LineSegment() { Point = new Point(0, ActualHeight) };
                pathFigure.Segments.Add(lineSegment);

                lineSegment = new LineSegment() { Point = new Point(0, 0) };
                pathFigure.Segments.Add(lineSegment);

                pg.Figures.Add(pathFigure);

                b.Clip = pg;
            }


        }



        #region Public Properties
        public string MemorySize
        {
            get { return (string)GetValue(MemorySizeProperty); }
            set { SetValue(MemorySizeProperty, value); }
        }
        public bool IsZStack
        {
            get { return (bool)GetValue(IsZStackProperty); }
            set { SetValue(IsZStackProperty, value); }
        }
        public bool Is3D
        {
            get { return (bool)GetValue(Is3DProperty); }
            set { SetValue(Is3DProperty, value); }
        }
        public bool IsBleaching
        {
            get { return (bool)GetValue(IsBleachingProperty); }
            set { SetValue(IsBleachingProperty, value); }
        }
        public bool IsMosaix
        {
            get { return (bool)GetValue(IsMosaixProperty); }
            set { SetValue(IsMosaixProperty, value); }
        }
        public bool IsMultiChannel
        {
            get { return (bool)GetValue(IsMultiChannelProperty); }
            set { SetValue(IsMultiChannelProperty, value); }
        }
        public bool IsPositions
        {
            get { return (bool)GetValue(IsPositionsProperty); }
            set { SetValue(IsPositionsProperty, value); }
        }
        public bool IsTimeSeries
        {
            get { return (bool)GetValue(IsTimeSeriesProperty); }
            set { SetValue(IsTimeSeriesProperty, value); }
        }
        public bool IsExperimentRunning
        {
            get { return (bool)GetValue(IsExperimentRunningProperty); }
            set { SetValue(IsExperimentRunningProperty, value); }
        }
        public object IsExperimentRunningContent
        {
            get { return GetValue(IsExperimentRunningContentProperty); }
            set { SetValue(IsExperimentRunningContentProperty, value); }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Every property change rebuilds the icon from scratch, so the result depends only on the
        /// current values and not on the order in which they were set.
        /// </summary>
        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ExperimentPresenter)d).UpdateStyle(e.Property.Name);
        }
        private void UpdateStyle(string Name)
        {
            Grid g = new Grid();

            // The new grid replaces the old icon at once. While running, Content is swapped again
            // for IsExperimentRunningContent and the grid stays empty.
            Content = g;

            bool isAddedTimeSeries = false;
            if (IsExperimentRunning)
            {
                Content = IsExperimentRunningContent;
            }
            else
            {
                // Image in general
                if (!IsZStack)
                {
                    // A time-series icon takes the place of the plain 2D icon rather than being
                    // drawn over it. The remaining parts are overlays added in a fixed order, so
                    // later ones are drawn on top in the Grid.
                    if (IsTimeSeries)
                    {
                        g.Children.Add(new Experiment_TimeSeries());
                        isAddedTimeSeries = true;
                    }
                    if (!isAddedTimeSeries)
                    {
                        g.Children.Add(new Experiment2D());
                    }

                    if (IsMosaix)
                    {
                        g.Children.Add(new Experiment_Mosaix());
                    }
                    if (IsPositions)
                    {
                        // The negative top margins shift the overlays up onto the base icon. The
                        // 3D branch uses its own offsets because its base icon is pushed down by
                        // 10.
                        g.Children.Add(new Experiment_Positions() { Margin = new Thickness(12, -10, 0, 0) });
                    }
                    if (IsMultiChannel)
                    {
                        g.Children.Add(new Experiment_MultiChannel());
                    }
                    if (IsBleaching)
                    {
                        g.Children.Add(new Experiment_Bleaching_2D() { Margin = new Thickness(0, -36, 0, 0) });
                    }
                }
                else
                // 3D Image
                {
                    // This branch mirrors the 2D one: a 3D time series replaces Experiment3D, and
                    // the other parts overlay it.
                    if (IsTimeSeries)
                    {
                        g.Children.Add(new Experiment_TimeSeries_3D() { Margin = new Thickness(-7, -5, 0, 0), ClipToBounds = true });
                        // The grid is clipped as well because negative margins pull the
                        // time-series part left and up past the grid's edge.
                        g.ClipToBounds = true;
                        isAddedTimeSeries = true;
                    }
                    if (!isAddedTimeSeries)
                    {
                         g.Children.Add(new Experiment3D() { Margin = new Thickness(0, 10, 0, 0) });
                    }
                    if (IsMosaix)
                    {
                        g.Children.Add(new Experiment_Mosaix() { Margin = new Thickness(0, -14, 0, 0) });
                    }
                    if (IsPositions)
                    {
                        g.Children.Add(new Experiment_Positions() { Margin = new Thickness(12, -22, 0, 0) });
                    }
                    if (IsMultiChannel)
                    {
                        g.Children.Add(new Experiment_MultiChannel() { Margin = new Thickness(0, -12, 0, 0) });
                    }
                    if (IsBleaching)
                    {
                        g.Children.Add(new Experiment_Bleaching_3D() { Margin = new Thickness(0, -40, 0, 0) });
                    }
                }

                // The memory label is added only once the control has been laid out. A rebuild
                // before the first layout pass, such as one from initial property values, leaves
                // no label until a later property change.
                if (ActualWidth != 0 && ActualHeight != 0)
                {
                    g.Children.Add(new System.Windows.Controls.Label()
                    {
                        Content = MemorySize,
                        Margin = new Thickness(0, 0, 2, 0),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                        VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                        Opacity = .5
                    });
                }
            }

            // Each part is clipped to its own bounds so that negative margins cannot spill it
            // outside its layout slot. While running, the grid is empty and this loop does
            // nothing.
            foreach (UIElement child in g.Children)
            {
                child.ClipToBounds = true;
            }
        }

        #endregion
    }
}
