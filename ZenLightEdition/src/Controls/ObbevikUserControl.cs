/*
 * Owner of the attached ControlPanels list, which collects the ObbevikControlPanel items that a
 * view declares on its root element. The list is created on first read, so XAML can add items to
 * it directly.
 */
using System.Collections.Generic;
using System.Windows;

namespace IxbeRia.Controls
{
    public static class ObbevikUserControl
    {
        public static readonly DependencyProperty ControlPanelsProperty =
            DependencyProperty.RegisterAttached("ControlPanels", typeof(List<ObbevikControlPanel>), typeof(ObbevikUserControl));

        public static List<ObbevikControlPanel> GetControlPanels(DependencyObject element)
        {
            List<ObbevikControlPanel> panels = (List<ObbevikControlPanel>)element.GetValue(ControlPanelsProperty);
            if (panels == null)
            {
                panels = new List<ObbevikControlPanel>();
                element.SetValue(ControlPanelsProperty, panels);
            }

            return panels;
        }
    }
}
