using System.Collections.ObjectModel;

namespace IxbeRia.Controls
{
    /// <summary>
    /// ListItem for Channel Tree
    /// </summary>
    public class ChannelTree : ObservableCollection<ChannelItem>
    {
    }
}
