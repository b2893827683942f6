/*
 * A user control whose code only builds the element tree declared in its markup when it is
 * constructed.
 */
namespace IxbeRia.AIM.Viewer
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class AimFcsCoincidenceOptionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AimFcsCoincidenceOptionControl"/> class.
        /// </summary>
        public AimFcsCoincidenceOptionControl()
        {
            InitializeComponent();
        }
    }
}
