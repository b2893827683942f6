/*
 * Viewbox whose constructor only loads the companion markup; that markup sets no child, so it
 * scales whatever child a user assigns to fit its space.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.App;
using IxbeRia.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for TransmittedLightFieldstop.xaml
	/// </summary>
	public partial class TransmittedLightFieldstop : Viewbox
	{
		public TransmittedLightFieldstop()
		{
			InitializeComponent();
		}
	}
}
