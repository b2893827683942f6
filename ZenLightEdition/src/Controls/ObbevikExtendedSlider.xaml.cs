/*
 * Combines a label, a numeric spin box and a slider into one control whose public Value is kept in
 * step with both children. Every property registered with StyleChanged funnels into UpdateStyle,
 * which copies the new value into the slider or spin box under the lockChange flag so the slider's
 * own ValueChanged event does not feed back. Moves of the slider return through SliderValueChanged
 * into Value, and Value in turn refreshes the spin box and the FormattedValue string. When
 * TickValues is non-empty the slider works in tick indices rather than values, and FindTick maps
 * values to the nearest index.
 */
namespace IxbeRia.Controls
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Threading;

	public partial class ObbevikExtendedSlider : UserControl
	{
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty PopupTextProperty =
			DependencyProperty.Register("PopupText", typeof(object), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));


		public static readonly DependencyProperty ValueFormatProperty =
			DependencyProperty.Register("ValueFormat", typeof(string), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty ShowValuesProperty =
			DependencyProperty.Register("ShowValues", typeof(bool), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty FormattedValueProperty =
			DependencyProperty.Register("FormattedValue", typeof(string), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty MaximumProperty =
			DependencyProperty.Register("Maximum", typeof(double), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));


		public static readonly DependencyProperty MinimumProperty =
			DependencyProperty.Register("Minimum", typeof(double), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty LargeChangeProperty =
			DependencyProperty.Register("LargeChange", typeof(double), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty SmallChangeProperty =
			DependencyProperty.Register("SmallChange", typeof(double), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		/// <summary>
		/// Registered without an explicit default, so it starts at 0; a NaN value reaches
		/// UpdateStyle but is ignored there.
		/// </summary>
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(double), typeof(ObbevikExtendedSlider), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty SpinBoxWidthProperty =
			DependencyProperty.Register("SpinBoxWidth",
																	typeof(double), typeof(ObbevikExtendedSlider),
																	new UIPropertyMetadata(double.NaN));

		public static readonly DependencyProperty LabelWidthProperty =
			DependencyProperty.Register("LabelWidth",
																	typeof(double), typeof(ObbevikExtendedSlider),
																	new UIPropertyMetadata(double.NaN));

		public static readonly DependencyProperty TicksProperty =
			DependencyProperty.Register("Ticks",
																	typeof(DoubleCollection), typeof(ObbevikExtendedSlider),
																	new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty IsSnapToTickEnabledProperty =
			DependencyProperty.Register("IsSnapToTickEnabled",
																	typeof(bool), typeof(ObbevikExtendedSlider),
																	new UIPropertyMetadata(false));

		/// <summary>
		/// When it has at least one entry, the inner slider holds indices into this collection
		/// instead of real values.
		/// </summary>
		public static readonly DependencyProperty TickValuesProperty =
			DependencyProperty.Register("TickValues",
																	typeof(DoubleCollection), typeof(ObbevikExtendedSlider),
																	new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

		/// <summary>
		/// Defaults to true and is passed to the inner slider, so a click on the track moves the
		/// thumb straight to that point.
		/// </summary>
		public static readonly DependencyProperty IsMoveToPointEnabledProperty =
			DependencyProperty.Register("IsMoveToPointEnabled",
																	typeof(bool), typeof(ObbevikExtendedSlider),
																	new UIPropertyMetadata(true, new PropertyChangedCallback(StyleChanged)));

		public static readonly DependencyProperty SpinBoxMinWidthProperty =
			DependencyProperty.Register("SpinBoxMinWidth",
																	typeof(double), typeof(ObbevikExtendedSlider),
																	new UIPropertyMetadata(40.0));

		public static readonly DependencyProperty SpinBoxHorizontalTextAlignmentProperty =
			DependencyProperty.Register("SpinBoxHorizontalTextAlignment",
																	typeof(HorizontalAlignment), typeof(ObbevikExtendedSlider),
																	new UIPropertyMetadata(HorizontalAlignment.Left));

		/// <summary>
		/// Set while UpdateStyle pushes values into the children; SliderValueChanged returns early
		/// while it is set, so a slider change the control itself caused is not fed back into
		/// Value.
		/// </summary>
		bool lockChange;
		/// <summary>
		/// Set only around the write of FormattedValue in the Value case, so the FormattedValue
		/// case does not parse the freshly formatted string back into Value or the spin box.
		/// </summary>
		bool lockValueChange;

		/// <summary>
		/// Stays null until PopupText is first set; while null, hovering shows nothing.
		/// </summary>
		ToolTip TextPopup;

		public ObbevikExtendedSlider()
		{
			InitializeComponent();

			// Value still holds its default 0 here; this assignment runs the FormattedValue case,
			// which leaves Value alone unless the parsed string differs from it by more than
			// 1e-10.
			this.FormattedValue = text.ValueToString(Value);

			text.DataContext = slider;
			double d;
			// en-US rules make the dot the decimal separator whatever the user's culture, as in
			// UpdateStyle; on failure d stays 0.
			double.TryParse(FormattedValue,
		System.Globalization.NumberStyles.Float,
		new System.Globalization.CultureInfo("en-US"),
		out d);
			text.Value = d;

			slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(SliderValueChanged);
		}

		~ObbevikExtendedSlider()
		{
			this.lockChange = true;
			this.lockValueChange = true;
		}

		/// <summary>
		/// In tick mode the slider value is an index that is rounded and clamped into 0 to Count -
		/// 1. With TickValues {1, 2, 5, 10}, 2.4 gives index 2 and Value 5, and 7 is clamped to
		/// index 3, giving 10.
		/// </summary>
		private void SliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> d)
		{
			if (lockChange)
				return;

			if (TickValues != null && TickValues.Count > 0)
			{
				int Index = (int)Math.Round(d.NewValue);

				if (Index < 0)
					Index = 0;

				if (Index >= TickValues.Count)
					Index = TickValues.Count - 1;

				SetValue(ValueProperty, TickValues[Index]);
			}
			else
				SetValue(ValueProperty, d.NewValue);
		}

		/// <summary>
		/// Any exception thrown while updating the children is caught and dropped, so it never
		/// propagates out of the property change.
		/// </summary>
		private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				((ObbevikExtendedSlider)d).UpdateStyle(e.Property.Name);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Names with no case change nothing beyond toggling lockChange.
		/// </summary>
		public void UpdateStyle(string PropertyName)
		{
			lockChange = true;

			switch (PropertyName)
			{
				case "ValueFormat":
					slider.ValueFormat = this.ValueFormat;
					text.ValueFormat = this.ValueFormat;
					break;

				case "IsMoveToPointEnabled":
					slider.IsMoveToPointEnabled = this.IsMoveToPointEnabled;
					break;

				case "Value":
					// A NaN Value leaves slider, spin box and FormattedValue in their previous
					// state.
					if (Double.IsNaN(Value))
						break;

					if (TickValues != null && TickValues.Count > 0)
					{
						UpdateRange();

						slider.Value = FindTick(Value);
					}
					else
						slider.Value = Value;

					{
						text.Value = Value;
						// Writing FormattedValue runs UpdateStyle again for that property; the
						// flag stops that nested call from parsing the string back, and the nested
						// call clears lockChange on exit, before this case ends.
						lockValueChange = true;
						FormattedValue = text.ValueToString(Value);
						lockValueChange = false;
					}
					break;

				case "Minimum":
					text.Minimum = Minimum;
					UpdateRange();
					break;

				case "Maximum":
					text.Maximum = Maximum;
					UpdateRange();
					break;

				case "SmallChange":
					slider.SmallChange = SmallChange;
					text.SmallChange = SmallChange;
					break;

				case "LargeChange":
					slider.LargeChange = LargeChange;
					text.LargeChange = LargeChange;
					break;

				case "ShowValues":
					slider.ShowValues = ShowValues;
					break;

				case "Text":
					label.Content = this.Text;
					break;

				case "FormattedValue":
					// A FormattedValue set from outside is parsed with en-US rules and replaces
					// Value only when it differs by more than 1e-10; the new Value then runs the
					// Value case, which refreshes slider, spin box and string. If parsing fails, d
					// is 0, so the spin box is set to 0 while Value keeps its old number.
					if (!lockValueChange)
					{
						double d = 0;
						if (Double.TryParse(FormattedValue,
					  System.Globalization.NumberStyles.Float,
					  new System.Globalization.CultureInfo("en-US"),
					  out d))
							if (Math.Abs(Value - d) > 0.0000000001)
								Value = d;

						if (text.Value != d)
							text.Value = d;
					}
					break;

				case "Ticks":
					UpdateRange();
					break;

				case "TickValues":
					UpdateRange();
					break;

				case "IsSnapToTickEnabled":
					UpdateRange();
					break;

				case "PopupText":
					if (TextPopup == null)
						TextPopup = new ToolTip();

					TextPopup.Content = PopupText;
					break;
			}
			lockChange = false;
		}

		public DoubleCollection Ticks
		{
			get
			{
				return (DoubleCollection)GetValue(TicksProperty);
			}
			set
			{
				SetValue(TicksProperty, value);
			}
		}

		public DoubleCollection TickValues
		{
			get
			{
				return (DoubleCollection)GetValue(TickValuesProperty);
			}
			set
			{
				SetValue(TickValuesProperty, value);
			}
		}

		public bool IsSnapToTickEnabled
		{
			get
			{
				return (bool)GetValue(IsSnapToTickEnabledProperty);
			}
			set
			{
				SetValue(IsSnapToTickEnabledProperty, value);
			}
		}

		public string Text
		{
			get
			{
				return (string)GetValue(TextProperty);
			}
			set
			{
				SetValue(TextProperty, value);
			}
		}

		public object PopupText
		{
			get
			{
				return GetValue(PopupTextProperty);
			}
			set
			{
				SetValue(PopupTextProperty, value);
			}
		}

		public double Value
		{
			get
			{
				return (double)GetValue(ValueProperty);
			}
			set
			{
				SetValue(ValueProperty, value);
			}
		}

		public string ValueFormat
		{
			get
			{
				return (string)GetValue(ValueFormatProperty);
			}
			set
			{
				SetValue(ValueFormatProperty, value);
			}
		}

		public bool ShowValues
		{
			get
			{
				return (bool)GetValue(ShowValuesProperty);
			}
			set
			{
				SetValue(ShowValuesProperty, value);
			}
		}

		public string FormattedValue
		{
			get
			{
				return (string)GetValue(FormattedValueProperty);
			}
			set
			{
				SetValue(FormattedValueProperty, value);
			}
		}

		public double Minimum
		{
			get
			{
				return (double)GetValue(MinimumProperty);
			}
			set
			{
				SetValue(MinimumProperty, value);
			}
		}

		public double Maximum
		{
			get
			{
				return (double)GetValue(MaximumProperty);
			}
			set
			{
				SetValue(MaximumProperty, value);
			}
		}

		public double SpinBoxWidth
		{
			get
			{
				return (double)GetValue(SpinBoxWidthProperty);
			}
			set
			{
				SetValue(SpinBoxWidthProperty, value);
			}
		}

		public double SpinBoxMinWidth
		{
			get
			{
				return (double)GetValue(SpinBoxMinWidthProperty);
			}
			set
			{
				SetValue(SpinBoxMinWidthProperty, value);
			}
		}

		public HorizontalAlignment SpinBoxHorizontalTextAlignment
		{
			get
			{
				return (HorizontalAlignment)GetValue(SpinBoxHorizontalTextAlignmentProperty);
			}
			set
			{
				SetValue(SpinBoxHorizontalTextAlignmentProperty, value);
			}
		}

		public double LabelWidth
		{
			get
			{
				return (double)GetValue(LabelWidthProperty);
			}
			set
			{
				SetValue(LabelWidthProperty, value);
			}
		}

		public double SmallChange
		{
			get
			{
				return (double)GetValue(SmallChangeProperty);
			}
			set
			{
				SetValue(SmallChangeProperty, value);
			}
		}

		public double LargeChange
		{
			get
			{
				return (double)GetValue(LargeChangeProperty);
			}
			set
			{
				SetValue(LargeChangeProperty, value);
			}
		}

		public bool IsMoveToPointEnabled
		{
			get
			{
				return (bool)GetValue(IsMoveToPointEnabledProperty);
			}
			set
			{
				SetValue(IsMoveToPointEnabledProperty, value);
			}
		}

		/// <summary>
		/// On button release anywhere over the control, the bound source of Value is read back, so
		/// after a drag the control shows whatever the source now holds.
		/// </summary>
		protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			var expression = this.GetBindingExpression(ValueProperty);

			if (expression != null)
				expression.UpdateTarget();
		}

		protected void OnSpinTextBoxLostFocus(object sender, RoutedEventArgs e)
		{
			var expression = this.GetBindingExpression(ValueProperty);

			if (expression != null)
				expression.UpdateTarget();

		}

		/// <summary>
		/// With ticks, the slider range starts as the full index range 0 to Count - 1 and is then
		/// narrowed to the indices of the ticks nearest Minimum and Maximum: with {1, 2, 5, 10},
		/// Minimum 2 and Maximum 6 give indices 1 and 2, since 5 is closer to 6 than 10 is.
		/// </summary>
		protected void UpdateRange()
		{
			if (TickValues != null && TickValues.Count > 0)
			{
				slider.Minimum = 0;
				slider.Maximum = (TickValues.Count - 1);

				double l_Min = FindTick(Minimum);
				double l_Max = FindTick(Maximum);

				// With both bounds at their default 0, no narrowing happens and the whole index
				// range stays in use.
				if (Minimum < Maximum)
				{
					if (l_Min != slider.Minimum ||
									l_Max != slider.Maximum)
					{
						slider.Minimum = l_Min;
						slider.Maximum = l_Max;
					}
				}

				slider.Value = FindTick(Value);
			}
			else
			{
				slider.Minimum = Minimum;
				slider.Maximum = Maximum;
				slider.Value = Value;
			}
		}

		/// <summary>
		/// The strict comparison keeps the first of equal distances, so 3.5 against {2, 5} gives
		/// index 0; a NaN value matches nothing and returns 0.
		/// </summary>
		protected long FindTick(double value)
		{
			double distance, minDistance;
			long index = 0;

			minDistance = Double.MaxValue;
			for (int i = 0; i < TickValues.Count; i++)
			{
				distance = Math.Abs(TickValues[i] - value);

				if (distance < minDistance)
				{
					index = i;
					minDistance = distance;
				}
			}

			return index;
		}

		private void SliderMouseEnter(object sender, MouseEventArgs e)
		{
			if (TextPopup == null)
				return;

			TextPopup.Content = PopupText;
			// Offsets come from the control's size and the mouse position on entry.
			TextPopup.VerticalOffset = -ActualHeight - e.GetPosition(this).Y;
			TextPopup.HorizontalOffset = ActualWidth - e.GetPosition(this).X;
			TextPopup.Opacity = 1.0;
			TextPopup.StaysOpen = true;
			TextPopup.IsOpen = true;
			TextPopup.DataContext = this.DataContext;
		}

		/// <summary>
		/// Because StaysOpen is set on entry, closing the tooltip relies on this handler.
		/// </summary>
		private void SliderMouseLeave(object sender, MouseEventArgs e)
		{
			if (TextPopup == null)
				return;

			TextPopup.IsOpen = false;
		}

	}
}
