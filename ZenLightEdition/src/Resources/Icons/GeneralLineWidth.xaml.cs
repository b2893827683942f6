/*
 * Backs an empty XAML ContentControl; creating it only calls InitializeComponent to load its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
	/// <summary>
	/// Interaction logic for GeneralLineWidth.xaml
	/// </summary>
	public partial class GeneralLineWidth : ContentControl
	{
		public GeneralLineWidth()
		{
			this.InitializeComponent();
		}
	}
}
