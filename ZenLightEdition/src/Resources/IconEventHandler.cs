/*
 * Fades a Viewbox or Control to a fixed low opacity when IsEnabled turns false and restores full
 * opacity when it turns true. Changes to other properties, and other element types, are ignored.
 * The method signature matches PropertyChangedCallback, so it can be attached to property
 * metadata.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources
{
  public static class IconEventHandler
  {
    #region private properties

    /// <summary>
    /// Opacity used for disabled elements by both branches.
    /// </summary>
    private static double opacity = 0.3;
    #endregion
    #region OnPropertyChanged
    /// <summary>
    /// DependencyProperty mit PropertyChangedCallback, falls die Bezugsgroesse sich aendert:
    /// Zugriff auf die Elementeigenschaften ist moeglich...
    /// </summary>
    /// <param name="dp"></param>
    /// <param name="e"></param>
    public static void OnPropertyChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
    {
      // Viewbox is checked separately because it derives from Decorator, not Control, so the
      // Control cast would miss it.
      Viewbox dpViewbox = dp as Viewbox;
      if (dpViewbox != null)
      {
        switch (e.Property.Name)
        {
          case "IsEnabled":
            // For example, a change to false gives 0.3, and a change to true gives 1.
            dpViewbox.Opacity = (bool)e.NewValue == true ? 1 : opacity;
            break;
          default:
            break;
        }
      }
      else
      {
        Control dpControl = dp as Control;
        if (dpControl != null)
        {
          switch (e.Property.Name)
          {
            case "IsEnabled":
              dpControl.Opacity = (bool)e.NewValue == true ? 1 : opacity;
              break;
            default:
              break;
          }
        }
      }
    }

    #endregion
  }
}
