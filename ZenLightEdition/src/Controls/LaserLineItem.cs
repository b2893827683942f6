/*
 * Holds one laser-line wavelength as a bindable item. Setting WaveLength stores the value and
 * raises PropertyChanged through a private delegate that the public event accessors manage.
 */
using System.ComponentModel;

namespace IxbeRia.Controls
{
	/// <summary>
    /// Contains the wavelength of a laser line.
	/// </summary>
	public class LaserLineItem : INotifyPropertyChanged
	{
		#region Construction

		/// <summary>
		/// Standard constructor for this class.
		/// </summary>
		public LaserLineItem()
		{
		}

        public LaserLineItem(double WaveLength)
        {
            // Assigns the field, not the property, so construction raises no change event.
            this.waveLength = WaveLength;
        }

		#endregion Construction

		#region implementation

        /// <summary>
        /// data.
        /// </summary>
        /// 
        double waveLength = 0.0;

		#endregion implementation

        #region property

        #region WaveLength
        /// <summary>
        /// Gets or sets WaveLength .
        /// </summary>
        public double WaveLength
        {
            // read var data.
            get
            {
                return waveLength;
            }
            // set var data.
            set
            {
                waveLength = value;
                // Raised on every set, including a repeat of the same wavelength, so bound views
                // re-read it each time.
                FireChanged("WaveLength");
            }
        }

        #endregion WaveLength

        #endregion property

        #region methods

        private void FireChanged(string name)
        {
            // With no handler attached the delegate is null, hence the check.
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion methods


        #region handlers

        private event PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Forwards add and remove to the private delegate so that FireChanged can invoke it
        /// directly.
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
