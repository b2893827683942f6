/*
 * Code-behind for a viewer block whose constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;

namespace IxbeRia.AIM.Viewer
{
	public partial class AimImageViewerBlockTopography3d : UserControl
	{		
        public AimImageViewerBlockTopography3d()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
