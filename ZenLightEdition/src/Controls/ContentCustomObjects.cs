/*
 * Declares two enums: where a curve sits relative to spectra, and whether it is drawn as a
 * polyline, a spline or pixels.
 */
namespace IxbeRia.Controls
{
    /// <summary>
    /// CurveDisplayModeEnum
    /// </summary>
    public enum CurveDisplayModeEnum
    {
        CurveAboveSpectra,
        CurveBelowSpectra,
        CurveInSpectra
    }

    /// <summary>
    /// CurveDrawModeEnum
    /// </summary>
    public enum CurveDrawModeEnum
    {
        Polyline,
        Spline,
        Pixel
    }
}
