/*
 * Code-behind for a UserControl icon with no logic of its own; InitializeComponent in the
 * constructor builds the element tree declared in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for PathofLightOcular.xaml
   /// </summary>
   public partial class PathofLightOcular : UserControl
   {
      #region Construction
      /// <summary>
      /// Creates a new <see cref="IxbeRia.Resources.Icons.PathofLightOcular"/>.
      /// </summary>
      public PathofLightOcular()
      {
         InitializeComponent();
      }
      #endregion
   }
}
