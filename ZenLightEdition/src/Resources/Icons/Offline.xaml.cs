/*
 * UserControl code-behind; the constructor must call InitializeComponent to apply the paired XAML.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	public partial class Offline : UserControl
	{
		public Offline()
		{
			this.InitializeComponent();
		}
	}
}
