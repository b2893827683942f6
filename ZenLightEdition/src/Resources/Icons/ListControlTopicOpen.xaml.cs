/*
 * A user control with no behaviour other than loading its XAML content when it is created.
 */
namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for ListControlTopicOpen.xaml
   /// </summary>
   public partial class ListControlTopicOpen : System.Windows.Controls.UserControl
   {
      public ListControlTopicOpen()
      {
         this.InitializeComponent();
      }
   }
}
