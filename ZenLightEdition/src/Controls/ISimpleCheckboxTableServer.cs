/*
 * A checkbox cell whose Checked state can be read and written, and whose Caption can only be read.
 */
namespace IxbeRia.Controls
{
    /// <summary>
    /// Methods to query a checkbox table are defined here
    /// </summary>
    public interface ISimpleCheckboxTableServer
    {
        bool Checked { get; set; }
        string Caption {get;}
    }
}
