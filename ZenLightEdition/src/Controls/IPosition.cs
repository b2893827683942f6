/*
 * Lets callers set a scan field's position, width, height and angle one value at a time.
 * ReadBackAll is the opposite direction: it is called after the view port has changed the
 * geometry, so dependent values get refreshed.
 */
using System.Windows;

namespace IxbeRia.Controls
{
    public interface IPosition
    {
        void SetScanFieldPosition(Point value);
        void SetScanFieldWidth(double value);
        void SetScanFieldHeight(double value);
        void SetScanFieldAngle(double value);

        /// <summary>
        /// The AOI geometry has been changed from within the view port triggert by dragging or pressing.
        /// All geometry value therefore must be read back to update dependend GUI items.
        /// </summary>
        void ReadBackAll();
    }
}
