/*
 * Panel whose constructor loads its companion markup, which declares no child elements.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for PathofLightLampHalogen.xaml
	/// </summary>
	public partial class PathofLightLampHalogen : UserControl
	{
		public PathofLightLampHalogen()
		{
			InitializeComponent();
		}
	}
}
