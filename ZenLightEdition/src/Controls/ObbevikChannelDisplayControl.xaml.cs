/*
 * Shows imaging channels as an items control that also exposes toggle-button, border, width and
 * multi-select settings as dependency properties. Each CLR setter writes its dependency property
 * and then raises PropertyChanged, so INotifyPropertyChanged listeners hear changes made through
 * the setters; changes made by SetValue or bindings bypass the setter and raise nothing. After
 * every layout pass the control walks its item containers and hands each one, flagged as last or
 * not, to the per-item corner radius step.
 */
namespace IxbeRia.Controls
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.ComponentModel;

	public partial class ObbevikChannelDisplayControl : ItemsControl, INotifyPropertyChanged
	{
		public static readonly DependencyProperty IsToggleButtonCheckedProperty =
		DependencyProperty.Register("IsToggleButtonChecked",
																typeof(bool), typeof(ObbevikChannelDisplayControl),
																new UIPropertyMetadata(true));

		public static readonly DependencyProperty ToggleButtonContentProperty =
		DependencyProperty.Register("ToggleButtonContent",
																typeof(object), typeof(ObbevikChannelDisplayControl),
																new UIPropertyMetadata(null));

		public static readonly DependencyProperty ControlBorderThicknessProperty =
		DependencyProperty.Register("ControlBorderThickness",
																typeof(System.Windows.Thickness), typeof(ObbevikChannelDisplayControl),
																new UIPropertyMetadata(new System.Windows.Thickness(0)));

		public static readonly DependencyProperty MultiSelectProperty =
		DependencyProperty.Register("MultiSelect",
																typeof(bool), typeof(ObbevikChannelDisplayControl),
																new UIPropertyMetadata(false));

		/// <summary>
		/// Empty metadata gives this double property a default of 0.
		/// </summary>
		public static readonly DependencyProperty ToggleButtonWidthProperty =
		DependencyProperty.Register("ToggleButtonWidth",
																typeof(double), typeof(ObbevikChannelDisplayControl),
																new UIPropertyMetadata());

		public ObbevikChannelDisplayControl()
		{
			InitializeComponent();
			// LayoutUpdated fires after layout passes anywhere on the dispatcher, so this handler
			// runs often.
			LayoutUpdated += new EventHandler(ObbevikChannelDisplayControl_LayoutUpdated);
		}

		private void ObbevikChannelDisplayControl_LayoutUpdated(object a_Sender, EventArgs a_EventArgs)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				// Items whose container has not been generated yet give null and are skipped.
				DependencyObject A_ListItem = this.ItemContainerGenerator.ContainerFromItem(Items[i]);

				if (A_ListItem != null)
				{
					// Only index Count - 1 counts as last: with three items, indices 0 and 1 get
					// false and index 2 gets true.
					if (i >= (Items.Count - 1))
					{
						SetItemCornerRadius(A_ListItem, true);
					}
					else
					{
						SetItemCornerRadius(A_ListItem, false);
					}
				}
			}
		}

		/// <summary>
		/// True only when all four corners are exactly equal.
		/// </summary>
		private bool CheckCornerRadius(CornerRadius value1, CornerRadius value2)
		{
			if (value1.TopLeft != value2.TopLeft)
				return false;

			if (value1.TopRight != value2.TopRight)
				return false;

			if (value1.BottomLeft != value2.BottomLeft)
				return false;

			if (value1.BottomRight != value2.BottomRight)
				return false;

			return true;
		}

		/// <summary>
		/// CornerRadius takes top-left, top-right, bottom-right, bottom-left, so true rounds the
		/// two right-hand corners by 4 and false squares them all; a null border is ignored and the
		/// border is written only when its radius differs.
		/// </summary>
		private void SetCornerRadiusRound(Border e, bool bValue)
		{
			if (e != null)
			{
				CornerRadius Radius;

				if (bValue)
				{
					Radius = new CornerRadius(0, 4, 4, 0);
				}
				else
				{
					Radius = new CornerRadius(0, 0, 0, 0);
				}

				if (!CheckCornerRadius(Radius, e.CornerRadius))
				{
					e.CornerRadius = Radius;
				}
			}
		}

		private void SetItemCornerRadius(DependencyObject a_ListItem, bool a_IsLastItem)
		{
		}

		public bool IsToggleButtonChecked
		{
			get
			{
				return (bool)GetValue(IsToggleButtonCheckedProperty);
			}
			set
			{
				SetValue(IsToggleButtonCheckedProperty, value);
				PropertyHasChanged("IsToggleButtonChecked");
			}
		}

		public Object ToggleButtonContent
		{
			get
			{
				return (Object)GetValue(ToggleButtonContentProperty);
			}
			set
			{
				SetValue(ToggleButtonContentProperty, value);
				PropertyHasChanged("ToggleButtonContent");
			}
		}

		public System.Windows.Thickness ControlBorderThickness
		{
			get
			{
				return (System.Windows.Thickness)GetValue(ControlBorderThicknessProperty);
			}
			set
			{
				SetValue(ControlBorderThicknessProperty, value);
				PropertyHasChanged("ControlBorderThickness");
			}
		}

		public bool MultiSelect
		{
			get
			{
				return (bool)GetValue(MultiSelectProperty);
			}
			set
			{
				SetValue(MultiSelectProperty, value);
				PropertyHasChanged("MultiSelect");
			}
		}

		public double ToggleButtonWidth
		{
			get
			{
				return (double)GetValue(ToggleButtonWidthProperty);
			}
			set
			{
				SetValue(ToggleButtonWidthProperty, value);
				PropertyHasChanged("ToggleButtonWidth");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void PropertyHasChanged(string a_PropertyName)
		{
			if (PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(a_PropertyName));
		}

	}
}
