/*
 * A Window subclass whose constructor only loads its empty XAML markup through
 * InitializeComponent.
 */
using System.Windows;

namespace IxbeRia.Controls.Windows {
	/// <summary>
	/// Interaction logic for ToolWindowFrame.xaml
	/// </summary>
	public partial class ToolWindowFrame : Window {

		public ToolWindowFrame() {
			this.InitializeComponent();
		}
	}
}
