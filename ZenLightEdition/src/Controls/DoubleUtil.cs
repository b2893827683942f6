/*
 * Comparisons of doubles for layout and geometry code, where rounding makes exact equality
 * unreliable: two values are close when they differ by less than about ten machine epsilons
 * scaled by their size. DoubleUtility is the same helper under the second name that some callers
 * use.
 */
using System;

namespace IxbeRia.Controls
{
    public class DoubleUtil
    {
        /// <summary>
        /// The machine epsilon of double, 2^-52.
        /// </summary>
        private const double MachineEpsilon = 2.2204460492503131e-16;

        public static bool AreClose(double value1, double value2)
        {
            // Equal values, infinities included, are close at once.
            if (value1 == value2)
            {
                return true;
            }

            double tolerance = (Math.Abs(value1) + Math.Abs(value2) + 10.0) * MachineEpsilon;
            double delta = value1 - value2;
            return -tolerance < delta && delta < tolerance;
        }

        public static bool IsZero(double value)
        {
            return Math.Abs(value) < 10.0 * MachineEpsilon;
        }

        public static bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }

        public static bool LessThanOrClose(double value1, double value2)
        {
            return value1 < value2 || AreClose(value1, value2);
        }
    }

    public class DoubleUtility : DoubleUtil
    {
    }
}
