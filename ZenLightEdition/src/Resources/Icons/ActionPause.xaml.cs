/*
 * Code-behind for an empty ContentControl from XAML; its constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for ActionPause.xaml
	/// </summary>
	public partial class ActionPause : ContentControl
	{
		public ActionPause()
		{
			this.InitializeComponent();
		}
	}
}
