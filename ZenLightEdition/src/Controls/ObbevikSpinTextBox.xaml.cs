/*
 * A numeric spin control whose Value changes through up and down buttons, through typed text
 * committed on Return or on focus loss, or through bindings. Every change of Value, Maximum,
 * ValueFormat or IsEditable runs through UpdateStyle, which refreshes the tick index,
 * FormattedValue and the text box. With TickValues null, the buttons step by SmallChange and clamp
 * to Minimum and Maximum. Otherwise they walk the tick list through currentTick, which CheckTicks
 * keeps in line with Value. Text is parsed and formatted with en-US culture, so the dot is always
 * the decimal separator.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Media;

namespace IxbeRia.Controls
{
	/// <summary>
	/// Interaction logic for ObbevikSpinTextBox.xaml
	/// </summary>
	public partial class ObbevikSpinTextBox
	{

        /// <summary>
        /// Chooses a format string and returns Value formatted with it. A null ValueFormat gives
        /// F0. A ValueFormat that reads auto, ignoring case and surrounding spaces, derives the
        /// number of decimals. Any other text is passed unchanged to double.ToString.
        /// </summary>
        public string ValueToString(double value)
        {
            string cmd = ValueFormat;
            if (cmd == null)
            {
                cmd = "F0";
            }
            else
            {
                cmd = cmd.ToLower();
                cmd = cmd.Trim();
                if (cmd == "auto")
                {
                    // matVal counts the decimals needed to show the minimum; smallChangeVal counts
                    // those needed to show one step.
                    int matVal;

                    int smallChangeVal = 0;
                    double tmpSmallChange = this.SmallChange;
                    // The 1e-10 guard keeps zero and negative steps out of the loop, which could
                    // never end for them; such steps add no decimals.
                    if (tmpSmallChange > 0.0000000001)
                    {
                        // Each multiplication by ten adds one decimal until the step reaches about
                        // 1. Example: SmallChange 0.05 becomes 0.5, then 5, giving 2.
                        while (tmpSmallChange < 0.999999)
                        {
                            smallChangeVal++;
                            tmpSmallChange *= 10.0;
                        }
                    }
                    matVal = 0;

                    double tmpMinVal = this.Minimum;
                    // With a zero or negative Minimum, the first tick stands in as the smallest
                    // value to display, but only if a non-empty tick list exists.
                    if ((tmpMinVal <= 0.0000000001) && ((this.TickValues != null) && (this.TickValues.Count > 0)))
                    {
                        tmpMinVal = this.TickValues[0];
                    }
                    if (tmpMinVal > 0.0000000001)
                    {
                        while (tmpMinVal < 0.999999)
                        {
                            matVal++;
                            tmpMinVal *= 10.0;
                        }
                    }
                    // The larger count wins. Example: SmallChange 0.05 gives 2 and Minimum 0.001
                    // gives 3, so the format is F3 and 0.001 shows as 0.001 rather than 0.00.
                    if (matVal > smallChangeVal)
                    {
                        smallChangeVal = matVal;
                    }
                    cmd = string.Format("F{0}", smallChangeVal);
                }
                else
                {
                    cmd = ValueFormat;
                }
            }

            // Formatting with en-US keeps the dot as the decimal separator, matching the parsing
            // in ParseText and OnTextBoxLostFocus.
            return this.Value.ToString(cmd, new CultureInfo("en-US"));
        }                      
        
        /// <summary>
        /// Change callback shared by Maximum, Value, ValueFormat and IsEditable. Minimum,
        /// SmallChange and TickValues have none, so changing only those does not refresh the text.
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {            
            ObbevikSpinTextBox instance = (ObbevikSpinTextBox)d;
            instance.UpdateStyle(e.Property.Name);
        }

        /// <summary>
        /// Brings the tick index, FormattedValue and the text box in line with Value. Each target
        /// is written only when its text differs, so bindings on FormattedValue see no change when
        /// nothing changed.
        /// </summary>
        private void UpdateStyle(string Name)
        {
            if (Name == "Value")
            {
                // Only a Value change can move the current tick; with snapping enabled, this step
                // may also reassign Value.
                CheckTicks();
            }
            

            if (this.FormattedValue != this.ValueToString(this.Value))
            {
                this.FormattedValue = this.ValueToString(this.Value);
            }

            // Overwriting the box here discards text the user has typed but not yet committed
            // whenever any of the callback properties changes.
            if (this.textBox.Text != this.ValueToString(this.Value))
            {
                this.textBox.Text = this.ValueToString(this.Value);
            }
                        
            if (Name == "IsEditable")
            {
                // IsReadOnly blocks typing but keeps the box focusable and its text selectable.
                this.textBox.IsReadOnly = this.IsEditable ? false : true;
            }
        }

        
          
		/// <summary>
		/// Dependency properties
		/// </summary>
        #region Dependency Property TickValues

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum",
            typeof(double), typeof(ObbevikSpinTextBox), new UIPropertyMetadata((double)100, new PropertyChangedCallback(ValueChanged)));

        /// <summary>
        /// Lower bound for button steps and typed values, and an input to the auto format; unlike
        /// Maximum it has no change callback.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum",
            typeof(double), typeof(ObbevikSpinTextBox), new UIPropertyMetadata((double)0));

        public static readonly DependencyProperty LargeChangeProperty = DependencyProperty.Register("LargeChange",
            typeof(double), typeof(ObbevikSpinTextBox), new UIPropertyMetadata((double)10));

        /// <summary>
        /// Step for the up and down buttons when TickValues is null, and the basis of the auto
        /// decimal count.
        /// </summary>
        public static readonly DependencyProperty SmallChangeProperty = DependencyProperty.Register("SmallChange",
            typeof(double), typeof(ObbevikSpinTextBox), new UIPropertyMetadata((double)1));

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
            typeof(double), typeof(ObbevikSpinTextBox), new UIPropertyMetadata((double)0, new PropertyChangedCallback(ValueChanged)));

        /// <summary>
        /// Accepts any .NET numeric format string or auto; the default N0 shows whole numbers with
        /// group separators, for example 1234 as 1,234.
        /// </summary>
        public static readonly DependencyProperty ValueFormatProperty = DependencyProperty.Register("ValueFormat",
            typeof(string), typeof(ObbevikSpinTextBox), new UIPropertyMetadata("N0", new PropertyChangedCallback(ValueChanged)));

        /// <summary>
        /// Has no default, so TickValues starts null and the buttons use SmallChange. Any list,
        /// even an empty one, switches them to tick stepping. The code assumes the ticks are in
        /// ascending order.
        /// </summary>
        public static readonly DependencyProperty TickValuesProperty = DependencyProperty.Register("TickValues",
            typeof(DoubleCollection), typeof(ObbevikSpinTextBox), new UIPropertyMetadata());

        /// <summary>
        /// When true, CheckTicks moves Value onto the nearest tick; when false, it only records
        /// that tick's index.
        /// </summary>
        public static readonly DependencyProperty IsSnapToTickEnabledProperty = DependencyProperty.Register("IsSnapToTickEnabled",
            typeof(bool), typeof(ObbevikSpinTextBox), new UIPropertyMetadata(false));


        /// <summary>
        /// Mirror of the displayed text, written by UpdateStyle for consumers that bind to it; it
        /// stays empty until a callback property first changes.
        /// </summary>
        public static readonly DependencyProperty FormattedValueProperty = DependencyProperty.Register("FormattedValue",
            typeof(string), typeof(ObbevikSpinTextBox), new UIPropertyMetadata(""));

        public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register("IsEditable",
            typeof(bool), typeof(ObbevikSpinTextBox), new UIPropertyMetadata(true, new PropertyChangedCallback(ValueChanged)));

        static public readonly DependencyProperty HorizontalTextAlignmentProperty =
                DependencyProperty.Register("HorizontalTextAlignment", typeof(System.Windows.HorizontalAlignment), typeof(ObbevikSpinTextBox), new UIPropertyMetadata(System.Windows.HorizontalAlignment.Left));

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
               

        /// <summary>
        /// Finds neighbouring ticks with t[i] &lt;= Value &lt; t[i+1] and takes the nearer one,
        /// with ties going to the upper tick. Example: for ticks 1, 2, 5 and Value 3.4, the
        /// distances are 1.4 against 1.6, giving index 1; Value 3.5 gives 1.5 against 1.5, giving
        /// index 2.
        /// </summary>
        private void CheckTicks()
        {             
            if (this.TickValues != null)
            {
                for (int i = 0; i < this.TickValues.Count; ++i)
                {
                    // When no pair of neighbours brackets Value, the loop reaches the last index
                    // and currentTick is set to it, or to -1 when Value lies below the first
                    // tick, so that Up moves to the first tick; an empty list leaves currentTick
                    // unchanged.
                    if (i == (this.TickValues.Count - 1))
                    {
                        this.currentTick = (this.Value < this.TickValues[0]) ? -1 : i;
                    }
                    else
                    {
                        if (((this.Value >= this.TickValues[i]) && (this.Value < this.TickValues[i + 1])))
                        {                            
                            if ((this.Value - this.TickValues[i]) < (this.TickValues[i+1] - this.Value))
                            {
                                // SetValue, unlike the Value setter, raises no change for the
                                // tick Value already holds, so the snap does not recurse.
                                if(IsSnapToTickEnabled)
                                {
                                    SetValue(ValueProperty, this.TickValues[i]);
                                }
                                
                                this.currentTick = i;
                            }
                            else
                            {
                                if (IsSnapToTickEnabled)
                                {
                                    SetValue(ValueProperty, this.TickValues[i + 1]);
                                }

                                this.currentTick = i + 1;                                                                
                            }
                            break;
                        }
                    }


                }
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

        public double Value
        {
            get
            {
                return (double)GetValue(ValueProperty);
            }

            // Setting through this property runs UpdateStyle twice when the value changes: once
            // from the change callback and once here. SetValue or a binding only reaches the
            // callback.
            set
            {
                SetValue(ValueProperty, value);
                this.UpdateStyle("Value");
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

        public bool IsEditable
        {
            get
            {
                return (bool)GetValue(IsEditableProperty);
            }

            set
            {
                SetValue(IsEditableProperty, value);
            }
        }

        public HorizontalAlignment HorizontalTextAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }
		#endregion Dependency Property TickValues

		#region Constructor

        public ObbevikSpinTextBox()
        {
            this.InitializeComponent();
        }

		#endregion Constructor
		
		#region Private Member
        /// <summary>
        /// Index into TickValues that the up and down buttons move from. It starts at 0 and is
        /// recomputed by CheckTicks on load and on each Value change.
        /// </summary>
        private int currentTick;
		#endregion Private Member

		#region private Method

        /// <summary>
        /// Without ticks, adds SmallChange and clamps to Maximum, so Value 99.5 with SmallChange 1
        /// gives 100. With ticks, moves to the next tick and stops at the last one; Maximum is not
        /// applied in that case.
        /// </summary>
        protected void UpButtonClick(object sender, RoutedEventArgs args)
        {
            if (this.TickValues == null)
            {
                double result = this.Value + this.SmallChange;

                if (result > Maximum)
                {
                    result = Maximum;
                }

                this.Value = result;
            }
            else
            {
                if (this.currentTick < (this.TickValues.Count - 1))
                {
                    ++this.currentTick;
                    this.Value = this.TickValues[this.currentTick];
                }
            }
        }

        /// <summary>
        /// Mirror of UpButtonClick: subtracts SmallChange with a clamp at Minimum, or steps to the
        /// previous tick and stops at index 0.
        /// </summary>
        protected void DownButtonClick(object sender, RoutedEventArgs args)
        {
            if (this.TickValues == null)
            {
                double result = this.Value - this.SmallChange;

                if (result < Minimum)
                {
                    result = Minimum;
                }

                this.Value = result;
            }
            else
            {
                if (this.currentTick > 0)
                {
                    --this.currentTick;
                    this.Value = this.TickValues[this.currentTick];
                }
            }
        }

       

        /// <summary>
        /// Commits typed text when the box loses focus, then reconciles Value with its binding
        /// source or its local value.
        /// </summary>
        private void OnTextBoxLostFocus(object sender, EventArgs e)
        {

            double valTmp;

            if (double.TryParse((sender as TextBox).Text, NumberStyles.Float | NumberStyles.AllowThousands, new CultureInfo("en-US"), out valTmp))
            {
                double val = valTmp;


                // The 1e-10 tolerance leaves values that differ from a bound only by rounding
                // untouched. Anything further out is clamped, so 250 with Maximum 100 becomes 100.
                if (val < this.Minimum - 0.0000000001)
                {
                    val = this.Minimum;
                }
                else if (val > this.Maximum + 0.0000000001)
                {
                    val = this.Maximum;
                }
                this.Value = val;
            }
            else
            {
                // Unparsable text is replaced by the formatted current Value.
                UpdateStyle("Value");
            }

            // Read after parsing: a BindingExpression when Value is bound, a double when it
            // holds a local value, or DependencyProperty.UnsetValue otherwise.
            object value = ReadLocalValue(ValueProperty);

            // For a bound Value, re-reads the source so the control shows what the source holds
            // after the assignment.
            if (value is BindingExpression)
            {
                (value as BindingExpression).UpdateTarget();
            }

            // With a plain local value, Value is set again to the number it now holds, which
            // keeps the typed and committed value and shows it formatted.
            if (value is Double)
            {
                this.Value = (Double)value;
            }




            // Clears logical focus in the enclosing focus scope when it still points at the inner
            // text box, so the box is not refocused when the scope regains focus.
            object scope = System.Windows.Input.FocusManager.GetFocusScope(this);
            object focusedElement = System.Windows.Input.FocusManager.GetFocusedElement(scope as DependencyObject);
            if (focusedElement == textBox)
            {
                System.Windows.Input.FocusManager.SetFocusedElement(scope as DependencyObject, null);
            }
        }

        /// <summary>
        /// Sets currentTick from Value and TickValues as they stand once the control has loaded; a
        /// tick list assigned after Value would otherwise leave it at 0.
        /// </summary>
        private void OnControlLoaded(object sender, EventArgs e)
        {
            CheckTicks();

        }

        /// <summary>
        /// Runs on every left-button release anywhere within the control, including the buttons,
        /// and pulls the bound source value back into Value; without a binding nothing happens.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            BindingExpression b = this.GetBindingExpression(ValueProperty);


            if (b != null)
            {
                b.UpdateTarget();
            }
        }

        protected void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the text through ParseText; other keys are not handled here.
            if (e.Key == Key.Return)
            {
                ParseText();
            }
        }

        /// <summary>
        /// Uses the same parsing and clamping as on focus loss, without the binding reconciliation.
        /// NumberStyles.Float with AllowThousands accepts signs, a dot, exponents and the comma
        /// group separators that the default N0 format writes, so 1,234 reads as 1234.
        /// </summary>
        private void ParseText()
        {
            double valTmp;

            if (double.TryParse(textBox.Text, NumberStyles.Float | NumberStyles.AllowThousands, new CultureInfo("en-US"), out valTmp))
            {
                double val = valTmp;

                if (val < this.Minimum - 0.0000000001)
                {
                    val = this.Minimum;
                }
                else if (val > this.Maximum + 0.0000000001)
                {
                    val = this.Maximum;
                }
                this.Value = val;
            }
            else
            {
                UpdateStyle("Value");
            }
        }


		#endregion private Method
    }
    }
