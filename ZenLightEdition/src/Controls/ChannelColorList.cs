/*
 * An observable collection of ChannelColorItem entries that also remembers one selected item.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace IxbeRia.Controls
{   /// <summary>
    /// List of channel colors
    /// </summary>
    public class ChannelColorList : ObservableCollection<ChannelColorItem>
    {
        #region Fields

        private ChannelColorItem selectedItem;

        /// <summary>
        /// The current selected channel
        /// </summary>
        public ChannelColorItem SelectedItem
        {
            get { return selectedItem; }
            // Plain field storage with no change notification; the value need not be a member of
            // the collection.
            set { selectedItem = value; }
        }
        #endregion Fields
    }
}
