/*
 * Code-behind for an icon UserControl whose drawing lives in its XAML; constructing it calls
 * InitializeComponent to load that markup and nothing else.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for ToolheaderOpenImages.xaml
   /// </summary>
   public partial class ToolheaderOpenImages : UserControl
   {
      /// <summary>
      /// Creates a new <see cref="ToolheaderOpenImages"/>.
      /// </summary>
      public ToolheaderOpenImages()
      {
         InitializeComponent();
      }
   }
}
