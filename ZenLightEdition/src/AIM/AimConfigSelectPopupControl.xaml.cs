/*
 * Combo box whose drop-down shows a text-filtered list of all entries and a list of recently used
 * entries, fed either from DataItems collections or from plain string collections. Any dependency
 * property change, the control loading, typing in the MaskEdit text box and the drop-down opening
 * all call UpdateStyle, which rebuilds both ListBox sources from the current properties.
 * UpdateStyle also fills indexList in step with the shown full list, so a click there can be
 * mapped back to the DataItem or string it came from. A click in either list stores the choice in
 * SelectedEntry or SelectedEntryString, runs Command with CommandParameter and closes the
 * drop-down.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Controls;
using System.Windows.Input;
using IxbeRia.Utilities;
using System.Collections.Specialized;

namespace IxbeRia.AIM
{
   /// <summary>
   /// Interaction logic for AimConfigSelectPopupControl.xaml
   /// </summary>
   public partial class AimConfigSelectPopupControl : ComboBox
   {

      #region private Member
      /// <summary>
      /// Parallel to the CurrentListBox items built by UpdateStyle: row i of the list box came from
      /// indexList[i], which holds the DataItem or string itself. It is replaced on every rebuild
      /// and is null until the first rebuild that finds the template parts.
      /// </summary>
      List<object> indexList;
      #endregion
      #region dependency properties
      /// <summary>Recent entries dependency property.</summary>
      public static readonly DependencyProperty RecentListProperty = DependencyProperty.Register("RecentList", typeof(DataItems), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>Recent entries dependency property.</summary>
      public DataItems RecentList
      {
         get { return (DataItems)GetValue(RecentListProperty); }
         set { SetValue(RecentListProperty, value); }
      }
      /// <summary>Recent entries dependency property.</summary>
      public static readonly DependencyProperty RecentStringListProperty = DependencyProperty.Register("RecentStringList", typeof(ObservableCollection<string>), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>Recent entries dependency property.</summary>
      public ObservableCollection<string> RecentStringList
      {
         get { return (ObservableCollection<string>)GetValue(RecentStringListProperty); }
         set { SetValue(RecentStringListProperty, value); }
      }
      /// <summary>Command dependency property.</summary>
      public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>The Command that should be called when a new entry is selected.</summary>
      public ICommand Command
      {
         get { return (ICommand)GetValue(CommandProperty); }
         set { SetValue(CommandProperty, value); }
      }
      /// <summary>Select mode dependency property.</summary>
      public static readonly DependencyProperty SelectModeProperty = DependencyProperty.Register("SelectMode", typeof(bool), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(true, new PropertyChangedCallback(StyleChanged)));

      /// <summary>The select mode.</summary>
      public bool SelectMode
      {
         get { return (bool)GetValue(SelectModeProperty); }
         set { SetValue(SelectModeProperty, value); }
      }
      /// <summary>Command parameter dependency property.</summary>
      public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>The command parameter.</summary>
      public object CommandParameter
      {
         get { return GetValue(CommandParameterProperty); }
         set { SetValue(CommandParameterProperty, value); }
      }
      /// <summary>Full entries dependency property.</summary>
      public static readonly DependencyProperty FullListProperty = DependencyProperty.Register("FullList", typeof(DataItems), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>Full entries dependency property.</summary>
      public DataItems FullList
      {
         get { return (DataItems)GetValue(FullListProperty); }
         set { SetValue(FullListProperty, value); }
      }
      /// <summary>Full entries dependency property.</summary>
      public static readonly DependencyProperty FullStringListProperty = DependencyProperty.Register("FullStringList", typeof(ObservableCollection<string>), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>Full entries dependency property.</summary>
      public ObservableCollection<string> FullStringList
      {
         get { return (ObservableCollection<string>)GetValue(FullStringListProperty); }
         set { SetValue(FullStringListProperty, value); }
      }
      /// <summary>Selected entry dependency property.</summary>
      public static readonly DependencyProperty SelectedEntryProperty = DependencyProperty.Register("SelectedEntry", typeof(DataItem), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>The selected entry.</summary>
      public DataItem SelectedEntry
      {
         get { return (DataItem)GetValue(SelectedEntryProperty); }
         set { SetValue(SelectedEntryProperty, value); }
      }
      /// <summary>Selected entry string dependency property.</summary>
      public static readonly DependencyProperty SelectedEntryStringProperty = DependencyProperty.Register("SelectedEntryString", typeof(string), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>The selected entry.</summary>
      public string SelectedEntryString
      {
         get { return (string)GetValue(SelectedEntryStringProperty); }
         set { SetValue(SelectedEntryStringProperty, value); }
      }
      /// <summary>Channel name dependency property.</summary>
      public static readonly DependencyProperty ChannelNameProperty = DependencyProperty.Register("ChannelName", typeof(string), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>The selected channel name.</summary>
      public string ChannelName
      {
         get { return (string)GetValue(ChannelNameProperty); }
         set { SetValue(ChannelNameProperty, value); }
      }
      /// <summary>Button position dependency property.</summary>
      public static readonly DependencyProperty ButtonPositionProperty = DependencyProperty.Register("ButtonPosition", typeof(ActionButtonPosition), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>The alignment of the drop down button</summary>
      public ActionButtonPosition ButtonPosition
      {
         get { return (ActionButtonPosition)GetValue(ButtonPositionProperty); }
         set { SetValue(ButtonPositionProperty, value); }
      }
      /// <summary>Content dependency property.</summary>
      public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(AimConfigSelectPopupControl), new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

      /// <summary>The content.</summary>
      public object Content
      {
         get { return GetValue(ContentProperty); }
         set { SetValue(ContentProperty, value); }
      }


      #endregion

      #region public constructors
      public AimConfigSelectPopupControl()
      {
         InitializeComponent();
      }
      #endregion
      #region private member
      #region events from inside the UI template
      /// <summary>
      /// Property changes that arrive before the template parts can be found leave the lists
      /// unbuilt, so they are built again once the control has loaded.
      /// </summary>
      void OnControlLoaded(object sender, RoutedEventArgs e)
      {
         UpdateStyle(null);
      }

      /// <summary>
      /// Each text change re-filters the full list by the new text; the recent list is rebuilt too
      /// but is not filtered by text.
      /// </summary>
      protected void OnTextInput(object sender, TextChangedEventArgs e)
      {
         UpdateStyle(null);
      }

      /// <summary>
      /// Handles a mouse button on CurrentListBox. Its SelectedIndex is mapped through indexList,
      /// which matches the rows shown by the last UpdateStyle, so index 2 picks the third filtered
      /// entry, not the third entry of FullList.
      /// </summary>
      protected void OnFullListSelectionChanged(object sender, MouseButtonEventArgs e)
      {

         ListBox listBox = Template.FindName("CurrentListBox", this) as ListBox;
         if (listBox == null || indexList == null)
            return;

         // A negative index means no row is selected, for example after the reset further down in
         // this method.
         int index = listBox.SelectedIndex;
         if ((index < 0) || (index >= indexList.Count))
            return;
         // A DataItem sets both SelectedEntry and its StringValue as SelectedEntryString; a plain
         // string sets only SelectedEntryString and leaves SelectedEntry as it was.
         if (indexList[index] is DataItem)
         {
            SelectedEntry = indexList[index] as DataItem;
            SelectedEntryString = (indexList[index] as DataItem).StringValue;
         } else
            if (indexList[index] is string)
            {
               SelectedEntryString = indexList[index] as string;
            }
         // Clearing the selection leaves no highlighted row when the drop-down is shown again.
         listBox.SelectedIndex = -1;
         // The command runs after the selection properties are stored and receives
         // CommandParameter, not the chosen entry.
         if (Command != null)
            Command.Execute(CommandParameter);
         IsDropDownOpen = false;
      }

      protected void OnDropDownOpened(object sender, EventArgs e)
      {
         UpdateStyle(null);
      }

      /// <summary>
      /// Handles a mouse button on RecentListBox, whose rows are the strings built in UpdateStyle.
      /// The clicked text is looked up in FullList when FullStringList is null, otherwise in
      /// FullStringList, and the first equal entry becomes the selection.
      /// </summary>
      protected void OnRecentListSelectionChanged(object sender, MouseButtonEventArgs e)
      {
         int index;
         ListBox listBox = Template.FindName("RecentListBox", this) as ListBox;
         // With neither full list set there is nothing to select from.
         if ((listBox == null) || ((FullList == null) && (FullStringList == null)))
            return;
         if (FullStringList == null)
         {
            index = listBox.SelectedIndex;
            if ((index < 0) || (index >= RecentList.Count))
               return;
            // The rows are strings even in the DataItem case, so the lookup in FullList compares
            // StringValue exactly and case-sensitively.
            string filter = listBox.Items[index] as string;

            index = 0;
            // The first FullList entry whose StringValue equals the clicked text wins; if none
            // matches, nothing is selected, the drop-down stays open and no command runs.
            foreach (DataItem item in FullList)
            {
               if (FullList[index].StringValue == filter)
               {
                  SelectedEntry = FullList[index];
                  IsDropDownOpen = false;
                  listBox.SelectedIndex = -1;
                  if (Command != null)
                     Command.Execute(CommandParameter);
                  return;
               }
               index++;
            }
         } else
         {

            index = listBox.SelectedIndex;
            if ((index < 0) || (index >= RecentStringList.Count))
               return;
            string filter = listBox.Items[index] as string;

            index = 0;
            // Same search over the string list; a match sets SelectedEntryString only.
            foreach (string item in FullStringList)
            {
               if (FullStringList[index] == filter)
               {
                  SelectedEntryString = FullStringList[index];
                  IsDropDownOpen = false;
                  listBox.SelectedIndex = -1;
                  if (Command != null)
                     Command.Execute(CommandParameter);
                  return;
               }
               index++;
            }

         }
      }

      /// <summary>
      /// Shared callback for all dependency properties; it passes the property name so UpdateStyle
      /// can hook collection change events.
      /// </summary>
      private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         AimConfigSelectPopupControl control = (AimConfigSelectPopupControl)d;
         ObservableCollection<string> oldList = e.OldValue as ObservableCollection<string>;
         if ((oldList != null) && (e.Property == FullStringListProperty))
            oldList.CollectionChanged -= new NotifyCollectionChangedEventHandler(control.FullStringList_CollectionChanged);
         if ((oldList != null) && (e.Property == RecentStringListProperty))
            oldList.CollectionChanged -= new NotifyCollectionChangedEventHandler(control.RecentStringList_CollectionChanged);
         control.UpdateStyle(e.Property.Name);

      }
      /// <summary>
      /// Rebuilds the sources of RecentListBox and CurrentListBox and refreshes indexList. Name is
      /// the changed dependency property, or null when called from an event.
      /// </summary>
      private void UpdateStyle(string Name)
      {
         if (Name != null)
         {
            // When a new string collection is assigned, its CollectionChanged is subscribed so
            // later additions and removals also rebuild the lists. FullList and RecentList are not
            // watched this way, so changes inside them show only at the next rebuild.
            if ((Name == "FullStringList") && (FullStringList != null))
            {
               FullStringList.CollectionChanged += new NotifyCollectionChangedEventHandler(FullStringList_CollectionChanged);
            }
            if ((Name == "RecentStringList") && (RecentStringList != null))
            {
               RecentStringList.CollectionChanged += new NotifyCollectionChangedEventHandler(RecentStringList_CollectionChanged);
            }
         }
         ListBox currentListBox, recentListBox;
         List<string> items = new List<string>();
         List<string> recentItems = new List<string>();
         currentListBox = Template.FindName("CurrentListBox", this) as ListBox;
         recentListBox = Template.FindName("RecentListBox", this) as ListBox;
         TextBox edit = Template.FindName("MaskEdit", this) as TextBox;
         // Until the template parts can be found nothing is rebuilt, and indexList keeps its
         // previous contents.
         if ((currentListBox == null) || (recentListBox == null) || (edit == null))
            return;
         int index;
         string text;
         if (edit.Text != null)
            text = edit.Text;
         else
            text = "";
         // The filter text is trimmed and lower-cased and matched as a substring of each
         // lower-cased entry, so typing " red " keeps "Red" and "Infrared" but drops "Blue"; an
         // empty text keeps every entry.
         text = text.TrimStart();
         text = text.TrimEnd();
         text = text.ToLower();
         indexList = new List<object>();
         string itemText;
         // Entries from FullList are added first, then those from FullStringList, so with both set
         // the shown list and indexList hold DataItems followed by strings.
         if (FullList != null)
         {
            if (text != "")
            {
               index = 0;
               foreach (DataItem item in FullList)
               {
                  itemText = item.StringValue.ToLower();
                  if (itemText.Contains(text))
                  {
                     items.Add(item.StringValue);
                     indexList.Add(item);
                  }
                  index++;
               }
            } else
            {
               index = 0;
               foreach (DataItem item in FullList)
               {
                  items.Add(item.StringValue);
                  indexList.Add(item);
                  index++;
               }

            }
         }
         if (FullStringList != null)
         {
            if (text != "")
            {
               index = 0;
               foreach (string item in FullStringList)
               {
                  itemText = item.ToLower();
                  if (itemText.Contains(text))
                  {
                     items.Add(item);
                     indexList.Add(item);
                  }
                  index++;
               }
            } else
            {
               index = 0;
               foreach (string item in FullStringList)
               {
                  items.Add(item);
                  indexList.Add(item);
                  index++;
               }

            }
         }
         // The recent list shows only recent entries that also appear in FullList, matched by
         // StringValue and kept in RecentList order; it ignores the filter text. The string branch
         // is taken only when RecentList or FullList is null, and it keeps the recent strings that
         // FullStringList contains.
         if ((RecentList != null) && (FullList != null))
         {
            foreach (DataItem recentItem in RecentList)
            {
               foreach (DataItem listItem in FullList)
               {
                  if (listItem.StringValue == recentItem.StringValue)
                  {
                     recentItems.Add(recentItem.StringValue);
                     break;
                  }
               }
            }
         } else 
            if (RecentStringList != null)
         {
            foreach (string recentItem in RecentStringList)
            {
               if ((FullStringList != null) && FullStringList.Contains(recentItem))
               {
                  recentItems.Add(recentItem);
               }
            }


         }
         // New List objects are assigned each time, so the list boxes show a snapshot rather than
         // tracking the source collections.
         recentListBox.ItemsSource = recentItems;
         currentListBox.ItemsSource = items;
      }

      void FullStringList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         UpdateStyle(null);
      }

      void RecentStringList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         UpdateStyle(null);
      }
      #endregion
      #endregion
   }
}
