/*
 * Code-behind for an icon control; the constructor only loads its markup content.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
	/// <summary>
	/// Interaction logic for ClipTransparentOutlined.xaml
	/// </summary>
	public partial class ClipTransparentOutlined : ContentControl
	{
		public ClipTransparentOutlined()
		{
			this.InitializeComponent();
		}
	}
}
