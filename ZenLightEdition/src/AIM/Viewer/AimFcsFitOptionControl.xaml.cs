/*
 * FCS fit options control; its constructor only builds the interface declared in the accompanying
 * markup, with no further code-behind logic.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Controls;

namespace IxbeRia.AIM.Viewer
{
    public partial class AimFcsFitOptionControl
    {
        public AimFcsFitOptionControl()
        {
            InitializeComponent();
        }
    }
}
