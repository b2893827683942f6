/*
 * Places one laser-line mark on a Canvas. It maps the LaserLine wavelength linearly from the
 * window CenterWaveLength ± BandWidth/2 onto the pixels MinPixel to MaxPixel. Every property
 * change and every render-size change recomputes the place, and a line outside the window is
 * collapsed.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
  public class LaserLinesItem : Grid
  {
    /// <summary>
    /// All properties share one callback, so any change recomputes the position. MinWaveLength and
    /// MaxWaveLength are outputs that CalcPosition overwrites from CenterWaveLength and BandWidth.
    /// </summary>
    public static readonly DependencyProperty LaserLineProperty = DependencyProperty.Register("LaserLine", typeof(double), typeof(LaserLinesItem), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

    public static readonly DependencyProperty MinWaveLengthProperty = DependencyProperty.Register("MinWaveLength", typeof(double), typeof(LaserLinesItem), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty MaxWaveLengthProperty = DependencyProperty.Register("MaxWaveLength", typeof(double), typeof(LaserLinesItem), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty CenterWaveLengthProperty = DependencyProperty.Register("CenterWaveLength", typeof(double), typeof(LaserLinesItem), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty BandWidthProperty = DependencyProperty.Register("BandWidth", typeof(double), typeof(LaserLinesItem), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty MinPixelProperty = DependencyProperty.Register("MinPixel", typeof(double), typeof(LaserLinesItem), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty MaxPixelProperty = DependencyProperty.Register("MaxPixel", typeof(double), typeof(LaserLinesItem), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((LaserLinesItem)d).UpdateStyle(e.Property.Name);

    }
    /// <summary>
    /// All values are still 0 here, so BandWidth 0 makes CalcPosition return at once.
    /// </summary>
    public LaserLinesItem()
    {
      CalcPosition();
    }
    private void UpdateStyle(string Name)
    {

      CalcPosition();
      this.SnapsToDevicePixels = false;
    }
    private void CalcPosition()
    {
      // Writing these properties re-enters CalcPosition through the callback. The recursion stops
      // because setting a dependency property to its current value raises no change.
      MinWaveLength = CenterWaveLength - BandWidth / 2.0;
      MaxWaveLength = CenterWaveLength + BandWidth / 2.0;
      // A zero-width window returns before clearing children or changing visibility, leaving the
      // last placement as it was.
      if (MaxWaveLength - MinWaveLength == 0.0)
      {
        return;
      }
      // Grid children are removed on every placement, so content added to this item does not
      // survive a recalculation.
      this.Children.Clear();
      if (MaxWaveLength - MinWaveLength != 0.0 && (LaserLine >= MinWaveLength) && (LaserLine <= MaxWaveLength))
      {
        // Example: CenterWaveLength 550 and BandWidth 300 give 400 to 700. With MinPixel 0 and
        // MaxPixel 600 that is 2 pixels per unit, so LaserLine 488 sits at left 176. MinPixel
        // is also the offset of the window's start.
        Canvas.SetLeft(this, MinPixel + ((MaxPixel - MinPixel) / (MaxWaveLength - MinWaveLength)) * ((LaserLine) - MinWaveLength));
        this.Margin = new Thickness(0, -2, 0, -2);
        this.Visibility = Visibility.Visible;
      }
      else
      {
        this.Visibility = Visibility.Collapsed;
      }
    }
    protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
    {
      base.OnRenderSizeChanged(sizeInfo);
      CalcPosition();
    }
    public double LaserLine
    {
      get { return (double)GetValue(LaserLineProperty); }
      set { SetValue(LaserLineProperty, value); }
    }

    public double CenterWaveLength
    {
      get { return (double)GetValue(CenterWaveLengthProperty); }
      set { SetValue(CenterWaveLengthProperty, value); }
    }

    public double BandWidth
    {
      get { return (double)GetValue(BandWidthProperty); }
      set { SetValue(BandWidthProperty, value); }
    }

    public double MinWaveLength
    {
      get { return (double)GetValue(MinWaveLengthProperty); }
      set { SetValue(MinWaveLengthProperty, value); }
    }
    public double MaxWaveLength
    {
      get { return (double)GetValue(MaxWaveLengthProperty); }
      set { SetValue(MaxWaveLengthProperty, value); }
    }

    public double MinPixel
    {
      get { return (double)GetValue(MinPixelProperty); }
      set { SetValue(MinPixelProperty, value); }
    }
    public double MaxPixel
    {
      get { return (double)GetValue(MaxPixelProperty); }
      set { SetValue(MaxPixelProperty, value); }
    }
  }
}
