/*
 * Content control that loads its empty markup and shows whatever Content is assigned to it.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousZoomRegion.xaml
	/// </summary>
	public partial class MiscellaneousZoomRegion : ContentControl
	{
		public MiscellaneousZoomRegion()
		{
			InitializeComponent();
		}
	}
}
