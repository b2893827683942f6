/*
 * A thumbnail tile with an image, a header and a close button, whose layout follows a three-way
 * preview mode and whose header is shortened with an ellipsis to fit MaxWidth. Mode and header
 * changes both end in UpdateHeader, which measures the named XAML parts and trims the text in the
 * middle. The close handler raises a direct Close event, and ThumbnailCloseButtonConverter yields
 * true only when two booleans are both true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ThumbnailControl.xaml
    /// </summary>
    public partial class ThumbnailControl : ContentControl
    {
        #region routed events
        /// <summary>
        /// Direct routing means only handlers attached to this control hear Close; it does not
        /// bubble to containers.
        /// </summary>
        public static readonly RoutedEvent CloseEvent =
           System.Windows.EventManager.RegisterRoutedEvent("Close", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ThumbnailControl));

        public event RoutedEventHandler Close
        {
            add { this.AddHandler(CloseEvent, value); }
            remove { this.RemoveHandler(CloseEvent, value); }
        }


        #endregion

        #region dependancy properties
        public static readonly DependencyProperty ThumbnailProperty =
          DependencyProperty.Register("Thumbnail", typeof(ImageSource), typeof(ThumbnailControl),
              new UIPropertyMetadata(null));
        public ImageSource Thumbnail
        {
            get { return (ImageSource)GetValue(ThumbnailProperty); }
            set { SetValue(ThumbnailProperty, value); }
        }


        /// <summary>
        /// The callback fires only on a real change, so the XAML's own layout stands until a mode
        /// other than Non is set.
        /// </summary>
        public static readonly DependencyProperty ThumbnailPreviewModeProperty =
          DependencyProperty.Register("ThumbnailPreviewMode", typeof(ThumbnailPreviewMode), typeof(ThumbnailControl),
              new UIPropertyMetadata(ThumbnailPreviewMode.Non,ThumbnailPreviewModeChanged));
        public ThumbnailPreviewMode ThumbnailPreviewMode
        {
            get { return (ThumbnailPreviewMode)GetValue(ThumbnailPreviewModeProperty); }
            set { SetValue(ThumbnailPreviewModeProperty, value); }
        }
        private static void ThumbnailPreviewModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ThumbnailControl control = (d as ThumbnailControl);
            if (control == null)
                return;
            // Non hides the image in row 1; Small shows a 30-high image beside the top-aligned
            // buttons in row 1; Large moves a 60-high image spanning two columns and the buttons
            // to row 0, pulling the close button 18 left over the image.
            if (control.ThumbnailPreviewMode == ThumbnailPreviewMode.Non)
            {
                control.thumbnailImage.Visibility = Visibility.Collapsed;
                control.thumbnailImage.Margin = new Thickness(0, 0, 0, 0);
                Grid.SetRow(control.thumbnailImage, 1);
                Grid.SetColumnSpan(control.thumbnailImage, 1);
                Grid.SetRow(control.buttonGrid, 1);
                control.buttonGrid.VerticalAlignment = VerticalAlignment.Center;
                control.closeButton.Margin = new Thickness(3, 0, 0, 0);
            }
            else if (control.ThumbnailPreviewMode == ThumbnailPreviewMode.Small)
            {
                control.thumbnailImage.Visibility = Visibility.Visible;
                control.thumbnailImage.Margin = new Thickness(-3, 0, +8, 0);
                control.thumbnailImage.Height = 30;
                Grid.SetRow(control.thumbnailImage, 1);
                Grid.SetColumnSpan(control.thumbnailImage, 1);
                Grid.SetRow(control.buttonGrid, 1);
                control.buttonGrid.VerticalAlignment = VerticalAlignment.Top;
                control.closeButton.Margin = new Thickness(3, 0, 0, 0);
            }
            else if (control.ThumbnailPreviewMode == ThumbnailPreviewMode.Large)
            {
                control.thumbnailImage.Visibility = Visibility.Visible;
                control.thumbnailImage.Margin = new Thickness(-3, 0, 0, 0);
                control.thumbnailImage.Height = 60;
                Grid.SetRow(control.thumbnailImage, 0);
                Grid.SetColumnSpan(control.thumbnailImage, 2);
                Grid.SetRow(control.buttonGrid, 0);
                control.buttonGrid.VerticalAlignment = VerticalAlignment.Top;
                control.closeButton.Margin = new Thickness(-18, 3, 0, 0);
            }
            // New margins and sizes change the width left for the header, so it is fitted again.
            control.UpdateHeader();
        }




        public static readonly DependencyProperty UseCloseButtonProperty =
          DependencyProperty.Register("UseCloseButton", typeof(bool), typeof(ThumbnailControl),
              new UIPropertyMetadata(true));
        public bool UseCloseButton
        {
            get { return (bool)GetValue(UseCloseButtonProperty); }
            set { SetValue(UseCloseButtonProperty, value); }
        }

        public static readonly DependencyProperty HeaderProperty =
          DependencyProperty.Register("Header", typeof(string), typeof(ThumbnailControl),
              new UIPropertyMetadata(null, new PropertyChangedCallback(HeaderChanged)));
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ThumbnailControl control = (d as ThumbnailControl);
            if (control == null)
                return;
            control.UpdateHeader();
        }
        /// <summary>
        /// Writes the full header first, then shortens it only when the text exceeds 13 characters
        /// and fails to fit.
        /// </summary>
        private void UpdateHeader()
        {
            if (string.IsNullOrEmpty(Header))
                headerText.Visibility = Visibility.Collapsed;
            else
                headerText.Visibility = Visibility.Visible;
            headerText.Text = Header;
            string kText = headerText.Text;
            // With the default infinite MaxWidth the later width test can never pass, so no
            // trimming happens.
            if (string.IsNullOrEmpty(kText) || DoubleUtil.IsNaN(MaxWidth))
                return;
            int len = kText.Length;
            if (len <= 13)
                return;
            Size siz = new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity);
            headerText.Measure(siz);
            thumbnailImage.Measure(siz);
            closeButton.Measure(siz);
            double imageWidth = thumbnailImage.DesiredSize.Width;
            double closeWidth = closeButton.DesiredSize.Width;
            // Budget is MaxWidth minus what shares the header row; e.g. MaxWidth 150 in Small with
            // image 30, margins 8 and 3, button 16 leaves 93; Normal keeps all 150.
            double totalWidth = MaxWidth;
            if (ThumbnailPreviewMode == ThumbnailPreviewMode.Non)
            {
                totalWidth -= closeButton.Margin.Left + closeWidth;
            }
            else if (ThumbnailPreviewMode == ThumbnailPreviewMode.Small)
            {
                totalWidth -= imageWidth + thumbnailImage.Margin.Right + closeButton.Margin.Left + closeWidth;
            }

            if (headerText.DesiredSize.Width > totalWidth)
            {
                // Keeps the last 7 characters and the first len-10, dropping one more leading
                // character per try until it fits or 3 remain; a 20-character header first becomes
                // 10+"..."+7; if even 3 don't fit, the last try stays.
                int i = len - 10;
                for (; i >= 3; )
                {
                    string s = kText.Substring(0, i--) + "..." + kText.Substring(len - 7);
                    headerText.Text = s;
                    headerText.Measure(siz);
                    if (headerText.DesiredSize.Width <= totalWidth)
                        break;

                }
            }

        }

        #endregion

        #region event implementation
        /// <summary>
        /// Re-raises as this control's Close event with the control itself as source.
        /// </summary>
        private void OnCloseDocument(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(CloseEvent, this));
        }
        #endregion event implementation

        #region construction
        public ThumbnailControl()
        {
            InitializeComponent();
        }
        #endregion
    }

    /// <summary>
    /// Returns true only for exactly two non-null boolean values that are both true; any other
    /// input yields false.
    /// </summary>
    public class ThumbnailCloseButtonConverter : System.Windows.Data.IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null || values.Length != 2 || values[0] == null || values[1] == null ||
                !typeof(bool).IsAssignableFrom(values[0].GetType()) || !typeof(bool).IsAssignableFrom(values[1].GetType()))
                return (false);
            if ((bool)values[0] && (bool)values[1])
                return (true);
            return (false);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return (null);
        }
        #endregion
    }
}
