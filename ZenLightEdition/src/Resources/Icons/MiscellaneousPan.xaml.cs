/*
 * Backs an empty ContentControl from XAML; its constructor does nothing but load that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousPan.xaml
	/// </summary>
	public partial class MiscellaneousPan : ContentControl
	{
		public MiscellaneousPan()
		{
			this.InitializeComponent();
		}
	}
}
