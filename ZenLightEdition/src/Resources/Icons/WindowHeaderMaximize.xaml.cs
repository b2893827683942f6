/*
 * Backs an empty XAML user control; its constructor only loads that markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for WindowHeaderMaximize.xaml
	/// </summary>
	public partial class WindowHeaderMaximize : UserControl
	{
		public WindowHeaderMaximize()
		{
			this.InitializeComponent();
		}
	}
}
