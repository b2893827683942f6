/*
 * A content control whose only code builds the element tree declared in its markup.
 */
namespace IxbeRia.AIM.Icons
{
    using System.Windows.Controls;
    using System.Windows.Markup;

    public partial class Render3dSurface : ContentControl
    {
        public Render3dSurface()
        {
            InitializeComponent();
        }
    }
}
