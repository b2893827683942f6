/*
 * Light-path tube icon as a ContentControl whose shapes are declared entirely in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for PathofLightTubus.xaml
	/// </summary>
	public partial class PathofLightTubus : ContentControl
	{
		#region Constructor
		public PathofLightTubus()
		{
			InitializeComponent();
		}
		#endregion
	}
}
