/*
 * Code-behind for an icon derived from ContentControl; everything it shows is defined in its XAML,
 * and the constructor's only work is loading that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for PathofLightSelectorSwitch80_20.xaml
   /// </summary>
   public partial class PathofLightSelectorSwitch80_20 : ContentControl
   {
      #region Construction
      /// <summary>
      /// Creates a new <see cref="IxbeRia.Resources.Icons.PathofLightSelectorSwitch80_20"/>.
      /// </summary>
      public PathofLightSelectorSwitch80_20()
      {
         InitializeComponent();
      }
      #endregion
   }
}
