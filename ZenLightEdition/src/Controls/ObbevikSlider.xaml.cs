/*
 * Extends the WPF Slider so its value is also exposed as text and can be stepped with the mouse
 * wheel. Every value change passes through OnValueChanged, which writes FormattedValue (the value
 * itself or, when TickValues is set, the entry it indexes) and then snaps to Ticks. Text written
 * to FormattedValue flows back into Value through FormattedValueChanged, and the lockChange flag
 * keeps the two from feeding each other. Minimum and Maximum shadow the base range properties,
 * forwarding to them and producing formatted labels.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Interaction logic for ObbevikSlider.xaml
    /// </summary>
    

    public partial class ObbevikSlider : Slider
    {
        /// <summary>
        /// Format string for FormattedValue, FormattedMinimum and FormattedMaximum; the default N0
        /// shows 3.6 as 4.
        /// </summary>
        public static readonly DependencyProperty ValueFormatProperty = DependencyProperty.Register("ValueFormat", typeof(string), typeof(ObbevikSlider), new UIPropertyMetadata("N0"));

        public static readonly DependencyProperty ShowValuesProperty = DependencyProperty.Register("ShowValues", typeof(bool), typeof(ObbevikSlider), new UIPropertyMetadata(false));

        /// <summary>
        /// Text form of Value; a write from outside is parsed back into Value by
        /// FormattedValueChanged.
        /// </summary>
        public static readonly DependencyProperty FormattedValueProperty = DependencyProperty.Register("FormattedValue", typeof(string), typeof(ObbevikSlider), new UIPropertyMetadata(FormattedValueChanged));

        /// <summary>
        /// When set, OnValueChanged and the Minimum and Maximum callbacks read the numeric value as
        /// a rounded index into this list, while the wheel handler sets Value to the listed values
        /// themselves. Changing the list alone refreshes no formatted text.
        /// </summary>
        public static readonly DependencyProperty TickValuesProperty = DependencyProperty.Register("TickValues", typeof(DoubleCollection), typeof(ObbevikSlider), new UIPropertyMetadata());

        /// <summary>
        /// Shadows RangeBase.Minimum with its own registration and a default of 0.0; MinimumChanged
        /// copies each change into the base property.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(ObbevikSlider), new UIPropertyMetadata(0.0, new PropertyChangedCallback(MinimumChanged)));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(ObbevikSlider), new UIPropertyMetadata(0.0, new PropertyChangedCallback(MaximumChanged)));

        public static readonly DependencyProperty FormattedMinimumProperty = DependencyProperty.Register("FormattedMinimum", typeof(string), typeof(ObbevikSlider), new UIPropertyMetadata());

        public static readonly DependencyProperty FormattedMaximumProperty = DependencyProperty.Register("FormattedMaximum", typeof(string), typeof(ObbevikSlider), new UIPropertyMetadata());
                
        /// <summary>
        /// Re-entrancy guard shared by OnValueChanged and FormattedValueChanged, set while one
        /// writes the other's property so Value and FormattedValue do not update each other in a
        /// loop.
        /// </summary>
        bool lockChange = false;

        int currentTick = 0;

        public ObbevikSlider()
        {
            InitializeComponent();

            // lockChange is still false here, so FormattedValueChanged parses this text straight
            // back into Value.
            FormattedValue = Value.ToString(ValueFormat, new CultureInfo("en-US"));

            MouseWheel += new MouseWheelEventHandler(ObbevikSlider_MouseWheel);
        }

        /// <summary>
        /// Each wheel notch (Delta 120) is one step, clamped to 1..4 steps: a Delta of 600 moves 4
        /// and a Delta of 40 moves 1. Negative Delta raises the value and positive Delta lowers it.
        /// </summary>
        void ObbevikSlider_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            int mag = Math.Abs((int)(e.Delta / 120.0));
            if (mag < 1)
                mag = 1;
            if (mag > 4)
                mag = 4;

            for(int i = 0;i<mag;i++)
            {
                Slider s = e.Source as Slider;
                if (s != null)
                {
                    if ((sender as ObbevikSlider).TickValues != null && (sender as ObbevikSlider).TickValues.Count > 0)
                    {
                        // Steps up: a Value of 0 jumps to the first tick; otherwise the first tick
                        // at or above Value is found and the next one taken, staying put on the
                        // last. With {1, 2, 5} and Value 2, Value becomes 5.
                        if (e.Delta < 0)
                        {
                            for (int j = 0; j < TickValues.Count; j++)
                            {
                                if (s.Value == 0 && TickValues.Count > 0 && TickValues[0] != 0)
                                {
                                    s.Value = TickValues[0];
                                    break;
                                }

                                if (s.Value <= TickValues[j])
                                {
                                    if (j < TickValues.Count - 1)
                                    {
                                        s.Value = TickValues[j + 1];
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Steps down from the end of the list: the first tick below Value
                            // becomes the value, and a Value equal to a tick moves to the previous
                            // one. With {1, 2, 5}, both 5 and 3 become 2, and 1 stays 1.
                            for (int j = TickValues.Count - 1; j >= 0; j--)
                            {
                                if (s.Value > TickValues[j])
                                {
                                    if (j >= 0)
                                    {
                                        s.Value = TickValues[j];
                                    }
                                    break;
                                }
                                else if (s.Value == TickValues[j])
                                {
                                    if (j > 0)
                                    {
                                        s.Value = TickValues[j - 1];
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without tick values the built-in slider commands move by LargeChange
                        // while left Shift is held, otherwise by SmallChange.
                        if ((Keyboard.GetKeyStates(Key.LeftShift) & KeyStates.Down) > 0)
                        {
                            if (e.Delta > 0)
                            {
                                Slider.DecreaseLarge.Execute(s.Value, s);
                            }
                            else
                            {
                                Slider.IncreaseLarge.Execute(s.Value, s);
                            }
                        }
                        else
                        {
                            if (e.Delta > 0)
                            {
                                Slider.DecreaseSmall.Execute(s.Value, s);
                            }
                            else
                            {
                                Slider.IncreaseSmall.Execute(s.Value, s);
                            }
                        }
                    }
                }
            }
        }

        ~ObbevikSlider()
        {
            lockChange = true;
        }

        /// <summary>
        /// When snapping is on, moves Value to the nearer of the two ascending Ticks around it,
        /// ties going up. With Ticks {0, 10, 20}, 14 becomes 10 and 15 becomes 20; a value on the
        /// last tick or outside the list is left alone.
        /// </summary>
        void CheckTicks()
        {
            if (IsSnapToTickEnabled && Ticks != null)
            {
                for (int i = 0; i < Ticks.Count-1; i++)
                {
                    if (Value >= Ticks[i] && Value < Ticks[i + 1])
                    {
                        if ((Value - Ticks[i]) < (Ticks[i + 1] - Value))
                        {
                            this.Value = Ticks[i];
                            this.currentTick = i;
                        }
                        else
                        {
                            this.Value = Ticks[i + 1];
                            this.currentTick = i + 1;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handler for ValueChanged wired in the XAML. Holding lockChange while writing
        /// FormattedValue makes FormattedValueChanged return early; CheckTicks runs on every
        /// change, even when formatting is skipped.
        /// </summary>
        public void OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (lockChange == false)
            {
                lockChange = true;
                double value = 0;
                int idx;

                if (TickValues == null || TickValues.Count == 0)
                {
                    // en-US makes the decimal separator a dot regardless of the user's culture.
                    if (Double.TryParse(e.NewValue.ToString(new CultureInfo("en-US")), NumberStyles.Float, new CultureInfo("en-US"), out value))
                    {
                        FormattedValue = value.ToString(ValueFormat, new CultureInfo("en-US"));
                    }
                    else
                    {
                        FormattedValue = "n/a";
                    }
                }
                else
                {
                    // The value is rounded and clamped to a valid index, so with {0.5, 1, 2} a
                    // Value of 1.4 shows "1" and a Value of 7 shows "2". This path formats in the
                    // current culture, not en-US.
                    idx = (int)Math.Round(e.NewValue);
                    if(idx >= TickValues.Count)
                    {
                        idx = TickValues.Count-1;
                    }
                    if(idx < 0)
                    {
                        idx = 0;
                    }

                    if (Double.TryParse(TickValues[idx].ToString(new CultureInfo("en-US")), NumberStyles.Float, new CultureInfo("en-US"), out value))
                    {
                        FormattedValue = TickValues[idx].ToString(ValueFormat);
                    }
                    else
                    {
                        FormattedValue = "n/a";
                    }
                }

                lockChange = false;
            }

            CheckTicks();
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

        public string FormattedMinimum
        {
            get
            {
                return (string)GetValue(FormattedMinimumProperty);
            }
            set
            {
                SetValue(FormattedMinimumProperty, value);
            }
        }

        public string FormattedMaximum
        {
            get
            {
                return (string)GetValue(FormattedMaximumProperty);
            }
            set
            {
                SetValue(FormattedMaximumProperty, value);
            }
        }

        /// <summary>
        /// Parses with en-US rules; text that fails, including "1,234" since NumberStyles.Float
        /// allows no group separator, leaves Value unchanged.
        /// </summary>
        static void FormattedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ObbevikSlider slider = (ObbevikSlider)d;

            if (slider.lockChange)
                return;

            double value = 0;
            if (Double.TryParse(slider.FormattedValue, NumberStyles.Float,new CultureInfo("en-US"), out value))
            {
                // The lock stops OnValueChanged from reformatting, so the entered text stays as
                // written, though CheckTicks may still snap Value.
                slider.lockChange = true;
                slider.Value = value;
                slider.lockChange = false;
            }
        }

        /// <summary>
        /// Forwards the new Minimum to the base property through the cast, then builds
        /// FormattedMinimum: with TickValues the minimum is rounded and clamped to an index, so a
        /// Minimum of 0 shows the first entry; otherwise the number is formatted in en-US.
        /// </summary>
        static void MinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ObbevikSlider slider = (ObbevikSlider)d;
            ((RangeBase)slider).Minimum = slider.Minimum;

            if (slider.TickValues != null && slider.TickValues.Count > 0)
            {
                int idx = (int)Math.Round(slider.Minimum);
                if (idx < 0)
                {
                    idx = 0;
                }
                if (idx >= slider.TickValues.Count)
                {
                    idx = slider.TickValues.Count - 1;
                }
                slider.FormattedMinimum = slider.TickValues[idx].ToString(slider.ValueFormat);
            }
            else
            {
                slider.FormattedMinimum = slider.Minimum.ToString(slider.ValueFormat, new CultureInfo("en-US"));
            }
        }

        /// <summary>
        /// Mirror of MinimumChanged; the callback fires only on a change, so until Maximum is set
        /// the base range keeps its own maximum.
        /// </summary>
        static void MaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ObbevikSlider slider = (ObbevikSlider)d;
            ((RangeBase)slider).Maximum = slider.Maximum;

            if (slider.TickValues != null && slider.TickValues.Count > 0)
            {
                int idx = (int)Math.Round(slider.Maximum);
                if (idx < 0)
                {
                    idx = 0;
                }
                if (idx >= slider.TickValues.Count)
                {
                    idx = slider.TickValues.Count- 1;
                }
                slider.FormattedMaximum = slider.TickValues[idx].ToString(slider.ValueFormat);
            }
            else
            {
                slider.FormattedMaximum = slider.Maximum.ToString(slider.ValueFormat, new CultureInfo("en-US"));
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

        /// <summary>
        /// When the button is released, re-reads Value from its binding source so the slider shows
        /// whatever value the source kept after the drag.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            var b = GetBindingExpression(ValueProperty);
            if (b != null)
            {
                b.UpdateTarget();
            }
        }
    }
}
