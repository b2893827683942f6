/*
 * Code-behind for an empty XAML ContentControl; construction only runs InitializeComponent to load
 * its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for MiscellaneousPlay.xaml
	/// </summary>
	public partial class MiscellaneousPlay : ContentControl
	{
		public MiscellaneousPlay()
		{
			this.InitializeComponent();
		}
	}
}
