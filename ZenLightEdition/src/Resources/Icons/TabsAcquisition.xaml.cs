/*
 * Code-behind for a UserControl icon; the shapes are defined in its XAML, and the constructor does
 * nothing but load them through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for TabsAcquisition.xaml
   /// </summary>
   public partial class TabsAcquisition : UserControl
   {
      #region Construction
      /// <summary>
      /// Creates a new <see cref="TabsAcquisition"/>.
      /// </summary>
      public TabsAcquisition()
      {
         InitializeComponent();
      }
      #endregion
   }
}
