/*
 * ComboBox-based dye picker whose template holds a mask text box and two list boxes: one shows the
 * full list filtered by the typed text, the other shows the recent list. Loading, typing, or a
 * change to any of the four dependency properties rebuilds both lists through UpdateStyle, which
 * also records which full-list index each shown row came from. A click in either list writes that
 * full-list index to SelectedEntry and closes the drop-down. A recent pick is matched to the full
 * list by its string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using IxbeRia.AIM;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Interaction logic for AimDyeSelectPopupControl.xaml
    /// </summary>
    public partial class AimDyeSelectPopupControl : System.Windows.Controls.ComboBox
    {
        // Properties
        /// <summary>
        /// Object Property used in the XAML definition of the control to make Bindings possible
        /// </summary>
        public static readonly DependencyProperty RecentListProperty =
            DependencyProperty.Register("RecentList",
            typeof(DataItems),
            typeof(AimDyeSelectPopupControl),
            new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Object Property used in the XAML definition of the control to make Bindings possible
        /// </summary>
        public static readonly DependencyProperty FullListProperty =
            DependencyProperty.Register("FullList",
            typeof(DataItems),
            typeof(AimDyeSelectPopupControl),
            new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Object Property used in the XAML definition of the control to make Bindings possible
        /// </summary>
        public static readonly DependencyProperty SelectedEntryProperty =
            DependencyProperty.Register("SelectedEntry",
            typeof(int), 
            typeof(AimDyeSelectPopupControl),
            new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Object Property used in the XAML definition of the control to make Bindings possible
        /// </summary>
        public static readonly DependencyProperty ChannelNameProperty =
            DependencyProperty.Register("ChannelName",
            typeof(string),
            typeof(AimDyeSelectPopupControl),
            new UIPropertyMetadata(new PropertyChangedCallback(StyleChanged)));

        /// <summary>
        /// Maps each row of the filtered full list box to its position in FullList. It is null
        /// until the first rebuild and is replaced by every UpdateStyle.
        /// </summary>
        private List<int> indexList;

        public DataItems RecentList
        {
            get { return (DataItems)GetValue(RecentListProperty); }
            set { SetValue(RecentListProperty, value); }
        }

        public DataItems FullList
        {
            get { return (DataItems)GetValue(FullListProperty); }
            set { SetValue(FullListProperty, value); }
        }

        public int SelectedEntry
        {
            get { return (int)GetValue(SelectedEntryProperty); }
            set { SetValue(SelectedEntryProperty, value); }
        }

        public string ChannelName
        {
            get { return (string)GetValue(ChannelNameProperty); }
            set { SetValue(ChannelNameProperty, value); }
        }

        public AimDyeSelectPopupControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the lists once the control is loaded and its named template parts can be found.
        /// </summary>
        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            UpdateStyle();
        }

        /// <summary>
        /// Rebuilds the lists on every text change, so the filter follows the typed mask.
        /// </summary>
        protected void OnTextInput(object sender, TextChangedEventArgs e)
        {
            UpdateStyle();
        }

        protected void OnFullListSelectionChanged(object sender, MouseButtonEventArgs e)
        {
            ListBox list = this.Template.FindName("CurrentListBox", this) as ListBox;
            if (list == null || indexList == null)
                return;

            // The selected row is a position in the filtered list, so indexList translates it back
            // to the FullList index.
            int index = list.SelectedIndex;

            // Not found ?
            if (index < 0 || index >= indexList.Count)
                return;
            
            // Setting SelectedEntry also fires StyleChanged, so the lists are rebuilt straight
            // away.
            SelectedEntry = indexList[index];

            list.SelectedIndex = -1;

            IsDropDownOpen = false; 
        }

        protected void OnRecentListSelectionChanged(object sender, MouseButtonEventArgs e)
        {
            ListBox list = this.Template.FindName("RecentListBox", this) as ListBox;
            if (list == null || FullList == null || RecentList == null)
                return;

            // Recent rows appear in RecentList order, so the row index picks the item directly.
            int index = list.SelectedIndex;

            // Not found ?
            if (index < 0 || index >= RecentList.Count)
                return;

            // Take string and find index in FullList
            string value = RecentList[index].StringValue;

            index = 0;

            // Takes the first FullList item with the same string. Example: FullList "A","B","C"
            // and recent row "C" give SelectedEntry 2. With no match, nothing is selected and the
            // drop-down stays open.
            foreach (DataItem item in FullList)
            {
                if (FullList[index].StringValue == value)
                {
                    SelectedEntry = index;
                    IsDropDownOpen = false;
                    list.SelectedIndex = -1;
                    return;
                }

                index++;
            }
        }

        /// <summary>
        /// Shared callback of all four dependency properties: any new value rebuilds both lists.
        /// </summary>
        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AimDyeSelectPopupControl control = (AimDyeSelectPopupControl)d;
            control.UpdateStyle();
        }

        private void UpdateStyle()
        {
            TextBox edit;
            ListBox currentList;
            ListBox recentList;
            List<String> fullValues = new List<string>();
            List<string> recentValues = new List<string>();
            currentList = this.Template.FindName("CurrentListBox", this) as ListBox;
            recentList = this.Template.FindName("RecentListBox", this) as ListBox;
            edit = this.Template.FindName("MaskEdit", this) as TextBox;
            // If any named template part is missing, the lists are left as they are.
            if (currentList == null || recentList == null || edit == null)
                return;

            // The mask is trimmed and lower-cased, so matching ignores case and surrounding
            // spaces.
            string mask = (edit.Text != null) ? edit.Text : "";

            mask = mask.TrimStart();
            mask = mask.TrimEnd();
            mask = mask.ToLower();

            // A fresh index map on each rebuild keeps it in step with the rows assigned below.
            indexList = new List<int>();

            // Get full list and check if the text is contained
            if (FullList != null)
            {
                if (mask != "")
                {
                    int i = 0;
                    foreach (DataItem item in FullList)
                    {
                        string dummy = item.StringValue.ToLower();
                        // Substring match. Example: mask "bc" with FullList "Abc","Xyz","Bcd"
                        // shows "Abc" and "Bcd", and indexList becomes 0 and 2.
                        if (dummy.Contains(mask))
                        {
                            fullValues.Add(item.StringValue);
                            indexList.Add(i);
                        }
                        i++;
                    }
                }
                else
                {
                    // An empty mask shows every item, and each row maps to its own index.
                    int i = 0;
                    foreach (DataItem item in FullList)
                    {
                        fullValues.Add(item.StringValue);
                        indexList.Add(i);
                        i++;
                    }
                }
            }

            // Get recent list
            if (RecentList != null)
            {
                // The recent list is never filtered by the mask.
                foreach (DataItem item in RecentList)
                {
                    recentValues.Add(item.StringValue);
                }
            }

            // New lists are assigned on every rebuild. With no FullList or RecentList, the
            // matching box becomes empty.
            recentList.ItemsSource = recentValues;
            currentList.ItemsSource = fullValues;
        }
    }
}
