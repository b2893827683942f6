/*
 * Code-behind for a ContentControl icon whose look is defined entirely in its XAML; the
 * constructor loads that markup with InitializeComponent and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.AIM.Icons
{
   /// <summary>
   /// Interaction logic for Render3dShadow.xaml
   /// </summary>
   public partial class Render3dShadow : ContentControl
   {
      #region Construction
      /// <summary>
      /// Creates a new <see cref="Render3dShadow"/>.
      /// </summary>
      public Render3dShadow()
      {
         InitializeComponent();
      }
      #endregion



   }
}
