/*
 * Code-behind for an empty ContentControl defined in XAML; its constructor only loads the markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousNewFolder.xaml
	/// </summary>
	public partial class MiscellaneousNewFolder : ContentControl
	{
		public MiscellaneousNewFolder()
		{
			this.InitializeComponent();
		}
	}
}
