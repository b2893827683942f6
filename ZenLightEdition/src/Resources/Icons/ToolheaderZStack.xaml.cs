/*
 * Code-behind for a UserControl icon drawn entirely in its XAML; the constructor only loads that
 * markup via InitializeComponent and adds no behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for ToolheaderZStack.xaml
   /// </summary>
   public partial class ToolheaderZStack : UserControl
   {
      /// <summary>
      /// Creates a new <see cref="ToolheaderZStack"/>.
      /// </summary>
      public ToolheaderZStack()
      {
         InitializeComponent();
      }
   }
}
