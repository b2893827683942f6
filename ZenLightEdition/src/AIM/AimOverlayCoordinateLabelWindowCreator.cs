/*
 * Supplies the overlay coordinate label dialog to the base frame-window creator. CreateContent
 * returns a new dialog on each call, and InstanceTypeName returns a fixed type name string.
 */
using IxbeRia.Controls;

namespace IxbeRia.AIM
{
    /// <summary>
    /// Aim window creator for the overlay coordinate label window.
    /// </summary>
    public class AimOverlayCoordinateLabelWindowCreator : AimFrameWindowCreator
    {
        #region AimFrameWindowCreator implementation

        protected override AimFrameWindowContent CreateContent()
        {
            return new AimOverlayCoordinateLabelDialog();
        }

        protected override string InstanceTypeName()
        {
            return "OverlayCoordinateLabelDialog";
        }

        #endregion
    }
}
