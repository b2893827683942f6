/*
 * Wraps a single channel Brush as a bindable item. The Color setter stores the brush and raises
 * PropertyChanged through a privately held delegate, which the public event accessors add to and
 * remove from.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Contains Channel <br />
    /// Color
    /// </summary>
    public class ChannelColorItem : INotifyPropertyChanged
    {
        public ChannelColorItem()
        { }

        public ChannelColorItem(System.Windows.Media.Brush clr)
        {
            // Assigns the field directly, so no change event is raised; no handler could be
            // subscribed yet anyway.
            color = clr;
        }

        #region implementation

        /// <summary>
        /// data.
        /// </summary>
        private Brush color;
     
        #endregion implementation

        #region property

        #region Color
        public Brush Color
        {
            // read var data.
            get
            {
                return color;
            }
            // set var data.
            set
            {
                // Raises the notification on every assignment, even when the same brush is set
                // again.
                color = value;
                FireChanged("Color");
            }
        }
        #endregion
        
        #endregion property
        #region methods       

        private void FireChanged(string name)
        {
            // The delegate is null while nobody is subscribed, so this check avoids invoking it.
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion methods


        #region handlers

        private event PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Explicit accessors forward subscriptions to the private event that FireChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this.propertyChanged += value;
            }
            remove
            {
                this.propertyChanged -= value;
            }
        }


        #endregion handlers


    }
}
