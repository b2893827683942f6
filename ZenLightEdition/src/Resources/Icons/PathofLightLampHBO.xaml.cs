/*
 * Code-behind for an empty XAML UserControl; its constructor does nothing but load the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for PathofLightLampHBO.xaml
	/// </summary>
	public partial class PathofLightLampHBO : UserControl
	{
		public PathofLightLampHBO()
		{
			this.InitializeComponent();
		}
	}
}
