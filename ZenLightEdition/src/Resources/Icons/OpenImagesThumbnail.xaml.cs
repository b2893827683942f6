/*
 * Backs an empty UserControl defined in XAML; its constructor loads that markup and nothing else.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for OpenImagesThumbnail.xaml
	/// </summary>
	public partial class OpenImagesThumbnail : UserControl
	{
		public OpenImagesThumbnail()
		{
			this.InitializeComponent();
		}
	}
}
