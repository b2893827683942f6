/*
 * Panel whose only behavior is the constructor loading its companion markup; the markup is empty,
 * so the control renders nothing by itself.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.Controls;
using IxbeRia.App;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for PathofLightNewtonDetector.xaml
	/// </summary>
	public partial class PathofLightNewtonDetector : UserControl
	{
		public PathofLightNewtonDetector()
		{
			InitializeComponent();
		}
	}
}
