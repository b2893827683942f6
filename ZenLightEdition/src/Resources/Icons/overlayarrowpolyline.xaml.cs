/*
 * Arrow-polyline overlay icon as a UserControl. All of its geometry is declared in markup and
 * loaded by the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for OverlayArrowPolyline.xaml
	/// </summary>
	public partial class OverlayArrowPolyline : UserControl
	{
		#region Constructor
		public OverlayArrowPolyline()
		{
			InitializeComponent();
		}
		#endregion
	}
}
