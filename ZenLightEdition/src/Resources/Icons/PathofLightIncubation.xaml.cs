/*
 * Content control that only loads its companion markup, which adds no template or content, so it
 * displays whatever Content its user sets.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.Controls;
using IxbeRia.App;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for PathofLightIncubation.xaml
	/// </summary>
	public partial class PathofLightIncubation : ContentControl
	{
		public PathofLightIncubation()
		{
			InitializeComponent();
		}
	}
}
