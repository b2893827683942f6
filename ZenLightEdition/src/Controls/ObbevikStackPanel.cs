/*
 * The stack panel that the template of ObbevikPopupColorButtonControl uses to hold its button and
 * its popup; it lays them out as a StackPanel does.
 */
using System.Windows.Controls;

namespace IxbeRia.Controls
{
    public class ObbevikStackPanel : StackPanel
    {
    }
}
