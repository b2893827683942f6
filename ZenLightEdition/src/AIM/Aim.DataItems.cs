/*
 * Wraps one value of a native service provider for WPF binding. Each DataItem keeps public cache
 * fields for double, int, string and color with validity and status flags, plus an index and proxy
 * given at construction. Getters ask the proxy to refresh, passing the item itself, then return
 * the matching field; the IntValue and DoubleValue setters forward to the proxy instead of writing
 * the field. Items built without a proxy just expose their fields. DataItems is an observable list
 * of them, read and written by DataItemsToDoubleArrayConverter.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.ComponentModel;

using IxbeRia.Interface;




namespace IxbeRia.AIM
{
    /// <summary>
    /// This class represents an item in a service provider. An item might be a simple value (int, double, string, Color) or
    /// a sub-service like a list box.
    ///
    /// A dataItem is used to display and control a service in the GUI. The data item provides all information that is needed
    /// to construct the Wpf element for each display attribute.<br></br>
    /// 
    /// Each call to DataItem.IntValue or DataItem.DoubleValue or DataItem.StringValue or DataItem.ColorValue<br></br>
    /// 
    /// updates the current value.<br></br> 
    /// 
    /// To set a value set IntValue or DoubleValue
    /// </summary>
    public class DataItem : INotifyPropertyChanged
    {
        // ==============================================================================================================
        #region Public Member Fields

        /// <summary>
        /// double-value
        /// </summary>
        public double doubleValue;
        /// <summary>
        /// true if the value has been accessed as double at least once
        /// </summary>
        public bool doubleValueValid;
        public ServiceStatus doubleValueStatus;

        public int intValue;
        /// <summary>
        /// true if the value has been accessed as int at least once
        /// </summary>
        public bool intValueValid;
        public ServiceStatus intValueStatus;

        /// <summary>
        /// The string value
        /// </summary>
        public string stringValue;
        /// <summary>
        /// true if the value has been accessed as string at least once
        /// </summary>
        public bool stringValueValid;
        public ServiceStatus stringValueStatus;

        /// <summary>
        /// The Color value
        /// </summary>
        public System.Windows.Media.Color colorValue;
        /// <summary>
        /// true if the value has been accessed as Color at least once
        /// </summary>
        public bool colorValueValid;
        public ServiceStatus colorValueStatus;

        #endregion // Public Member Fields

        /// <summary>
        /// index in the service container (this is just used as a hint 
        /// to speed up the conversion from the C# object to the C++ object)
        /// </summary>
        private int index;

        /// <summary>
        /// The provider proxy. This is the connection to the C++ code.
        /// </summary>
        private ObbevikUiServiceProviderProxy providerProxy;

        // ==============================================================================================================
        #region Constructors

        public DataItem(ObbevikUiServiceProviderProxy providerProxy, int index)
        {
            this.index = index;
            this.providerProxy = providerProxy;

            this.doubleValueValid = false;
            this.intValueValid = false;
            this.stringValueValid = false;
            this.colorValueValid = false;
        }

        /// <summary>
        /// Items built this way have no proxy and index -1, so every getter returns the fields as
        /// last assigned and every setter does nothing.
        /// </summary>
        public DataItem()
        {
            this.index = -1;
            this.providerProxy = null;

            this.doubleValueValid = false;
            this.intValueValid = false;
            this.stringValueValid = false;
            this.colorValueValid = false;
        }

        #endregion // Constructors

        // ==============================================================================================================
        #region Properties of the Object

        public Visibility Visibility
        {
            // Constant, so a binding to it never hides the item.
            get
            {
                return Visibility.Visible;
            }
        }

        public bool IsEnabled
        {
            get
            {
                // Constant, so a binding to it never disables the item.
                return true;
            }
        }


        /// <summary>
        /// The service proxy connected to the data item. This value can be null if there is
        /// no service proxy (Perhaps a C# list item).
        /// </summary>
        public ObbevikUiServiceProviderProxy ProviderProxy
        {
            get
            {
                return providerProxy;
            }
        }
        
        public int Index
        {
            get
            {
                return index;
            }
        }

        public int IntValue
        {
            get
            {
                // The proxy is asked on every read, even repeated ones; the result is whatever
                // intValue holds after the call, and the status it returns is discarded.
                if (providerProxy != null)
                {
                    ServiceStatus status;

                    providerProxy.GetListIntValue(this, out status);
                }

                return intValue;
            }

            set
            {
                // Without a proxy the assigned value is dropped: intValue is not written here, so
                // a later read returns the old field.
                if (providerProxy != null)
                {
                    ServiceStatus status;

                    providerProxy.SetListLongValue(this, out status, value);
                }
            }
        }

        public double DoubleValue
        {
            get
            {
                // Same refresh as IntValue; DataItemsToDoubleArrayConverter reads this for every
                // item in Convert and again for each compare in ConvertBack.
                if (providerProxy != null)
                {
                    ServiceStatus status;

                    providerProxy.GetListDoubleValue(this, out status);
                }

                return doubleValue;
            }

            set
            {
                // Without a proxy the value is dropped and doubleValue keeps its old content.
                if (providerProxy != null)
                {
                    ServiceStatus status;

                    providerProxy.SetListDoubleValue(this, out status, value);
                }
            }
        }

        public string StringValue
        {
            get
            {
                // Refreshes through the proxy like the other getters; there is no setter, so
                // strings cannot be pushed to the service from here.
                if (providerProxy != null)
                {
                    ServiceStatus status;

                    providerProxy.GetListStringValue(this, out status);
                }

                return stringValue;
            }
        }

        public System.Windows.Media.Brush ColorBrush
        {
            get
            {

                // Runs the same proxy refresh as ColorValue, then builds a new SolidColorBrush
                // from colorValue on every read, so no brush is shared between reads.
                if (providerProxy != null)
                {
                    ServiceStatus status;

                    providerProxy.GetListColorValue(this, out status);
                }

                return new System.Windows.Media.SolidColorBrush(this.colorValue);
            }
        }

        public System.Windows.Media.Color ColorValue
        {
            get
            {

                if (providerProxy != null)
                {
                    ServiceStatus status;

                    providerProxy.GetListColorValue(this, out status);
                }

                return colorValue;
            }
        }

        public ObbevikUiServiceProviderProxy SubService
        {
            get
            {
                ServiceStatus status;
                ObbevikUiServiceProviderProxy subServiceProxy = null;

                // Without a proxy the result is null; otherwise it is whatever GetSubService
                // returns for this item, with the status discarded.
                if (providerProxy != null)
                {
                    subServiceProxy = providerProxy.GetSubService(this, out status);
                }

                return subServiceProxy;
            }
        }

        #endregion // Properties of the Object

        // ==============================================================================================================
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Raising is skipped when no handler is attached; otherwise the event carries the
            // given property name.
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion // INotifyPropertyChanged Members

    }

    /// <summary>
    /// Collection of DataItem
    /// </summary>
    public class DataItems : ObservableCollection<DataItem>
    {

    }   
}
