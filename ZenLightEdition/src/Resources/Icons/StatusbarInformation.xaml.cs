/*
 * Plain panel that loads its companion markup in the constructor; the markup declares no content,
 * so it renders nothing until content is assigned from outside.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using IxbeRia.App;
using IxbeRia.Controls;


namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for StatusbarInformation.xaml
	/// </summary>
	public partial class StatusbarInformation : UserControl
	{
		public StatusbarInformation()
		{
			InitializeComponent();
		}
	}
}
