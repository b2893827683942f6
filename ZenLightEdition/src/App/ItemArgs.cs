/*
 * Declares a two-value acquisition mode and the handler signature for value-change events that
 * carry ValueChangedArgs.
 */
namespace IxbeRia.App
{
    public enum AcquisitionMode
    {
        AIM,
        AxioVision
    }
    /// <summary>
    /// 
    /// <param name="sender">Sender of the eventn</param>
    /// <param name="e">The value that changes</param>
    /// </summary>
    public delegate void ValueChangedHandler(object sender, ValueChangedArgs e);
}
