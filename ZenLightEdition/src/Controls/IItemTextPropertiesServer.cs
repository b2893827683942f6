/*
 * Supplies the WPF font weight, family, style, stretch and size to use for an item's text, all
 * read-only.
 */
using System.Windows;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    public interface IItemTextPropertiesServer
    {
        FontWeight FontWeight { get; }
        FontFamily FontFamily { get; }
        FontStyle FontStyle{get;}
        FontStretch FontStretch{get;}
        double FontSize { get; }
    }
}
