/*
 * A Grid that holds a DataItems value as a dependency property, so XAML can bind to it and share
 * it through the element tree. The constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using IxbeRia.Controls.Util;
using IxbeRia.Utilities;

namespace IxbeRia.AIM
{
	/// <summary>
    /// This class holds a dependency property DataItems,
    /// i.e. a list of AimDataItems, which can be used via binding in xaml.
	/// </summary>
	public partial class AimDataItemsHolderControl : Grid
    {
	    #region Fields
        /// <summary>
        /// Registered with empty metadata, so the default is null and no change callback runs.
        /// </summary>
        public static readonly DependencyProperty DataItemsProperty = DependencyProperty.Register("DataItems", typeof(DataItems), typeof(AimDataItemsHolderControl), new UIPropertyMetadata());

	    #endregion Fields

        #region Properties
        public DataItems DataItems
        {
            get { return (DataItems)GetValue(DataItemsProperty); }
            set { SetValue(DataItemsProperty, value); }
        }
        #endregion Properties

		#region Construction

		/// <summary>
        /// Standard constructor
		/// </summary>
		public AimDataItemsHolderControl()
		{
			this.InitializeComponent();
		}
        #endregion Construction

    }
}
