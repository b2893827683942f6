/*
 * Code-behind for a marking viewer block; the constructor only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;

namespace IxbeRia.AIM.Viewer
{
	public partial class AimImageViewerBlockPal : UserControl
	{
		public AimImageViewerBlockPal()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
