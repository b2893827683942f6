/*
 * Code-behind for three icon content controls; each constructor only loads the control's paired
 * markup and adds no other behavior.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    /// <summary>
    /// Interaction logic for ImageViewsOrthoView.xaml
    /// </summary>
	public partial class ImageViewsOrthoView : ContentControl
	{
		/// <summary>
		/// InitializeComponent loads the paired markup; without this call the control would show
		/// none of its icon content.
		/// </summary>
		public ImageViewsOrthoView()
		{
			this.InitializeComponent();
		}
	}

    /// <summary>
    /// Interaction logic for ImageViewsLambda.xaml
    /// </summary>
    public partial class ImageViewsLambda : ContentControl
    {
        public ImageViewsLambda()
        {
            this.InitializeComponent();
        }
    }

    public partial class ImageViewsColocalization : ContentControl
    {
        public ImageViewsColocalization()
        {
            this.InitializeComponent();
        }
    }
}
