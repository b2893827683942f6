/*
 * Viewbox icon that loads its XAML content in the constructor, so the drawing is scaled to
 * whatever space the Viewbox is given.
 */
using System;
using System.Windows;

namespace IxbeRia.Resources.Icons
{
  /// <summary>
  /// Interaction logic for Condenser.xaml
  /// </summary>
  public class Condenser : System.Windows.Controls.Viewbox
  {
    public Condenser()
      : base()
    {
      System.Windows.Application.LoadComponent(this, new System.Uri("/ZenLightEdition;component/zicons/todo/condenser.xaml", System.UriKind.Relative));
    }
  }
}
