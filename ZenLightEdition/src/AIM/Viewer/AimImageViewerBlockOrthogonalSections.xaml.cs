/*
 * Code-behind for the orthogonal sections viewer block; its constructor only loads the XAML
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;

namespace IxbeRia.AIM.Viewer
{
	public partial class AimImageViewerBlockOrthogonalSections : UserControl
	{		
		public AimImageViewerBlockOrthogonalSections()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
