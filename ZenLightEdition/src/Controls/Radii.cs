/*
 * The top-left corner radius of a border's inner edge (outer false) or outer edge (outer true),
 * where the border's corner radius runs along the middle of the stroke: half the top border
 * thickness is taken off inside and added outside. A square corner stays square outside.
 */
using System;
using System.Windows;

namespace IxbeRia.Controls
{
    public struct Radii
    {
        public Radii(CornerRadius radii, Thickness borders, bool outer)
        {
            double halfTop = 0.5 * borders.Top;
            if (outer)
            {
                TopLeft = DoubleUtil.IsZero(radii.TopLeft) ? 0.0 : radii.TopLeft + halfTop;
            }
            else
            {
                TopLeft = Math.Max(0.0, radii.TopLeft - halfTop);
            }
        }

        public double TopLeft { get; }
    }
}
