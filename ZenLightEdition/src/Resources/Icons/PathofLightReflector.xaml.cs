/*
 * Code-behind for an icon derived from UserControl; its drawing is all XAML, and the constructor
 * only calls InitializeComponent, which builds the elements declared there.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for PathofLightReflector.xaml
   /// </summary>
   public partial class PathofLightReflector : UserControl
   {
      #region Construction
      /// <summary>
      /// Creates a new <see cref="IxbeRia.Resources.Icons.PathofLightReflector"/>.
      /// </summary>
      public PathofLightReflector()
      {
         InitializeComponent();
      }
      #endregion
   }
}
