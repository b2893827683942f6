/*
 * Checks the program's cubic spline helper, reached by reflection, against values worked by hand.
 * It must pass through its own points, reproduce a straight line, and give a constant for one
 * point and a line for two. Results are compared element by element within 1e-9.
 */
using System.Reflection;
using Xunit;

namespace ZenLightEdition.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Creates a Spline, also through a non-public constructor, and calls CubicSplineTranslate
        /// with the output array first, then the query points, and both counts as long. The call
        /// fills result in place, and its bool return must be true.
        /// </summary>
        private static double[] Interpolate(double[] x, double[] y, double[] at)
        {
            System.Type splineType = BuiltProgram.Assembly.GetType("IxbeRia.Controls.Util.Spline", true);
            object spline = System.Activator.CreateInstance(splineType, true);
            double[] result = new double[at.Length];
            bool ok = (bool)splineType.GetMethod("CubicSplineTranslate").Invoke(spline, new object[] { result, at, (long)at.Length, x, y, (long)x.Length });
            Assert.True(ok);
            return result;
        }

        [Fact]
        public void SplinePassesThroughItsPointsAndKeepsAStraightLineStraight()
        {
            double[] x = { 0, 1, 2, 4 };
            double[] curve = Interpolate(x, new double[] { 0, 3, 1, 5 }, x);
            Assert.Equal(new double[] { 0, 3, 1, 5 }, curve, new ToleranceComparer(1e-9));

            // The points lie on y = 2x + 1, so the queries 0.5, 1.5 and 3 must give 2, 4 and 7.
            double[] line = Interpolate(x, new double[] { 1, 3, 5, 9 }, new double[] { 0.5, 1.5, 3 });
            Assert.Equal(new double[] { 2, 4, 7 }, line, new ToleranceComparer(1e-9));
        }

        [Fact]
        public void SplineOfOneOrTwoPointsIsConstantOrLinear()
        {
            // A single point gives 7 even at 0 and 5, which both lie off it. Two points (0,1) and
            // (2,9) must give their midpoint value 5 at x = 1.
            Assert.Equal(new double[] { 7, 7 }, Interpolate(new double[] { 2 }, new double[] { 7 }, new double[] { 0, 5 }), new ToleranceComparer(1e-9));
            Assert.Equal(new double[] { 5 }, Interpolate(new double[] { 0, 2 }, new double[] { 1, 9 }, new double[] { 1 }), new ToleranceComparer(1e-9));
        }

        private class ToleranceComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            private readonly double tolerance;
            public ToleranceComparer(double tolerance) { this.tolerance = tolerance; }
            public bool Equals(double a, double b) { return System.Math.Abs(a - b) <= tolerance; }
            /// <summary>
            /// Values within the tolerance must hash equal, so a constant hash sends every pair to
            /// Equals.
            /// </summary>
            public int GetHashCode(double value) { return 0; }
        }
    }
}
