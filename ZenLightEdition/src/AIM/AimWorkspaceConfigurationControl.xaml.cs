/*
 * Code-behind for the workspace configuration panel; its OnPropertyChanged handler makes the
 * ConfigBox text box reload its Text binding when a property change is reported.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IxbeRia.Utilities;

namespace IxbeRia.AIM
{
   /// <summary>
   /// Interaction logic for AimWorkspaceConfigurationControl.xaml
   /// </summary>
   public partial class AimWorkspaceConfigurationControl : UserControl
   {
      public AimWorkspaceConfigurationControl()
      {
         InitializeComponent();
      }

      void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
         // If no TextBox is found or its Text has no binding, the handler does nothing.
         TextBox control = VisualTreeHelperEx.FindVisualChild(this, "ConfigBox") as TextBox;
         if (control != null)
         {
            BindingExpression expression = control.GetBindingExpression(TextBox.TextProperty);
            if (expression != null)
            {
               expression.UpdateTarget();
            }
         }

      }
   }
}
