/*
 * Code-behind for the profile viewer control; the constructor only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.AIM;

namespace IxbeRia.AIM.Viewer
{
    public partial class AimImageViewerProfile : UserControl
	{
		public AimImageViewerProfile()
		{
            // Required to initialize variables
            InitializeComponent();
        }
	}
}
