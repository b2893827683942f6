/*
 * Builds settings tables from a ListView whose GridView columns come from a bindable column
 * collection. A template selector picks each cell's editor by asking the row's
 * ObbevikUiServiceProviderProxy in turn for data items, a string, an int and a double. The first kind
 * whose status counts as implemented chooses combo, edit or label, int spin, or double spin, and a
 * check template is used when none does. Each of these has a Color variant. The table rebuilds its
 * columns when AimTableColumns gets a new collection, raises CollectionChanged on every item
 * change, and can refuse selection.
 */
using System;
using System.Windows.Controls;
using IxbeRia.AIM;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;
using IxbeRia.Interface;

namespace IxbeRia.AIM
{   // tables for column based data

    /// <summary>
    /// Two flags steer the choice, and the selector keeps no other state between calls.
    /// </summary>
    public class TableCellDataTemplateSelector : DataTemplateSelector
    {   // select data selector for a cell
        /// <summary>
        /// When true, a string setting uses the Label1 template instead of Edit1 even when the
        /// proxy is enabled.
        /// </summary>
        private bool preferLabel = false;
        /// <summary>
        /// When true, every branch returns the Color variant of its template, for example
        /// ColorCombo1 instead of Combo1.
        /// </summary>
        private bool colorFromDataItem = false;

        public TableCellDataTemplateSelector()
            : base()
        {
        }

        public bool PreferLabel
        {
            get { return preferLabel; }
            set { preferLabel = value; }
        }

        public bool ColorFromDataItem
        {
            get { return colorFromDataItem; }
            set { colorFromDataItem = value; }
        }

        #region helpers

        /// <summary>
        /// A status counts as supported only if none of the NotImplemented, AutoConverted or
        /// NotServiced bits is set; because each bit is tested with a mask, a status that carries
        /// any of them next to other bits still fails.
        /// </summary>
        private bool IsImplemented(ServiceStatus status)
        {
            if ((status & ServiceStatus.NotImplemented) != 0)
            {
                return false;
            }
            if ((status & ServiceStatus.AutoConverted) != 0)
            {
                return false;
            }
            if ((status & ServiceStatus.NotServiced) != 0)
            {
                return false;
            }
            return true;
        }
        #endregion
        // select the template to be used for cell A# in row #
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Expects the container to be a ContentPresenter whose TemplatedParent is a
            // ContentControl with the row's proxy as its DataContext.
            ContentPresenter pressenter = container as ContentPresenter;
            ContentControl Parent = pressenter.TemplatedParent as ContentControl;
            // All fourteen templates are looked up in the main window's resources on every call,
            // before the branch is known; FindResource throws for a missing key, so every one of
            // them must be defined even if a table uses only a few.
            DataTemplate element0 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("Edit1");
            DataTemplate element1 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("Label1");
            DataTemplate element2 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("Combo1");
            DataTemplate element3 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("Check1");
            DataTemplate element4 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("ListBox1");
            DataTemplate element5 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("IntSpinTextBox1");
            DataTemplate element6 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("DoubleSpinTextBox1");
            DataTemplate element10 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("ColorEdit1");
            DataTemplate element11 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("ColorLabel1");
            DataTemplate element12 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("ColorCombo1");
            DataTemplate element13 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("ColorCheck1");
            DataTemplate element14 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("ColorListBox1");
            DataTemplate element15 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("ColorIntSpinTextBox1");
            DataTemplate element16 = (DataTemplate)System.Windows.Application.Current.MainWindow.FindResource("ColorDoubleSpinTextBox1");

            // The queries run in the order data items, string, int, double, so a setting that
            // supports several kinds gets the template for the first one.
            ObbevikUiServiceProviderProxy p = Parent.DataContext as ObbevikUiServiceProviderProxy;
            if (p != null)
            {   // get the data set
                ServiceStatus status;
                DataItems dataItems = p.GetDataItems(out status);
                // A combo is chosen only when data items are supported and at least one exists; a
                // supported but empty list falls through to the string test.
                if (IsImplemented(status) && dataItems.Count > 0)
                {
                    if (ColorFromDataItem == true)
                    {
                        return element12;
                    }
                    return element2;
                }
                else
                {   // not a combo, try string value
                    // Only the status from this call is used; the string itself is ignored.
                    p.GetStringValue(out status);
                    if (IsImplemented(status))
                    {
                        // Edit needs both an enabled proxy and PreferLabel off; an enabled proxy
                        // with PreferLabel true, or a disabled one with PreferLabel false, both
                        // get the label template.
                        if (p.IsEnabled == true && PreferLabel == false)
                        {
                            if (ColorFromDataItem == true)
                            {
                                return element10;
                            }
                            return element0;
                        }
                        if (ColorFromDataItem == true)
                        {
                            return element11;
                        }
                        return element1;
                    }
                    else
                    {   // not a string, try int
                        // Int is tried only after string failed, so a setting that answers both as
                        // string and as int gets the edit or label template, not the spin box.
                        p.GetIntValue(out status);
                        if (IsImplemented(status))
                        {
                            if (ColorFromDataItem == true)
                            {
                                return element15;
                            }
                            return element5;
                        }
                        else
                        {   // not an int, try double
                            // Double is the last typed query before the fallback.
                            p.GetDoubleValue(out status);
                            if (IsImplemented(status))
                            {
                                if (colorFromDataItem == true)
                                {
                                    return element16;
                                }
                                return element6;
                            }
                            else
                            {
                                // When no typed value is supported, the cell falls back to the
                                // check template.
                                if (ColorFromDataItem == true)
                                {
                                    return element13;
                                }
                                else
                                {
                                    return element3;
                                }
                            }
                        }
                    }
                }
            }
            // Reached only when the DataContext is not a ObbevikUiServiceProviderProxy, and then this
            // selector chooses no template.
            return null;
        }
    }

    public class AimTableColumn : System.Windows.Controls.GridViewColumn
    {   // define a column
        // used to bind to AIM tables
        // register with the table definition
        // the table will automatically update with new contents in the cell definitions

        // no additional code as all override values are in the GridViewColumn already
        public AimTableColumn()
            : base()
        {
        }
    }

    /// <summary>
    /// Observable list that serves as the value of AimTable.AimTableColumns; adding to or removing
    /// from it does not rebuild the table's columns, only assigning a new collection does.
    /// </summary>
    public class AimTableColumnCollection : System.Collections.ObjectModel.ObservableCollection<AimTableColumn>
    {   // define columns
        public AimTableColumnCollection()
            : base()
        {
        }
    }

    /// <summary>
    /// Interaction logic for AimTable.xaml
    /// </summary>
    public partial class AimTable : System.Windows.Controls.ListView
    {   // xaml description for column based element

        // collection changed events are emitted when the collection changes through add or remove
        // as a workaround all clients that need a notification can register for the event instead of the change event



        public static readonly RoutedEvent CollectionChangedEvent = EventManager.RegisterRoutedEvent("CollectionChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(AimTable));

        /// <summary>
        /// Direct routing means only handlers attached to this table are called; the event carries
        /// no details of the change, so listeners must read Items again.
        /// </summary>
        public event RoutedEventHandler CollectionChanged
        {
            add { AddHandler(CollectionChangedEvent, value); }
            remove { RemoveHandler(CollectionChangedEvent, value); }
        }

        /// <summary>
        /// The base handling runs first so Items already show the change when listeners are called,
        /// and every change to Items raises one event.
        /// </summary>
        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (CollectionChangedEvent != null)
            {
                RaiseEvent(new RoutedEventArgs(CollectionChangedEvent, this));
            }
        }



        /// <summary>
        /// No default is given, so the value is null until the constructor assigns a collection;
        /// every new assignment goes through StyleChanged.
        /// </summary>
        public static readonly DependencyProperty AimTableColumnsProperty =
            DependencyProperty.Register("AimTableColumns",
            typeof(AimTableColumnCollection), typeof(AimTable),
             new PropertyMetadata(new PropertyChangedCallback(StyleChanged)));



        /// <summary>
        /// Defaults to true and shares the StyleChanged callback, but UpdateStyle ignores every
        /// property except AimTableColumns.
        /// </summary>
        public static readonly DependencyProperty IsSelectableProperty =
                DependencyProperty.Register("IsSelectable",
                typeof(bool), typeof(AimTable),
             new PropertyMetadata((bool)true, new PropertyChangedCallback(StyleChanged)));

        public bool IsSelectable
        {
            get { return (bool)GetValue(IsSelectableProperty); }
            set { SetValue(IsSelectableProperty, value); }
        }

        public AimTableColumnCollection AimTableColumns
        {
            get { return (AimTableColumnCollection)GetValue(AimTableColumnsProperty); }
            set { SetValue(AimTableColumnsProperty, value); }
        }

        /// <summary>
        /// Forwards the static callback to the changed table, naming the property that changed.
        /// </summary>
        private static void StyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AimTable)d).UpdateStyle(e.Property.Name);
        }
        /// <summary>
        /// Clears GridView1 and adds the columns back in collection order; the loop needs a
        /// non-null collection, so AimTableColumns must not be set to null.
        /// </summary>
        private void UpdateStyle(string Name)
        {
            if (Name == "AimTableColumns")
            {
                GridView1.Columns.Clear();
                int i = 0;
                foreach (AimTableColumn column in AimTableColumns)
                {
                    GridView1.Columns.Add(column);
                    i++;
                }
            }
        }

        public AimTable()
            : base()
        {
            // InitializeComponent must run first because it creates GridView1, which the
            // assignment below reaches through StyleChanged and UpdateStyle.
            InitializeComponent();
            // Each table gets its own collection, so columns added to one table never show up in
            // another.
            AimTableColumns = new AimTableColumnCollection();
        }

        /// <summary>
        /// Wired to SelectionChanged in the markup; with IsSelectable false, every selection is
        /// undone at once, so rows show data but none stays selected.
        /// </summary>
        private void On_SelectionChanged(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            if (IsSelectable == false)
            {
                // Marking the event handled stops it from bubbling on to handlers on ancestor
                // elements.
                e.Handled = true;
                SelectedItem = null;
                SelectedIndex = -1;
                SelectedValue = null;
            }
        }
    }
}
