/*
 * Shows a status-bar light whose colour is held in the TrafficLightColor dependency property, so
 * it can be set, styled or bound from outside like any WPF property.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for StatusbarTrafficLight.xaml
	/// </summary>
	public partial class StatusbarTrafficLight : UserControl
	{
		#region Public Properties

		public TrafficLightColor TrafficLightColor
		{
			get { return (TrafficLightColor)GetValue(TrafficLightColorProperty); }
			set { SetValue(TrafficLightColorProperty, value); }
		}

        /// <summary>
        /// Registered with Green as the default, so an instance with no value set reports Green and
        /// nothing else must be assigned first.
        /// </summary>
        public static readonly DependencyProperty TrafficLightColorProperty = DependencyProperty.Register("TrafficLightColor", typeof(TrafficLightColor), typeof(StatusbarTrafficLight), new UIPropertyMetadata(TrafficLightColor.Green));
		#endregion

		#region Constructor
		public StatusbarTrafficLight()
		{
			InitializeComponent();
		}
		#endregion
	}
}
