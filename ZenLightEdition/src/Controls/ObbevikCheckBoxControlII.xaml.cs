/*
 * A CheckBox subclass whose constructor only loads its empty XAML markup; it adds no members of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;

namespace IxbeRia.Controls
{
	/// <summary>
	/// Interaction logic for ObbevikCheckBoxControlII.xaml
	/// </summary>
	public partial class ObbevikCheckBoxControlII : CheckBox
	{

		public ObbevikCheckBoxControlII()
		{
			this.InitializeComponent();
		}
	}
}
