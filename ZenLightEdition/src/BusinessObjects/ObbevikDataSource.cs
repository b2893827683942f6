/*
 * Bindable holder of one value plus view state (valid, dirty, enabled, visible, selected), a list
 * of items and a numeric range; it raises PropertyChanged for each change. Every value setter,
 * whatever its typed view, goes through SetValue, which marks the holder dirty and notifies Value,
 * IntValue, StringValue and DoubleValue together. It also acts as an ICommand that forwards to an
 * assignable inner command, gated by IsEnabled.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Input;
using IxbeRia.Core;
using IxbeRia.Interface;
using IxbeRia.Utilities;

namespace IxbeRia.BusinessObjects
{
    public class ObbevikDataSource : IObbevikDataSource, INotifyPropertyChanged, ICommand
    {
        #region construction/destruction
        public ObbevikDataSource()
        {
        }

        /// <summary>
        /// Constructor values are stored directly, without marking the holder dirty or raising
        /// notifications.
        /// </summary>
        public ObbevikDataSource(object value)
        {
            this.value = value;
        }

        public ObbevikDataSource(object value, List<object> listItems)
        {
            this.value = value;
            this.listItems = listItems;
        }
        #endregion

        #region IObbevikDataSource Members

        // object value
        private object value;
        public virtual object Value
        {
            get { return value; }
            // Goes through SetValue, so even assigning an equal value marks the holder dirty and
            // notifies.
            set { SetValue(value); }
        }

        // bool IsDirty
        private bool isDirty;
        /// <summary>
        /// Defaults to true. Like the other flag setters here, it notifies on every assignment,
        /// whether the value changed or not.
        /// </summary>
        public bool IsValid
        {
            get { return this.isValid; }
            set { this.isValid = value; FireChanged("IsValid"); }
        }

        // bool IsDirty
        public bool IsDirty
        {
            get { return this.isDirty; }
            // Every value change sets this to true; it goes back to false only when false is
            // assigned here.
            set { this.isDirty = value; FireChanged("IsDirty"); }
        }

        // bool IsEnabled
        private bool isEnabled = true;
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                this.isEnabled = value; FireChanged("IsEnabled");
                if ( CanExecuteChanged != null )
                    CanExecuteChanged( this, EventArgs.Empty );
            }
        }

        // bool IsVisible
        private bool isVisible = true;
        private bool isValid = true;

        public bool IsVisible
        {
            get { return this.isVisible; }
            // Also notifies Visibility, since that property is derived from the same flag.
            set { this.isVisible = value; FireChanged("IsVisible"); FireChanged("Visibility"); }
        }

        // bool IsSelected
        private bool isSelected = false;
        public bool IsSelected
        {
            get { return this.isSelected; }
            set { this.isSelected = value; FireChanged("IsSelected"); }
        }

        // Visibility
        public System.Windows.Visibility Visibility
        {
            get 
            {
                // A false flag maps to Collapsed, never to Hidden.
                if (!this.isVisible)
                    return System.Windows.Visibility.Collapsed;
                return System.Windows.Visibility.Visible; 
            }
            set 
            { 
                // Only Visible sets the flag; Hidden and Collapsed both clear it.
                this.isVisible = (value == System.Windows.Visibility.Visible);
                FireChanged("IsVisible");
                FireChanged("Visibility");
            }
        }

        // list of items
        private List<object> listItems = null;
        public List<object> ListItems
        {
            get
            {
                // Created on first read, so callers always get a list, even after null was
                // assigned.
                if ( listItems == null )
                    listItems = new List<object>();

                return listItems;
            }
            set { this.listItems = value; FireChanged("ListItems"); }
        }

        // list of item values
        public List<object> ListValues
        {
            // Alias of ListItems that shares the same list; notifications are raised only under
            // the name ListItems.
            get { return this.ListItems; }
            set { this.ListItems = value; }
        }
        
        // double Minimum
        private double minimum;
        /// <summary>
        /// The range defaults to 0 to 100.
        /// </summary>
        public double Minimum
        {
            get { return this.minimum; }
            set { this.minimum = value; FireChanged( "Minimum" ); }
        }

        // double Maximum
        private double maximum = 100;
        public double Maximum
        {
            get { return this.maximum; }
            set { this.maximum = value; FireChanged( "Maximum" ); }
        }

        // integer value
        public virtual int IntValue
        {
            get {
                if (this.value == null)
                    return 0;

                double res = 0.0;
                // The text is parsed as an en-US number, which allows separators and a sign, then
                // cast to int, which truncates toward zero. Unparseable text gives 0. Example:
                // "1,234.7" becomes 1234.7 and then 1234.
                double.TryParse( this.value.ToString(), System.Globalization.NumberStyles.Number, new System.Globalization.CultureInfo( "en-US" ), out res );
                return ( int )res;
            }
            set { SetValue(value); }
        }

        // double value
        public virtual double DoubleValue
        {
            get { return ObbevikConverters.ObjectToDouble( this.value ); }
            set { SetValue(value); }
        }

        // string value
        public virtual string StringValue
        { 
            // A null value gives null rather than an empty string.
            get { if (this.value != null) return this.value.ToString(); return null; }
            set { SetValue(value); }
        }
        #endregion

        #region Change notification

        // this will be called when the value of this object is changed
        public event PropertyChangedEventHandler PropertyChanged;
        protected void FireChanged(string name)
        {
            // With no subscribers, nothing is raised.
            if ( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( name ) );
        }

        private void SetValue(object newValue)
        {
            // All four typed views are notified because they read the same stored value.
            this.isDirty = true;
            this.value = newValue;
            this.FireChanged("Value");
            this.FireChanged("IntValue");
            this.FireChanged("StringValue");
            this.FireChanged("DoubleValue");
        }
        #endregion

        #region ICommand Members

        // command handler
        private ICommand commandHandler;
        public ICommand CommandHandler
        {
            get { return this.commandHandler; }
            set 
            { 
                this.commandHandler = value;
                
                // Replacing the inner command raises CanExecuteChanged, so bound controls query
                // CanExecute again.
                if ( CanExecuteChanged != null )
                    CanExecuteChanged( this, EventArgs.Empty );
            }
        }

        public bool CanExecute(object parameter)
        {
            // True only when the holder is enabled and an inner command exists and agrees.
            return this.IsEnabled && this.commandHandler != null && this.commandHandler.CanExecute(parameter);
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // Checks only IsEnabled and whether an inner command exists; the inner command's
            // CanExecute is not asked here.
            if( this.IsEnabled && this.commandHandler != null )
                this.commandHandler.Execute( parameter );
        }
        #endregion
    }
}
