/*
 * Code-behind for the point scan viewer control; its constructor only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;

namespace IxbeRia.AIM.Viewer
{
    public partial class AimImageViewerPointScanControl : UserControl
	{
        public AimImageViewerPointScanControl()
		{
	        // Required to initialize variables
	        InitializeComponent();
		}
    }
}
