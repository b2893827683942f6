/*
 * A user control whose constructor only loads its XAML, and it holds no state or events.
 */
namespace IxbeRia.Resources.Icons
{
   /// <summary>
   /// Interaction logic for ListControlTopicAdd.xaml
   /// </summary>
   public partial class ListControlTopicAdd : System.Windows.Controls.UserControl
   {
      public ListControlTopicAdd()
      {
         this.InitializeComponent();
      }
   }
}
