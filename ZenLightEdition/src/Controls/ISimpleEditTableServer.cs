/*
 * An editable text cell: CellText can be read and written, while the line and length limits, the
 * current selection start and length, and the WPF text alignment are read-only.
 */
using System.Windows;

namespace IxbeRia.Controls
{
    public interface ISimpleEditTableServer
    {
        string CellText { get; set; }
        int MaxLines { get; }
        int MaxLength { get; }
        int SelectionStart { get; }
        int SelectionLength { get; }
        TextAlignment TextAlignment {get;}
    }
}
