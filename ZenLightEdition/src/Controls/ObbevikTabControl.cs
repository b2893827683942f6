/*
 * The tab control of the tool area. Its ObbevikTabItem children read TabItemOverlap, the width by
 * which a tab overlaps the one before it, to clip themselves, and UpdateStyle restyles every one
 * of them, for example after an item has been loaded.
 */
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    public class ObbevikTabControl : TabControl
    {
        public double TabItemOverlap { get; set; }

        public void UpdateStyle()
        {
            foreach (object item in Items)
            {
                ObbevikTabItem tabItem = item as ObbevikTabItem;
                if (tabItem != null)
                {
                    tabItem.UpdateStyle();
                }
            }
        }
    }
}
