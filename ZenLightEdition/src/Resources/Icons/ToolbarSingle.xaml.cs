/*
 * Code-behind for an icon built on ContentControl; all visuals come from its XAML, which the
 * constructor loads with InitializeComponent and nothing more.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for ToolbarSingle.xaml
   /// </summary>
   public partial class ToolbarSingle : ContentControl
   {
      #region Construction
      /// <summary>
      /// Creates a new <see cref="ToolbarSingle"/>.
      /// </summary>
      public ToolbarSingle()
      {
         InitializeComponent();
      }
      #endregion
   }
}
