/*
 * Content control whose markup only names the root thisControl, leaving its display entirely to
 * the Content its user assigns.
 */
using System.Windows;
using System.Windows.Controls;

using Zenlelio.PALM;
using Zenlelio.PALM.MainHost;
using IxbeRia.CM;
using IxbeRia.Controls;
using IxbeRia.App;
using IxbeRia.QCL;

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
