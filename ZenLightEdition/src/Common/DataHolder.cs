/*
 * Keeps an object under a string key and raises PropertyChanged with a null name, which WPF
 * binding reads as all properties changed, whenever the object is replaced.
 */
namespace IxbeRia.Common
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using IxbeRia.BusinessObjects;
    using IxbeRia.Interface;

    public class DataHolder : INotifyPropertyChanged, IObbevikDataHolder
    {
        #region Fields (3) 

        private PropertyChangedEventHandler propertyChangedHandler;

        private object data;

        private string key;

        #endregion Fields 

        #region Constructors (2) 

        #region Events (1) 

        /// <summary>
        /// MethodImplOptions.Synchronized locks the instance during add and remove, so
        /// subscriptions made at the same time do not overwrite each other.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.propertyChangedHandler += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.propertyChangedHandler -= value; }
        }

        #endregion Events 

        /// <param name="key"></param>
        public DataHolder(string key)
        {
            this.key = key;
        }
        /// <param name="key"></param>
        /// <param name="data"></param>
        public DataHolder(string key, object data)
        {
            this.key = key;
            this.data = data;
        }

        #endregion Constructors 

        #region Properties (3)

        /// <summary>
        /// Reading Data while it is null stores a new ObbevikDataSource without raising
        /// PropertyChanged; from then on IsEnabled returns true.
        /// </summary>
        public object Data
        {
            get
            {
                if (this.data == null)
                {
                    this.data = new ObbevikDataSource();
                }

                return this.data;
            }

            set
            {
                this.data = value;
                this.NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// False only while no data is held, that is, before Data is set or first read on a holder
        /// built without data.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this.data != null;
            }
        }

        public string Key
        {
            get
            {
                return this.key;
            }

            set
            {
                this.key = value;
            }
        }

        #endregion Properties 

        /// <summary>
        /// Passes a null property name so listeners refresh every property; does nothing when there
        /// are no subscribers.
        /// </summary>
        public void NotifyAllPropertiesChanged()
        {
            if (this.propertyChangedHandler != null)
            {
                this.propertyChangedHandler(this, new PropertyChangedEventArgs(null));
            }
        }
    }
}
