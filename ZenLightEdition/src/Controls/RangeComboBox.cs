/*
 * Places a combo box on a Canvas as a box covering WaveLengthStart to WaveLengthEnd inside the
 * window CenterWaveLength ± BandWidth/2, mapped onto MinPixel to MaxPixel. CalcPosition sets the
 * left edge and height, then CalcWidth sets the width from the left edge CalcPosition just wrote,
 * so the two must run in that order. A box that had to be clamped or widened is dimmed to 0.3
 * opacity until the next property change resets it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Controls
{
  public class RangeComboBox : ComboBox
  {
    public static readonly DependencyProperty CenterWaveLengthProperty = DependencyProperty.Register("CenterWaveLength", typeof(double), typeof(RangeComboBox), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty BandWidthProperty = DependencyProperty.Register("BandWidth", typeof(double), typeof(RangeComboBox), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty MinPixelProperty = DependencyProperty.Register("MinPixel", typeof(double), typeof(RangeComboBox), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty MaxPixelProperty = DependencyProperty.Register("MaxPixel", typeof(double), typeof(RangeComboBox), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

    protected override void OnSelectionChanged(SelectionChangedEventArgs e)
    {
      base.OnSelectionChanged(e);
      
    }
    private const double minWidth = 10; // min width of metadata combo box

    public static readonly DependencyProperty WaveLengthStartProperty = DependencyProperty.Register("WaveLengthStart", typeof(double), typeof(RangeComboBox), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));
    public static readonly DependencyProperty WaveLengthEndProperty = DependencyProperty.Register("WaveLengthEnd", typeof(double), typeof(RangeComboBox), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

    /// <summary>
    /// Besides the change callback, each setter recomputes directly. The callback covers bindings
    /// and styles, which call SetValue without passing through these setters.
    /// </summary>
    public double CenterWaveLength
    {
      get { return (double)GetValue(CenterWaveLengthProperty); }
      set
      {
        SetValue(CenterWaveLengthProperty, value);
        CalcPosition();
        CalcWidth();
      }
    }

    public double BandWidth
    {
      get { return (double)GetValue(BandWidthProperty); }
      set
      {
        SetValue(BandWidthProperty, value);
        CalcPosition();
        CalcWidth();
      }
    }

    public double WaveLengthStart
    {
      get { return (double)GetValue(WaveLengthStartProperty); }
      set
      {
        SetValue(WaveLengthStartProperty, value);
        CalcPosition();
        CalcWidth();
      }
    }
    public double WaveLengthEnd
    {
      get { return (double)GetValue(WaveLengthEndProperty); }
      set
      {
        SetValue(WaveLengthEndProperty, value);
        CalcPosition();
        CalcWidth();
      }
    }

    public double MinPixel
    {
      get { return (double)GetValue(MinPixelProperty); }
      set
      {
        SetValue(MinPixelProperty, value);
        CalcPosition();
        CalcWidth();
      }
    }
    public double MaxPixel
    {
      get { return (double)GetValue(MaxPixelProperty); }
      set
      {
        SetValue(MaxPixelProperty, value);
        CalcPosition();
        CalcWidth();
      }
    }

    private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((RangeComboBox)d).UpdateStyle();
    }

    /// <summary>
    /// Opacity is reset before recomputing, so a box stays dimmed only if the current values still
    /// force a clamp.
    /// </summary>
    private void UpdateStyle()
    {
	  ResetValid();
      this.SnapsToDevicePixels = false;

      CalcPosition();
      CalcWidth();
    }

	private void ResetValid()
	{
		this.Opacity = 1.0;
	}

	private void MakeInvalid()
	{
		this.Opacity = 0.3;
	}
	
	public RangeComboBox()
    {
      this.LayoutUpdated += new EventHandler(RangeComboBox_LayoutUpdated);
    }
	
    private void RangeComboBox_LayoutUpdated(object sender, EventArgs e)
    {
    }
	
    private void CalcPosition()
    {
      double minWaveLength = CenterWaveLength - BandWidth / 2.0;
      double maxWaveLength = CenterWaveLength + BandWidth / 2.0;

      double waveLengthStart = WaveLengthStart;
      double waveLengthEnd = WaveLengthEnd;

      // limit to zoom range
      if (maxWaveLength - minWaveLength == 0.0)
      {
        // With zero BandWidth, a 20-unit window starting at the center is assumed, and start and
        // end are left unclamped here.
        maxWaveLength = minWaveLength + 20;
      }
      else
      {
        if (waveLengthEnd > maxWaveLength)
        {
          waveLengthEnd = maxWaveLength;
        }
        if (waveLengthStart < minWaveLength)
        {
          waveLengthStart = minWaveLength;
        }
      }
      try
      {
	        if ((maxWaveLength - minWaveLength) > 0)
	        {
	        	Canvas.SetLeft(this, MinPixel + ((MaxPixel - MinPixel) / (maxWaveLength - minWaveLength)) * (waveLengthStart - minWaveLength));
			}
		  // A negative left, for example a start before the window when BandWidth is zero, is
		  // pinned to 0 and dims the box.
		  if (Canvas.GetLeft(this) < 0)
	      {
	        Canvas.SetLeft(this, 0);
			MakeInvalid();
	      }
	      Canvas.SetTop(this, 0);
          // If the parent is not a Canvas, the cast gives null and the empty catch swallows the
          // exception. The left edge stays set but the height is left unchanged.
          Canvas.SetBottom(this, (this.Parent as Canvas).ActualHeight - 4);
		  if ((this.Parent as Canvas).ActualHeight >= 4)
		  {
        	this.Height = (this.Parent as Canvas).ActualHeight - 4;
		  }
		  else
		  {
        	this.Height = 0;		  
		  }
      }
      catch
      {
      }
    }
    
    /// <summary>
    /// Unlike CalcPosition, start and end are clamped to the window even when BandWidth is zero.
    /// </summary>
    private void CalcWidth()
    {
      double minWaveLength = CenterWaveLength - BandWidth / 2.0;
      double maxWaveLength = CenterWaveLength + BandWidth / 2.0;
      
      double waveLengthStart = WaveLengthStart;
      double waveLengthEnd = WaveLengthEnd;

      // limit to zoom range
      if (maxWaveLength - minWaveLength == 0.0)
      {
        maxWaveLength = minWaveLength + 20;
      }

      if (waveLengthEnd > maxWaveLength)
      {
        waveLengthEnd = maxWaveLength;
      }
      if (waveLengthStart < minWaveLength)
      {
        waveLengthStart = minWaveLength;
      }
      
      double width = 0;
      if (maxWaveLength - minWaveLength != 0.0)
      {
        // Example: a window of 400 to 700 over 0 to 600 pixels gives 2 pixels per unit. Start 500
        // and end 560 give width 120 and, from CalcPosition, left 200. A width under 10 is raised
        // to 10 and dims the box.
        width = ((MaxPixel - MinPixel) / (maxWaveLength - minWaveLength)) * (waveLengthEnd - waveLengthStart);
      }
      if (width >= minWidth)
      {
        this.Width = width;
		if (width > minWidth)
		{
        	this.MinWidth = width;
		}
		else
		{
        	this.MinWidth = minWidth;
		}
      }
      else
      {
        this.Width = minWidth;
        this.MinWidth = minWidth;
		MakeInvalid();
      }
      // A box whose right edge would pass MaxPixel is pinned there. If its left is also within 10
      // of MaxPixel, the left is pulled back to MaxPixel − 10 and the box is dimmed.
      if (Canvas.GetLeft(this) + this.Width <= MaxPixel)
      {
        Canvas.SetRight(this, Canvas.GetLeft(this) + this.Width);
      }
      else
      {
		if (Canvas.GetLeft(this) > MaxPixel - minWidth)
		{
		MakeInvalid();
        Canvas.SetLeft(this, MaxPixel - minWidth);
		}
        Canvas.SetRight(this, MaxPixel);
      }
    }
  }
}
