/*
 * Laser icon as a user control that loads its markup and exposes IsOn, a bool dependency property.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class GeneralLaser : System.Windows.Controls.UserControl
    {

        #region Construction
        /// <summary>
        /// Default constructor comment.
        /// </summary>
        public GeneralLaser()
        {
            InitializeComponent();
        }
        #endregion Construction

        /// <summary>
        /// Defaults to false. No change callback is registered, so a change in IsOn has effect only
        /// through bindings or triggers that read it.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty =
			    DependencyProperty.Register("IsOn", typeof(bool), typeof(GeneralLaser),
			    new UIPropertyMetadata(false));

        /// <summary>
        /// Sets or gets the value indicating whether the laser is on.
        /// </summary>
        public bool IsOn
        {
    	    get { return (bool)GetValue(IsOnProperty); }
    	    set { SetValue(IsOnProperty, value); }
        }
    }
}
