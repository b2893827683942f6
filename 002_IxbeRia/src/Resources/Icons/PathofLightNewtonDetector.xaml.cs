/*
 * Panel whose only behavior is the constructor loading its companion markup; the markup is empty,
 * so the control renders nothing by itself.
 */
using System.Windows;
using System.Windows.Controls;

using Zenlelio.PALM;
using Zenlelio.PALM.MainHost;
using IxbeRia.CM;
using IxbeRia.Controls;
using IxbeRia.App;
using IxbeRia.QCL;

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
