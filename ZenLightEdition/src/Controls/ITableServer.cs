/*
 * Describes a grid of cells addressed through a settable CurrentColumn and CurrentRow. For each
 * cell, the caller reads its span, width or height as a WPF GridLength, its background and
 * foreground brushes, and the IsStatic to IsButton flags that name the kind of cell. Three events
 * report a change to a cell, to the whole table or to the selection.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace IxbeRia.Controls
{
    public interface ITableServer
    {
        int NumberColumns { get; }
        int NumberRows { get; }
        int CurrentColumn { get; set; }
        int CurrentRow { get; set;}
        int ColumnSpan { get; }
        int RowSpan { get; }
        GridLength CurrentColumnWidth { get; }
        GridLength CurrentRowHeight { get; }
        Brush CurrentBackground { get; }
        Brush CurrentForeground { get; }
        bool IsStatic { get; }
        bool IsComplex { get; }
        bool IsEdit { get; }
        bool IsCheckbox { get; }
        bool IsComboBox { get; }
        bool IsButton { get; }
        bool IsFocused { get; }
        event EventHandler CellChanged;
        event EventHandler TableChanged;
        event EventHandler SelectionChanged;
    }
}
