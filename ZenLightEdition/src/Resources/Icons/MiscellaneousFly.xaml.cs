/*
 * Content control whose markup only names the root thisControl, leaving its display entirely to
 * the Content its user assigns.
 */
using System.Windows;
using System.Windows.Controls;

using IxbeRia.Controls;
using IxbeRia.App;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousFly.xaml
	/// </summary>
	public partial class MiscellaneousFly : ContentControl
	{
		public MiscellaneousFly()
		{
			InitializeComponent();
		}
	}
}
