/*
 * An observable collection of LaserLineItem entries, the type of ChannelItem's LaserLines.
 */
using System.Collections.ObjectModel;
namespace IxbeRia.Controls
{
    public class LaserLineList : ObservableCollection<LaserLineItem>
    {

    }
}
