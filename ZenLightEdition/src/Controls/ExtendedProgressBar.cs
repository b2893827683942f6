/*
 * Draws a bounded fill bar with a caption and a ring of eight dots that fade in turn while the
 * control is visible. Changes to Minimum, Maximum, Value, Text or IsIndeterminate, a resize, and a
 * Visibility change all lead into ProgressChanged. In one pass, that method sets the caption
 * suffix, the track visibility, the dot animations and the fill width. The dot storyboards are
 * created on the first visible pass and are then only resumed or paused, so ellipseList and
 * storyboardList last as long as the control does.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace IxbeRia.Controls
{
	public partial class ExtendedProgressBar : UserControl
	{
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(ExtendedProgressBar), new UIPropertyMetadata(0d, Progress_Changed));
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(ExtendedProgressBar), new UIPropertyMetadata(1d, Progress_Changed));
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(ExtendedProgressBar), new UIPropertyMetadata(0d, Progress_Changed));
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ExtendedProgressBar), new UIPropertyMetadata("", Progress_Changed));
		public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.Register("IsIndeterminate", typeof(bool), typeof(ExtendedProgressBar), new UIPropertyMetadata(false, Progress_Changed));
		/// <summary>
		/// ProgressText has no change callback; only ProgressChanged writes it, and the markup
		/// shows it next to Text.
		/// </summary>
		public static readonly DependencyProperty ProgressTextProperty = DependencyProperty.Register("ProgressText", typeof(string), typeof(ExtendedProgressBar), new UIPropertyMetadata(""));
		
		public double Minimum
		{
			get { return (double)GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}

		public double Maximum
		{
			get { return (double)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public bool IsIndeterminate
		{
			get { return (bool)GetValue(IsIndeterminateProperty); }
			set { SetValue(IsIndeterminateProperty, value); }
		}

		/// <summary>
		/// Stays null until all eight named ellipses exist; once set, it is reused on every later
		/// call.
		/// </summary>
		List<Ellipse> ellipseList;
		/// <summary>
		/// Holds one storyboard per ellipse in the same order, so index i animates ellipseList[i].
		/// </summary>
		List<Storyboard> storyboardList = new List<Storyboard>();

		public ExtendedProgressBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The fill width is derived from the track's ActualWidth, so a resize must recompute it.
		/// </summary>
		void OnControlSizeChanged(object sender, SizeChangedEventArgs e)
		{
			ProgressChanged();
		}

		static void Progress_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			ExtendedProgressBar bar = d as ExtendedProgressBar;
			if (bar == null)
				return;

			bar.ProgressChanged();
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			// Visibility has no callback here, so its changes are caught in this override to pause
			// or resume the dots.
			if (e.Property.Name == "Visibility")
				ProgressChanged();
		}

		internal void ProgressChanged()
		{
			// While Value is zero or below and a caption is set, " ..." is appended to show that
			// work has begun but has no measurable progress yet.
			if (Value <= 0d && Text != "")
				SetValue(ProgressTextProperty, " ...");
			else
				SetValue(ProgressTextProperty, "");

			Border border = PartTrack;
			if (border != null)
				border.Visibility = (Value > 0.0 ? Visibility.Visible : Visibility.Collapsed);

			if (thisControl.Visibility == Visibility.Visible)
			{
				TimeSpan fadeInterval = new TimeSpan(0, 0, 0, 1, 600);
				TimeSpan beginTime = new TimeSpan(0, 0, 0, 0, 0);
				long millisecond = 0;
				// If any named part is still null, ellipseList stays null and collection is tried
				// again on the next call.
				if (ellipseList == null)
				{
					List<Ellipse> tempEllipseList = new List<Ellipse>();
					tempEllipseList.Add(PartEllipse1);
					tempEllipseList.Add(PartEllipse2);
					tempEllipseList.Add(PartEllipse3);
					tempEllipseList.Add(PartEllipse4);
					tempEllipseList.Add(PartEllipse5);
					tempEllipseList.Add(PartEllipse6);
					tempEllipseList.Add(PartEllipse7);
					tempEllipseList.Add(PartEllipse8);
					int elementNum = 0;
					for (; elementNum < 8; elementNum++)
					{
						if (tempEllipseList[elementNum] == null)
							break;
					}
					if (elementNum >= 8)
						ellipseList = tempEllipseList;
				}

				if(ellipseList != null)
				{
					for (int i = 0; i < ellipseList.Count; i++)
					{
						Ellipse ellipse = ellipseList[i];
						if (ellipse == null)
							continue;

						// A storyboard that already exists is resumed rather than recreated, so
						// repeated calls don't stack animations.
						if (storyboardList.Count > i)
							storyboardList[i].Resume(ellipse);
						else
						{
							// Each dot fades its opacity from 1 to 0 over 1.6 seconds, and the
							// fade repeats forever.
							DoubleAnimation animation = new DoubleAnimation(1, 0, new Duration(fadeInterval));

							Storyboard.SetTargetProperty(animation, new PropertyPath("Opacity"));
							Storyboard storyboard = new Storyboard();

							storyboardList.Add(storyboard);

							storyboard.Children.Add(animation);
							storyboard.BeginTime = beginTime;	// each ellipse's begin time differs by 0.2 second
							Timeline.SetDesiredFrameRate(storyboard, 10);
							storyboard.RepeatBehavior = RepeatBehavior.Forever;
							// Passing true makes the storyboard controllable, which the later
							// Resume and Pause calls need.
							storyboard.Begin(ellipse, true);

							// Start offsets run 0, 0.2, 0.4 … 1.4 seconds across the eight dots,
							// so the fade travels around the ring.
							millisecond += 200;
							beginTime = TimeSpan.FromMilliseconds(millisecond);
						}
					}
				}

				// When Maximum is not above Minimum, the fill width is left as it was, so the
				// division below never has a zero or negative range.
				if (Maximum > Minimum)
				{
					Border borderIndicator = PartIndicator;
					if (border != null && borderIndicator != null)
					{
						double newValue = Value;
						if (newValue < Minimum) newValue = Minimum;
						if (newValue > Maximum) newValue = Maximum;
						// The 2 removes the track's 1-pixel border on each side; with ActualWidth
						// 202, Minimum 0, Maximum 1 and Value 0.25, the width is 200 × 0.25 / 1 =
						// 50.
						double width = ((border.ActualWidth - 2) * (newValue - Minimum) / (Maximum - Minimum));
						if (width < 0) width = 0.0;
						borderIndicator.Width = width;
						// The right corners round only as the fill reaches the end: with a TopLeft
						// radius of 3 and an inner width of 200, a width of 50 gives 3 + 50 − 200
						// < 0, clamped to 0, while a full width of 200 gives 3.
						double cRadius = borderIndicator.CornerRadius.TopLeft + borderIndicator.Width - (border.ActualWidth - 2);
						if (cRadius < 0) cRadius = 0.0;
						borderIndicator.CornerRadius = new CornerRadius(borderIndicator.CornerRadius.TopLeft, cRadius, cRadius, borderIndicator.CornerRadius.BottomLeft);
					}
				}
			}
			else
			{
				// When the control is hidden, the storyboards are paused rather than removed, so
				// the next visible pass can resume them.
				if (ellipseList != null)
				{
					for (int i = 0; i < storyboardList.Count; i++)
					{
						Storyboard storyboard = storyboardList[i];
						if (storyboard == null)
							continue;

						storyboard.Pause(ellipseList[i]);
					}
				}
			}
		}
	}
}
