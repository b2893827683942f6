/*
 * Code-behind for a header icon control; the constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for ToolheaderImagingSetup.xaml
	/// </summary>
	public partial class ToolheaderImagingSetup : UserControl
	{
		public ToolheaderImagingSetup()
		{
			InitializeComponent();
		}
	}
}
