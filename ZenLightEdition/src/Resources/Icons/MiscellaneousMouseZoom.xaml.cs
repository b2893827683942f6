/*
 * Content control whose empty markup adds nothing, so only externally assigned Content is shown.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousMouseZoom.xaml
	/// </summary>
	public partial class MiscellaneousMouseZoom : ContentControl
	{
		public MiscellaneousMouseZoom()
		{
			InitializeComponent();
		}
	}
}
