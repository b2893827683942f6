/*
 * Compressed application-bar icon built on ContentControl, whose appearance comes entirely from
 * its paired markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for ApplicationBarCompressed.xaml
	/// </summary>
	public partial class ApplicationBarCompressed : ContentControl
	{
		#region Constructor
		public ApplicationBarCompressed()
		{
			InitializeComponent();
		}
		#endregion
	}
}
