/*
 * Code-behind for the status bar control, whose content and bindings all come from its XAML; the
 * constructor only loads that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.App;
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
   /// <summary>
   /// Interaction logic for AimStatusBar.xaml
   /// </summary>
   public partial class AimStatusBar : UserControl
   {
      #region public Constructors
      /// <summary>
      /// Creates a new <see cref="AimStatusBar"/>.
      /// </summary>
      public AimStatusBar()
      {
         InitializeComponent();
      }
      #endregion
   }
}
