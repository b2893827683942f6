/*
 * A combobox cell that reports its entry count, returns an entry's text by index, and gets or sets
 * the selection as an int.
 */
using System;

namespace IxbeRia.Controls
{
    public interface ISimpleComboboxTableServer
    {
        int NumberComboboxEntries { get; }
        int ComboboxSelection { get; set; }
        string GetItemText(int Index);
    }
}
