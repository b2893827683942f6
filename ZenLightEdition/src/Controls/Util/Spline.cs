/*
 * Fits a cubic spline through points with increasing x and evaluates it at any x.
 * CubicSplineTranslate handles one point as a constant and two points as a straight line. For more
 * points it calls CubicSpline, which builds a tridiagonal system for the interior quadratic
 * coefficients, solves it with TriagonalElimination and fills a table of coefficients per segment.
 * Each source value's segment is then found and its polynomial evaluated in Horner form.
 */
using System;

namespace IxbeRia.Controls.Util
{
    internal class Spline
    {
        /// <summary>
        /// Machine epsilon for double, used as the threshold below which a pivot or an interval
        /// width counts as zero.
        /// </summary>
        private const double EPSILON = 2.22044604925031308e-016;

        /// <summary>
        /// Solves a tridiagonal system in place with the Thomas algorithm: column 0 is the
        /// sub-diagonal, column 1 the diagonal, column 2 the super-diagonal. When bFirstCall is
        /// true, the matrix is factored first, with multipliers written into column 0 and reduced
        /// pivots into column 1; otherwise an earlier factorisation is reused. The solution
        /// replaces pdVector. Returns false for fewer than two rows or a near-zero pivot.
        /// </summary>
        private bool TriagonalElimination(long lMatrixDimension, double[,] ppdMatrix, double[] pdVector, bool bFirstCall)
        {
            int i;

            if(lMatrixDimension < 2)
                return false;

            if(bFirstCall == true)  // diagonal elementation
            {
                for(i = 1; i < lMatrixDimension; i++)
                {
                		if(Math.Abs(ppdMatrix[i-1,1]) < EPSILON)
					        return false;
					     
                    ppdMatrix[i,0] /= ppdMatrix[i-1,1];
                    ppdMatrix[i,1] -= ppdMatrix[i,0] * ppdMatrix[i-1,2];
				}

				if(Math.Abs(ppdMatrix[lMatrixDimension-1,1]) < EPSILON)
					return false;
            }

            for(i = 1; i < lMatrixDimension; i++)
                pdVector[i] -= ppdMatrix[i,0] * pdVector[i-1];

            pdVector[lMatrixDimension-1] /= ppdMatrix[lMatrixDimension-1,1];

            for(i = (int)lMatrixDimension - 2; i>= 0; i--)
                pdVector[i] = (pdVector[i] - ppdMatrix[i,2] * pdVector[i+1]) / ppdMatrix[i,1];

            return true;
        }  // TriagonalElimination

        /// <summary>
        /// Matrix receives one row per segment l: [l,0] linear, [l,1] cubic and [l,2] quadratic
        /// coefficient, so S(x) = y[l] + b*dx + c*dx^2 + d*dx^3 with dx = x - x[l]; x values must
        /// strictly increase.
        /// </summary>
        public bool CubicSpline(ref double[,] Matrix, double [] pdPointsX, double [] pdPointsY, long lPoints) // Glaettungspunkte  
        {
            if(lPoints < 1)
                return true;

            Matrix = new double[lPoints,3];

            if(Matrix == null)
               return false;

            double[,] ppdMatrix = Matrix;

            if(lPoints < 2)
                return true;

            // Two points: only the slope is stored, e.g. (0,1) and (2,5) give [0,0] = 2.
            if(lPoints < 3)
            {
                if(Math.Abs(pdPointsX[1] - pdPointsX[0]) < EPSILON)
                    return false;

                ppdMatrix[0,0] = (pdPointsY[1] - pdPointsY[0]) / (pdPointsX[1] - pdPointsX[0]);

                return true;
            }
            double[] pdVector = new double[lPoints];

            if(pdVector == null)
                return false;

            long l;

            for(l = 0; l < lPoints-1; l++)
                if(pdPointsX[l+1] <= pdPointsX[l])
                    return false;

            // Row l links the quadratic coefficients c[l], c[l+1] and c[l+2] through the interval
            // widths; its right side is 3 times the change of secant slope at x[l+1].
            for(l = 0; l < lPoints - 2; l++)
            {
                ppdMatrix[l,0] = pdPointsX[l+1] - pdPointsX[l];
                ppdMatrix[l,1] = 2 * (pdPointsX[l+2] - pdPointsX[l]);
                ppdMatrix[l,2] = pdPointsX[l+2] - pdPointsX[l+1];
                pdVector[l] = 3 * ((pdPointsY[l+2] - pdPointsY[l+1]) / (pdPointsX[l+2] - pdPointsX[l+1]) - (pdPointsY[l+1] - pdPointsY[l]) / (pdPointsX[l+1] - pdPointsX[l]));
            }
         
            // Three points: all quadratic coefficients equal the slope change divided by
            // x[2]-x[0], so every cubic term is zero and the result is the one parabola through
            // the points.
            if(lPoints == 3)
            {
                pdVector[0] /= 3;
                ppdMatrix[0,1] *= 0.5;

				ppdMatrix[0,2] = pdVector[0] / ppdMatrix[0,1];
				ppdMatrix[1,2] = pdVector[0] / ppdMatrix[0,1];
				ppdMatrix[2,2] = pdVector[0] / ppdMatrix[0,1];
            }
            else
            {
                // Folds the end conditions into the first and last rows so the reduced system
                // stays tridiagonal; e.g. with h0 = x1-x0 and h1 = x2-x1, the first diagonal
                // 2(h0+h1) becomes h0+2h1, its super-diagonal becomes h1-h0, and the right side is
                // scaled by h1/(h0+h1).
                pdVector[0] *= (pdPointsX[2] - pdPointsX[1]) / (pdPointsX[2] - pdPointsX[0]);
                pdVector[lPoints-3] *= (pdPointsX[lPoints-2] - pdPointsX[lPoints-3]) / (pdPointsX[lPoints-1] - pdPointsX[lPoints-3]);
                ppdMatrix[0,1] -= pdPointsX[1] - pdPointsX[0];
                ppdMatrix[lPoints-3,1] -= pdPointsX[lPoints-1] - pdPointsX[lPoints-2];
                ppdMatrix[0,2] -= pdPointsX[1] - pdPointsX[0];
                ppdMatrix[lPoints-3, 0] -= pdPointsX[lPoints-1] - pdPointsX[lPoints-2];
         
                if(TriagonalElimination(lPoints-2, ppdMatrix, pdVector, true) == false)
                    return true;

                for(l = 0; l < lPoints-2; l++)
                    ppdMatrix[l+1,2] = pdVector[l];

                    // The end coefficients are extrapolated linearly, which makes the cubic term
                    // equal on the first two segments and on the last two (the not-a-knot
                    // condition).
                    ppdMatrix[0,2] = ppdMatrix[1,2] + (pdPointsX[1] - pdPointsX[0]) * (ppdMatrix[1,2] - ppdMatrix[2,2]) / (pdPointsX[2] - pdPointsX[1]);
                    ppdMatrix[lPoints-1,2] = ppdMatrix[lPoints-2,2] + (pdPointsX[lPoints-1] - pdPointsX[lPoints-2]) * (ppdMatrix[lPoints-2,2] - ppdMatrix[lPoints-3,2]) / (pdPointsX[lPoints-2] - pdPointsX[lPoints-3]);
            }

            for(l = 0; l < lPoints-1; l++)
            {
                // From the quadratic coefficients: the linear term is the secant slope minus
                // h(c[l+1]+2c[l])/3, and the cubic term is (c[l+1]-c[l])/(3h).
                ppdMatrix[l,0] = (pdPointsY[l+1] - pdPointsY[l]) / (pdPointsX[l+1] - pdPointsX[l]) - (pdPointsX[l+1] - pdPointsX[l]) * (ppdMatrix[l+1,2] + 2 * ppdMatrix[l,2]) / 3;
                ppdMatrix[l,1] = (ppdMatrix[l+1,2] - ppdMatrix[l,2]) / (3 * (pdPointsX[l+1] - pdPointsX[l]));
            }
         
            return true;
        }  // CubicSpline

        public bool CubicSplineTranslate(double [] pdDestination, double[] pdSource, long lElements, double[] pdPointsX, double[] pdPointsY, long lPoints)
        {
            double[,] ppdMatrix = null;
            double[,] ppdSpline;
            double deSlope;
            double deY_Intercept;
            double deRealX;
            long alElement;
            long l;
            long alIndex = 0;

            if(lElements < 1)
                return true;

            if(pdPointsX == null || pdPointsY == null || pdDestination == null || pdSource == null)
                return false;

            if(lPoints < 2)
            {
					deY_Intercept = pdPointsY[0];

					alIndex = 0;
					alElement = lElements;
					            
                while(alElement-- != 0)
						pdDestination[alIndex++] = deY_Intercept;

                return true;
            }

            // Two points give the straight line through them; e.g. (0,1) and (2,5) map source 1.5
            // to 4.
            if(lPoints < 3)
            {
                if(Math.Abs(pdPointsX[1] - pdPointsX[0]) < 1E-50)
                    return false;

					deSlope = (pdPointsY[1] - pdPointsY[0]) / (pdPointsX[1] - pdPointsX[0]);
					deY_Intercept = pdPointsY[0] - deSlope*pdPointsX[0];

					alIndex = 0;
					alElement = lElements;
                while(alElement-- != 0)
                {       
						pdDestination[alIndex] = deSlope * pdSource[alIndex] + deY_Intercept;
						alIndex++;
					}
                return true;
            }
            
            if(CubicSpline(ref ppdMatrix, pdPointsX, pdPointsY, lPoints) == false)
                return false;

            ppdSpline = ppdMatrix;

            alIndex = 0;
            alElement = lElements;
          
            while(alElement-- != 0)
            {
                deRealX = pdSource[alIndex];

                // The search stops at the first knot above x but never goes past the last segment,
                // so values below x[0] or beyond the last knot are extrapolated from the end
                // cubics; knots 0,1,2,3 and x = 2.5 give l = 2 and dx = 0.5.
                for(l = 0; l < lPoints-2; l++)
                    if(pdPointsX[l+1] > deRealX)
                        break;

                deRealX -= pdPointsX[l];
                pdDestination[alIndex] = ((ppdSpline[l,1] * deRealX + ppdSpline[l,2] ) * deRealX + ppdSpline[l,0]) * deRealX + pdPointsY[l];

                alIndex++;
            }
            return true;
        }  // CubicSplineTranslate
    }
}
