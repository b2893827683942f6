/*
 * FCS coincidence view control whose constructor only builds the interface declared in its markup.
 */
using System.Windows.Controls;

namespace IxbeRia.AIM.Viewer
{
    public partial class AimFcsCoincidenceViewControl
    {
        public AimFcsCoincidenceViewControl()
        {
            InitializeComponent();
        }
    }
}
