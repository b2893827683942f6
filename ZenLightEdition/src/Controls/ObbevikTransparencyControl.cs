/*
 * Edits three percentages, Threshold, Ramp and Maximum, through a curve drawn on a canvas: a
 * filled polygon runs along the bottom to the threshold, rises across the ramp width to the
 * maximum height, then stays flat to the right. While no drag is active, each property change
 * redraws the curve; during a drag, the mouse handlers write the properties and then redraw the
 * curve themselves. A left press picks the nearer handle and captures the mouse, mouse moves
 * update the values, and the release ends the drag. The canvas must be connected from markup
 * before anything is drawn, because every method reads its size.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;

namespace IxbeRia.Controls
{
	public class ObbevikTransparencyControl : UserControl, IComponentConnector
	{
		/// <summary>
		/// Shapes from the last draw, kept so that the next draw can remove them before adding new
		/// ones.
		/// </summary>
		private Polygon p;
		private Rectangle thresholdRectangle;
		private Rectangle rampMaximumRectangle;
		public bool dragging;
		/// <summary>
		/// The handle being dragged, or mouseDragNothing (0) outside a drag; the change callbacks
		/// check this value before they redraw.
		/// </summary>
		public obbevikTransparencyControlMouseDrag dragMode;
		internal Grid mainGrid;
		internal Canvas canvas;
		private bool _contentLoaded;
		/// <summary>
		/// The fraction of the canvas width kept as a margin on every side, the vertical sides
		/// included; it also sets the size of the handle squares.
		/// </summary>
		private double borderRatio = 0.03;

		/// <summary>
		/// Percent of the usable width at which the curve leaves the bottom line; the default is
		/// 21.
		/// </summary>
		public static readonly DependencyProperty ThresholdProperty =
			DependencyProperty.Register("Threshold", typeof(double), typeof(ObbevikTransparencyControl),
				new UIPropertyMetadata(21.0, OnThresholdChanged));

		/// <summary>
		/// Width of the rising segment in percent of the usable width, measured from the threshold;
		/// the default is 50.
		/// </summary>
		public static readonly DependencyProperty RampProperty =
			DependencyProperty.Register("Ramp", typeof(double), typeof(ObbevikTransparencyControl),
				new UIPropertyMetadata(50.0, OnRampChanged));

		/// <summary>
		/// Height of the flat top in percent of the usable height, measured from the bottom; the
		/// default is 35.5.
		/// </summary>
		public static readonly DependencyProperty MaximumProperty =
			DependencyProperty.Register("Maximum", typeof(double), typeof(ObbevikTransparencyControl),
				new UIPropertyMetadata(35.5, OnMaximumChanged));

		public enum obbevikTransparencyControlMouseDrag
		{
			mouseDragNothing = 0,
			mouseDragThreshold,
			mouseDragRampMaximum
		}

		public double Threshold
		{
			get
			{
				return (double)GetValue(ObbevikTransparencyControl.ThresholdProperty);
			}
			set
			{
				SetValue(ObbevikTransparencyControl.ThresholdProperty, value);
			}
		}

		public double Ramp
		{
			get
			{
				return (double)GetValue(ObbevikTransparencyControl.RampProperty);
			}
			set
			{
				SetValue(ObbevikTransparencyControl.RampProperty, value);
			}
		}

		public double Maximum
		{
			get
			{
				return (double)GetValue(ObbevikTransparencyControl.MaximumProperty);
			}
			set
			{
				SetValue(ObbevikTransparencyControl.MaximumProperty, value);
			}
		}

		private static void OnThresholdChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			ObbevikTransparencyControl control = dependencyObject as ObbevikTransparencyControl;
			// A value of 0 means no drag is active; during a drag the move handler sets every
			// value and then redraws once, so the callback stays quiet.
			if (control.dragMode == 0)
			{
				control.SetThreshold((double)e.NewValue, (double)e.OldValue);
			}
		}

		private static void OnRampChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			ObbevikTransparencyControl control = dependencyObject as ObbevikTransparencyControl;
			if (control.dragMode == 0)
			{
				control.SetRamp((double)e.NewValue, (double)e.OldValue);
			}
		}

		private static void OnMaximumChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			ObbevikTransparencyControl control = dependencyObject as ObbevikTransparencyControl;
			if (control.dragMode == 0)
			{
				control.SetMaximum((double)e.NewValue, (double)e.OldValue);
			}
		}

		public ObbevikTransparencyControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Is called upon completion of the control's element tree being initialized.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Drawing waits for Loaded because the canvas has no real size before layout, and
			// ActualWidth and ActualHeight are 0 until then.
			DrawPolygon();
		}
		
		/// <summary>
		/// Redraws from the current property values; the arguments do not affect the result.
		/// </summary>
		private void SetThreshold(double value, double old)
		{
			DrawPolygon();
		}

		private void SetRamp(double value, double old)
		{
			DrawPolygon();
		}

		private void SetMaximum(double value, double old)
		{
			DrawPolygon();
		}

		/// <summary>
		/// Maps the percentages to canvas coordinates and rebuilds the polygon and both handles. On
		/// a 200 by 100 canvas, borderX is 6 and the usable area is 188 by 88. Threshold 21 gives
		/// thresholdX 45.48, Maximum 35.5 gives maximumY 62.76, and Ramp 50 gives rampMaximumX 94 +
		/// 45.48 = 139.48.
		/// </summary>
		private void DrawPolygon()
		{
			double thresholdX, maximumY, rampMaximumX;
			double borderX = canvas.ActualWidth * borderRatio;
			double effectiveWidth = canvas.ActualWidth - (2 * borderX);
			double effectiveHeight = canvas.ActualHeight - (2 * borderX);

			thresholdX = Threshold * effectiveWidth * 0.01 + borderX;
			// Canvas y grows downward, so 100 percent lands on the top margin and 0 percent lands
			// on the bottom line at borderX + effectiveHeight.
			maximumY = (1.0 - Maximum * 0.01) * effectiveHeight + borderX;
			rampMaximumX = Ramp * effectiveWidth * 0.01 + thresholdX;


			// Removing the previous shapes first keeps exactly one polygon and one pair of handles
			// on the canvas.
			canvas.Children.Remove(p);
			canvas.Children.Remove(thresholdRectangle);
			canvas.Children.Remove(rampMaximumRectangle);

			p = new Polygon();
			// The points run along the bottom to the threshold, up the ramp to the maximum, across
			// past the right edge and back below the canvas, so the fill covers the region under
			// the curve.
			p.Points.Add(new Point(-10 , borderX + effectiveHeight));
			p.Points.Add(new Point(thresholdX , borderX + effectiveHeight));
			p.Points.Add(new Point(rampMaximumX , maximumY));
			p.Points.Add(new Point(canvas.ActualWidth + 50, maximumY));
			p.Points.Add(new Point(canvas.ActualWidth + 50, canvas.ActualHeight + 10));
			p.Points.Add(new Point(-10, canvas.ActualHeight + 10));
			// FindResource searches up the element and application resources and throws if a key
			// is not found.
			p.Stroke = (Brush)this.FindResource("B05");
			p.StrokeThickness = 0.75;
			p.Fill = (Brush)this.FindResource("B13");
			// A z-index of -100 places the polygon behind the handles and behind any other canvas
			// child left at the default of 0.
			Panel.SetZIndex(p, -100);

			thresholdRectangle = new Rectangle();
			rampMaximumRectangle = new Rectangle();

			// The left margin of thresholdX - borderX and the top margin of effectiveHeight, with
			// a side of 2 * borderX, center the square on the threshold point of the bottom line.
			thresholdRectangle.Margin = new Thickness(thresholdX - borderX, effectiveHeight, thresholdX + borderX, effectiveHeight + 2 * borderX);
			thresholdRectangle.Width = 2 * borderX;
			thresholdRectangle.Height = 2 * borderX;
			thresholdRectangle.Fill = (Brush)this.FindResource("B05");

			// The left and top margins center this square on the end of the ramp at (rampMaximumX,
			// maximumY).
			rampMaximumRectangle.Margin = new Thickness(rampMaximumX - borderX, maximumY - borderX, rampMaximumX + borderX, maximumY + borderX);
			rampMaximumRectangle.Width = 2 * borderX;
			rampMaximumRectangle.Height = 2 * borderX;
			rampMaximumRectangle.Fill = (Brush)this.FindResource("B05");
			
			canvas.Children.Add(p);
			canvas.Children.Add(thresholdRectangle);
			canvas.Children.Add(rampMaximumRectangle);
		}

		/// <summary>
		/// Chooses the handle nearest the press. With the handles at (45.48, 94) and (139.48,
		/// 62.76), a press at (60, 90) is about 15 from the first and 84 from the second, so the
		/// threshold is dragged. Equal distances also choose the threshold.
		/// </summary>
		private void ControlMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
		{
			double thresholdX, maximumY, rampMaximumX;
			double borderX = canvas.ActualWidth * borderRatio;
			double effectiveWidth = canvas.ActualWidth - (2 * borderX);
			double effectiveHeight = canvas.ActualHeight - (2 * borderX);

			e.Handled = true;
			// The press is marked handled first, so on a canvas that is too small it is still
			// consumed but starts no capture and no drag.
			if (effectiveWidth < 1 || effectiveHeight < 1)
			{
				return;
			}
			// Capture keeps move and release events arriving even when the pointer leaves the
			// control during a drag.
			CaptureMouse();

			thresholdX = Threshold * effectiveWidth * 0.01 + borderX;
			maximumY = (1.0 - Maximum * 0.01) * effectiveHeight + borderX;
			rampMaximumX = Ramp * effectiveWidth * 0.01 + thresholdX;

			double offset01_x, offset01_y, offset02_x, offset02_y;
			offset01_x = e.GetPosition(canvas).X - thresholdX;
			offset01_y = e.GetPosition(canvas).Y - effectiveHeight - borderX;
			offset02_x = e.GetPosition(canvas).X - rampMaximumX;
			offset02_y = e.GetPosition(canvas).Y - maximumY;

			double distance01, distance02;
			distance01 = System.Math.Sqrt(offset01_x * offset01_x + offset01_y * offset01_y);
			distance02 = System.Math.Sqrt(offset02_x * offset02_x + offset02_y * offset02_y);

			if (distance01 > distance02)
			{
				dragMode = obbevikTransparencyControlMouseDrag.mouseDragRampMaximum;
				return;
			}
			dragMode = obbevikTransparencyControlMouseDrag.mouseDragThreshold;
		}

		private void ControlMouseLeftButtonUp(Object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
			ReleaseMouseCapture();
			// Clearing dragMode lets later property changes, for example from bindings, redraw the
			// curve again.
			dragMode = obbevikTransparencyControlMouseDrag.mouseDragNothing;
		}

		/// <summary>
		/// Turns the pointer position back into percentages for the handle being dragged; with no
		/// drag active it changes nothing.
		/// </summary>
		private void ControlMouseMove(Object sender, MouseEventArgs e)
		{
			double newValue, newValue02;
			double borderX = canvas.ActualWidth * borderRatio;
			double effectiveWidth = canvas.ActualWidth - (2 * borderX);
			double effectiveHeight = canvas.ActualHeight - (2 * borderX);

			if (effectiveWidth < 1 || effectiveHeight < 1)
			{
				return;
			}
			
			if (dragMode == obbevikTransparencyControlMouseDrag.mouseDragRampMaximum)
			{
				// Maximum is the inverted y fraction clamped to 0..1, so dragging above the top
				// margin gives 100.
				newValue02 = 1.0 - (e.GetPosition(canvas).Y - borderX) / effectiveHeight;
				// Ramp is the pointer's x fraction minus the threshold fraction, capped so that
				// threshold plus ramp stays at most 1. With Threshold 21, a pointer at 90 percent
				// of the usable width gives Ramp 69; at 120 percent it is cut to 79.
				newValue = (e.GetPosition(canvas).X - borderX) / effectiveWidth - Threshold * 0.01;
				if (newValue02 < 0.0)
				{
					newValue02 = 0.0;
				}
				if (newValue02 > 1.0)
				{
					newValue02 = 1.0;
				}
				if (newValue + Threshold * 0.01 > 1.0)
				{
					newValue = 1.0 - Threshold * 0.01;
				}
				if (newValue < 0.0)
				{
					newValue = 0.0;
				}

				// Both setters fire their change callbacks, but dragMode is not 0, so only the
				// explicit redraw below runs.
				Ramp = newValue * 100.0;
				Maximum = newValue02 * 100.0;
				DrawPolygon();
				e.Handled = true;
			}
			if (dragMode == obbevikTransparencyControlMouseDrag.mouseDragThreshold)
			{
				// Threshold is the pointer's x fraction clamped to 0..1; Ramp is not adjusted when
				// the threshold moves.
				newValue = (e.GetPosition(canvas).X - borderX) / effectiveWidth;
				if (newValue > 1.0)
				{
					newValue = 1.0;
				}
				if (newValue < 0.0)
				{
					newValue = 0.0;
				}

				Threshold = newValue * 100.0;

				DrawPolygon();
				e.Handled = true;
			}
		}

		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Uri resourceLocater = new Uri("/ZenLightEdition;component/zcontrols/zistransparencycontrol.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			// ID 1 is the root, this control, whose mouse and Loaded handlers drive the editor;
			// IDs 2 and 3 give the grid and the canvas that every drawing method reads.
			switch (connectionId)
			{
				case 1:
					ObbevikTransparencyControl control = (ObbevikTransparencyControl)target;
					control.MouseLeftButtonDown += ControlMouseLeftButtonDown;
					control.MouseLeftButtonUp += ControlMouseLeftButtonUp;
					control.MouseMove += ControlMouseMove;
					control.Loaded += OnLoaded;
					return;
				case 2:
					mainGrid = (Grid)target;
					return;
				case 3:
					canvas = (Canvas)target;
					return;
				default:
					_contentLoaded = true;
					return;
			}
		}
	}
}
