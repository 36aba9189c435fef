/*
 * Computes sine and cosine by their Taylor series after folding the angle into [-pi, pi]. Terms
 * are added until one falls within PRECISION of zero, or until the term index reaches 19 for sine
 * or 20 for cosine.
 */
using System;

namespace DiscScanner
{
	internal class MathLanvano
	{
		private static double PRECISION = 0.001;
		/// <summary>
		/// Factorials 0! to 20!, indexed by the power of the current term; the loop caps keep the
		/// index within this table.
		/// </summary>
		private static double[] fac = new double[] { 1, 1, 2, 6, 24, 120, 720, 5040, 40320, 362880, 3628800, 39916800, 479001600, 6227020800, 87178291200, 1307674368000, 20922789888000, 355687428096000, 6402373705728000, 121645100408832000, 2432902008176640000 };
		
		public static double Sin(double x)
		{
			// Whole turns are taken off until x lies in [-pi, pi].
			while (x > Math.PI) x -= Math.PI*2;
			while (x < -Math.PI) x += Math.PI*2;
			double mx2 = -x*x;
			int num = 1;
			double dsin = x;
			double a = dsin / fac[num];
			double sum = a;
			// The term cap applies to positive and negative terms alike.
			while ((a > PRECISION || a < -PRECISION) && num < 2*10-1) {
				num += 2;
				// dsin holds the signed numerator, so multiplying by -x*x moves it to the next odd
				// power with the sign flipped; for x 0.5 the terms run 0.5, -0.0208, 0.00026 and
				// stop there.
				dsin *= mx2;
				a = dsin / fac[num];
				sum += a;
			}
			return sum;
		}
		
		public static double Cos(double x)
		{
			while (x > Math.PI) x -= Math.PI*2;
			while (x < -Math.PI) x += Math.PI*2;
			double mx2 = -x*x;
			int num = 0;
			double dcos = 1;
			double a = dcos / fac[num];
			double sum = a;
			while ((a > PRECISION || a < -PRECISION) && num < 2*10-1) {
				num += 2;
				dcos *= mx2;
				a = dcos / fac[num];
				sum += a;
			}
			return sum;
		}
	}
}
