/*
 * Code-behind for a ContentControl icon with no logic of its own; the constructor calls
 * InitializeComponent, which builds the visuals declared in the matching XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for PathofLightOptovar.xaml
   /// </summary>
   public partial class PathofLightOptovar : ContentControl
   {
      #region Construction
      /// <summary>
      /// Creates a new <see cref="IxbeRia.Resources.Icons.PathofLightOptovar"/>.
      /// </summary>
      public PathofLightOptovar()
      {
         InitializeComponent();
      }
      #endregion
   }
}
