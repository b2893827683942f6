/*
 * Panel loading markup that names its root thisControl and holds no content.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for TabsOcular.xaml
	/// </summary>
	public partial class TabsOcular : UserControl
	{
		public TabsOcular()
		{
			InitializeComponent();
		}
	}
}
