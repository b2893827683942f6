/*
 * Panel whose constructor loads its companion markup, which declares no content of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for PathofLightExpander.xaml
	/// </summary>
	public partial class PathofLightExpander : UserControl
	{
		public PathofLightExpander()
		{
			InitializeComponent();
		}
	}
}
