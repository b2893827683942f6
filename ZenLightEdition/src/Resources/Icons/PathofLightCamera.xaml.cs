/*
 * Backs an empty UserControl from XAML; construction only calls InitializeComponent to load its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for PathofLightCamera.xaml
	/// </summary>
	public partial class PathofLightCamera : UserControl
	{
		public PathofLightCamera()
		{
			this.InitializeComponent();
		}
	}
}
