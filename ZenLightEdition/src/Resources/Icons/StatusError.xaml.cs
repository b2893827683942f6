/*
 * Icon built on a Viewbox, so its markup drawing scales to fit the space it is given.
 */
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
    public partial class StatusError : Viewbox
    {
        public StatusError()
        {
            InitializeComponent();
        }
    }
}
