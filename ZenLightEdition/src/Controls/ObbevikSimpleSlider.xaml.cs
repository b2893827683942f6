/*
 * Slider subclass whose constructor only loads its markup. The markup adds nothing, so it behaves
 * as a standard WPF Slider.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeRia.Controls
{                  
	/// <summary>
	/// Simple Slider
	/// </summary>
	public partial class ObbevikSimpleSlider : System.Windows.Controls.Slider
	{
		#region Construction

		/// <summary>
		/// Default constructor comment.
		/// </summary>
		public ObbevikSimpleSlider()
		{
			InitializeComponent();
		}

		#endregion Construction
	}
}
