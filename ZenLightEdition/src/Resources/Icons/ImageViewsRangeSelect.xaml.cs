/*
 * Code-behind for a ContentControl; the constructor loads the paired XAML through generated
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	public partial class ImageViewsRangeSelect : ContentControl
	{
		public ImageViewsRangeSelect()
		{
			this.InitializeComponent();
		}
	}
}
