/*
 * Content control loading empty markup; it displays just the Content assigned to it.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousZoomInPoint.xaml
	/// </summary>
	public partial class MiscellaneousZoomInPoint : ContentControl
	{
		public MiscellaneousZoomInPoint()
		{
			InitializeComponent();
		}
	}
}
