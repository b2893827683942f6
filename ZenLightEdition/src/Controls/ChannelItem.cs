/*
 * Models one node of the channel tree: a display string and info text, a wavelength range, channel
 * and enabled flags, plus child collections of sub-items, laser lines and colors. Scalar
 * properties raise PropertyChanged through a private delegate exposed by explicit event accessors,
 * so bound views refresh on each assignment. The collection properties raise nothing when
 * replaced, but the collections themselves are observable and report their own adds and removes.
 * Constructors fill the fields directly and raise no events.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace IxbeRia.Controls
{
    /// <summary>
    /// Contains Channel details, <br />
    /// wavelengths, used dyes etc.
    /// </summary>
    public class ChannelItem : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Subservice Items
        /// </summary>
        private ChannelTree items = new ChannelTree();
        /// <summary>
        /// Created eagerly, like the sub-item tree, so Colors and SubService are non-null on a new
        /// item until a caller assigns null.
        /// </summary>
        private ChannelColorList channelColorList = new ChannelColorList();

        #endregion Fields


        #region Properties


        /// <summary>
        /// No initializer backs this property, so LaserLines is null until assigned; consumers must
        /// check before enumerating.
        /// </summary>
        public LaserLineList LaserLines
        {
            get { return laserlines; }
            // Replacing the list raises no PropertyChanged, so existing bindings do not re-read
            // LaserLines.
            set { laserlines = value; }
        }

        /// <summary>
        /// Subservice Items
        /// </summary>
        public ChannelTree SubService
        {
            get { return items; }
            // Replacing the tree raises no notification either; a new ChannelTree is seen only by
            // bindings evaluated afterwards.
            set { items = value; }
        }

        public ChannelColorList Colors
        {
            get { return channelColorList; }
            set { channelColorList = value; }
        }


        #endregion Properties

        #region Construction

        /// <summary>
        /// Standard constructor for this class.
        /// </summary>
        public ChannelItem()
        {
        }
        public ChannelItem(string text)
        {
            stringValue = text;
        }
        public ChannelItem(string text, string info)
        {
            stringValue = text;
            this.info = info;
        }
        /// <summary>
        /// The four-argument form is the only constructor that sets the flags; the others keep
        /// ischannel false and isenabled true.
        /// </summary>
        public ChannelItem(string text, string info, bool channel, bool enabled)
        {
            stringValue = text;
            this.info = info;
            ischannel = channel;
            isenabled = enabled;
        }
        #endregion Construction

        #region implementation

        /// <summary>
        /// data.
        /// </summary>
        /// 
        private LaserLineList laserlines;
        private string stringValue;
        private string info;
        /// <summary>
        /// Both wavelengths start at 0.0 and are set independently; nothing keeps WavelengthStart
        /// at or below WavelengthEnd.
        /// </summary>
        double wavelengthStart = 0.0;
        double wavelengthEnd = 0.0;
        bool ischannel = false;
        bool isenabled = true;

        #endregion implementation

        #region property

        #region WavelengthStart
        public double WavelengthStart
        {
            // read var data.
            get
            {   
                return wavelengthStart;
            }
            // set var data.
            set
            {
                wavelengthStart = value;
                // The notification fires on each set, even when the value is unchanged.
                FireChanged("WavelengthStart");
            }
        }
        #endregion
        
         #region WavelengthEnd
        public double WavelengthEnd
        {
            // read var data.
            get
            {
                return wavelengthEnd;
            }
            // set var data.
            set
            {
                wavelengthEnd = value;
                FireChanged("WavelengthEnd");
            }
        }
        #endregion

        #region String
        /// <summary>
        /// Gets or sets the string.
        /// </summary>
        public string StringValue
        {
            // read var data.
            get
            {
                return stringValue;
            }
            // set var data.
            set
            {
                stringValue = value;
                FireChanged("StringValue");
            }
        }

        #endregion

        #region Info
        /// <summary>
        /// Gets or sets the info.
        /// </summary>
        public string Info
        {
            // read var data.
            get
            {
                return info;
            }
            // set var data.
            set
            {
                info = value;
                FireChanged("Info");
            }
        }

        #endregion

        #region IsChannel
        /// <summary>
        /// Gets or sets IsChannel.
        /// </summary>
        public bool IsChannel
        {
            // read var data.
            get
            {
                return ischannel;
            }
            // set var data.
            set
            {
                ischannel = value;
                FireChanged("IsChannel");
            }
        }
        #endregion IsChannel

        #region IsEnabled
        /// <summary>
        /// Gets or sets IsEnabled.
        /// </summary>
        public bool IsEnabled
        {
            // read var data.
            get
            {
                return isenabled;
            }
            // set var data.
            set
            {
                isenabled = value;
                FireChanged("IsEnabled");
            }
        }

        #endregion IsEnabled

        #endregion property

        #region methods

        private void FireChanged(string name)
        {
            // The delegate is null while no handler is attached; the check prevents invoking it.
            if (propertyChanged != null)
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion methods


        #region handlers

        private event System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Explicit accessors route subscriptions to the private propertyChanged delegate that
        /// FireChanged raises.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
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
