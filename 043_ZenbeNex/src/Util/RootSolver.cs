/*
 * Solves polynomial equations in closed form. Coefficient arrays run from the constant term
 * upward, so index i multiplies x to the power i. Quartic reduces its equation to a cubic, which
 * it solves with Cubic, and Cubic uses Cbrt for real cube roots of negative values. Results are
 * written into arrays the caller supplies, whose sizes are checked only by Debug.Assert. Quadratic
 * and Quartic2 do no case analysis, so they produce NaN or infinity wherever a square root of a
 * negative value or a zero divisor comes up.
 */
using System;
using System.Diagnostics;

namespace ZenbeNex.Util
{
    public static class RootSolver
    {
        /// <summary>
        /// Solve quadractic equations
        /// </summary>
        /// <param name="roots"> out roots</param>
        public static void Quadratic(double a, double b, double c, ref double[] roots)
        {
            // roots needs two slots. A negative discriminant makes Math.Sqrt return NaN, and a = 0
            // divides by zero.
            var a2 = 2 * a;
            var d = Math.Sqrt(b*b - 4*a*c);
            roots[0] = (-b + d)/a2;
            roots[1] = (-b - d)/a2;
        }

        /// <summary>
        /// Closed form function for solving a quartic equation
        /// </summary>
        /// <param name="coffs"> coefficients of qurtic equation solve find roots </param>
        /// <param name="roots">out roots</param>
        public static void Quartic2(double[] coffs, ref double[] roots)
        {
            // coffs[4] is the x⁴ coefficient. roots needs four slots.
            var coffLen = coffs.Length;
            Debug.Assert(coffLen == 5);
            var a = coffs[4];
            var b = coffs[3];
            var c = coffs[2];
            var d = coffs[1];
            var e = coffs[0];

            var B = b /( 4*a);
            var C = 2*c/(3*a);
            var D = c*c + -3*b*d + 12*a*e;
            var F = 2*c*c*c + -9*b*c*d + 27*e*b*b + 27*a*d*d + -72*a*c*e;
            var G = -(b*b*b/(a*a*a)) + 4*b*c/(a*a) - 8*d/a;

            const double tweak = 2.0 / 3.0;

            // Raising a square root to the power 2/3 gives the cube root of F + √(F² − 4D³).
            // Likewise, √2 raised to the power 2/3 is the cube root of 2.
            var s = Math.Pow(Math.Sqrt(F + Math.Sqrt(-4 * D * D * D + F * F)), tweak);
            var m = (Math.Pow(Math.Sqrt(2), tweak) * D)/( 3*a*s) + s/(3*(Math.Pow(Math.Sqrt(2), tweak))*a); //m^2
            var p1 = Math.Sqrt(4*B*B - C + m);
            var ht1 = 0.5*p1;
            var ht2 = 0.5*Math.Sqrt(8*B*B - 2*C- m - G/( 4*p1));

            // The four roots are −B ± ht1 ± ht2, in a fixed sign order.
            roots[0] = -B - ht1 - ht2;  
            roots[1] = -B - ht1 + ht2;
            roots[2] = -B + ht1 - ht2;
            roots[3] = -B + ht1 + ht2;
        }

        /// <summary>
        /// Alternate method for solving quartics
        /// </summary>
        /// <param name="dd"> coefficassts ant x raised to power 0...4</param>
        /// <param name="sol"> out roorts </param>
        /// <param name="soli">out roots </param>
        public static int Quartic(double[] dd, ref double[] sol, ref double[] soli)
        {
            // sol holds real parts and soli holds imaginary parts. The return value counts the
            // real roots, and those always sit first in sol with soli equal to zero.
            var ddLength = dd.Length;
            var solLength = sol.Length;
            var soliLength = soli.Length;
            Debug.Assert(ddLength == 5);
            Debug.Assert(solLength == 4);
            Debug.Assert(soliLength == 4);

            var cubicCoeffs = new double[4];
            var cubicRoots = new double[3];
            double a4 = 0.0;
            double a3 = 0.0;
            double a2 = 0.0;
            double a1 = 0.0;
            double a0 = 0.0;
            double p = 0.0;
            double q = 0.0;
            double r = 0.0;
            double maxRoot = 0.0;
            double resolventTerm = 0.0;
            double halfQTerm = 0.0;
            double sqrtTerm = 0.0;
            double disc1 = 0.0;
            double disc2 = 0.0;
            int cubicRootCount = 0;
            int rootCount = 0;
            // A zero leading coefficient returns 0 straight away, leaving sol and soli untouched.
            if (dd[4] == 0.0)
            {
                return 0;
            }
            
            a4 = dd[4];
            a3 = dd[3];
            a2 = dd[2];
            a1 = dd[1];
            a0 = dd[0];
            // p, q and r are the coefficients of the depressed quartic y⁴ + py² + qy + r, where x
            // = y − a3/(4·a4). The loop at the end undoes this shift.
            p = (-3.0 * Math.Pow(a3, 2.0) + 8.0 * a4 * a2) / (8.0 * Math.Pow(a4, 2.0));
            q = (Math.Pow(a3, 3.0) - 4.0 * a4 * a3 * a2 + 8.0 * a1 * Math.Pow(a4, 2.0)) / (8.0 * Math.Pow(a4, 3.0));
            r = (-3.0 * Math.Pow(a3, 4.0) + 16.0 * a4 * Math.Pow(a3, 2.0) * a2 - 64.0 * Math.Pow(a4, 2.0) * a3 * a1 + 256.0 * Math.Pow(a4, 3.0) * a0) / (256.0 * Math.Pow(a4, 4.0));
            // This is the resolvent cubic 8m³ − 4pm² − 8rm + (4pr − q²) = 0. Its leading
            // coefficient, 8, is never zero, so Cubic always returns at least one real root.
            cubicCoeffs[3] = 8.0;
            cubicCoeffs[2] = -4.0 * p;
            cubicCoeffs[1] = -8.0 * r;
            cubicCoeffs[0] = 4.0 * p * r - Math.Pow(q, 2.0);
            cubicRootCount = Cubic(cubicCoeffs, ref cubicRoots);
            // Starts far below any real root so that the largest root Cubic returns replaces it.
            maxRoot = -1.0E+99;
            for (int index = 0; index < cubicRootCount; ++index)
                maxRoot = Math.Max(maxRoot, cubicRoots[index]);
            cubicRoots[0] = maxRoot;
            // With s = √(2m − p) and h = q/(2s), the quartic factors into y² − sy + (m + h) and y²
            // + sy + (m − h). disc1 and disc2 are the discriminants of these two factors.
            resolventTerm = 2.0 * cubicRoots[0] - p;
            sqrtTerm = Math.Sqrt(resolventTerm);
            halfQTerm = q / (2.0 * sqrtTerm);
            disc1 = resolventTerm - 4.0 * (cubicRoots[0] + halfQTerm);
            disc2 = resolventTerm - 4.0 * (cubicRoots[0] - halfQTerm);
            for (int index = 0; index < 4; ++index)
                soli[index] = 0.0;
            // Each factor with a negative discriminant gives a complex pair with real part ±s/2
            // and imaginary part ½√(−disc). The real pair is moved into sol[0] and sol[1].
            if (disc1 >= 0.0 && disc2 >= 0.0)
            {
                double term1 = Math.Sqrt(disc1);
                double term2 = Math.Sqrt(disc2);
                sol[0] = 0.5 * (sqrtTerm + term1);
                sol[1] = 0.5 * (sqrtTerm - term1);
                sol[2] = 0.5 * (-sqrtTerm + term2);
                sol[3] = 0.5 * (-sqrtTerm - term2);
                rootCount = 4;
            }
            else if (disc1 >= 0.0 && disc2 < 0.0)
            {
                double term1 = Math.Sqrt(disc1);
                double term2 = Math.Sqrt(-0.25 * disc2);
                sol[0] = 0.5 * (sqrtTerm + term1);
                sol[1] = 0.5 * (sqrtTerm - term1);
                sol[2] = -0.5 * sqrtTerm;
                sol[3] = -0.5 * sqrtTerm;
                soli[2] = term2;
                soli[3] = -term2;
                rootCount = 2;
            }
            else if (disc1 < 0.0 && disc2 >= 0.0)
            {
                double term1 = Math.Sqrt(disc2);
                double term2 = Math.Sqrt(-0.25 * disc1);
                sol[0] = 0.5 * (-sqrtTerm + term1);
                sol[1] = 0.5 * (-sqrtTerm - term1);
                sol[2] = 0.5 * sqrtTerm;
                sol[3] = 0.5 * sqrtTerm;
                soli[2] = term2;
                soli[3] = -term2;
                rootCount = 2;
            }
            else if (disc1 < 0.0 && disc2 < 0.0)
            {
                double term1 = Math.Sqrt(-0.25 * disc2);
                double term2 = Math.Sqrt(-0.25 * disc1);
                sol[0] = -0.5 * sqrtTerm;
                sol[1] = -0.5 * sqrtTerm;
                soli[0] = term1;
                soli[1] = -term1;
                sol[2] = 0.5 * sqrtTerm;
                sol[3] = 0.5 * sqrtTerm;
                soli[2] = term2;
                soli[3] = -term2;
                rootCount = 0;
            }

            for (int index = 0; index < 4; ++index)
                sol[index] -= a3 / (4.0 * a4);

            return rootCount;
        }

        /// <summary>
        /// To find out the roots of the cubic equation
        /// A[3].x raised to power 3 + A[2].x raised to power 2 + A[1].x raised to power 1 + A[0]
        /// This function returns number of roots found and the roots
        /// This is based on the Cardan's method.
        /// </summary>
        /// <param name="A">Input one dimensional array containing the coefficients of the cubic as shown above</param>
        /// <param name="X">In case of 3 roots, the minim roots will be places at
        /// X[0], middle at X[1], maximum at X[2]. In other cases the roots are placed starting from X[0]</param>
        /// <returns>retun type can be either 0, 1, 2 or 3. 0 .indicates there is no real root. 1 indicates one real root. 2 ndicatesthere are two distinct real roots. 3 indicates three real roots.</returns>

        private static int Cubic(double[] A, ref double[] X)
        {
            // A[3] is the x³ coefficient. X needs three slots.
            var aLength = A.Length;
            var xLength = X.Length;
            Debug.Assert(aLength == 4);
            Debug.Assert(xLength == 3);

            double[] px = new double[3];

            double a, b, q1, rr, w;

            int i;
            int ret = 0;

            if (A[3] != 0)
            {
                // Normalized by A[3], a is one third of the x² coefficient. b is Q³ and q1 is R in
                // Cardano's form, so rr = R² + Q³ decides between one real root and three.
                a = (A[2] / A[3]) * (1.0 / 3.0);
                b = Math.Pow(((A[1] / A[3]) * (1 / 3.0)) - Math.Pow(a, 2.0), 3.0);
                q1 = -0.5 * (2.0 * Math.Pow(a, 3.0) - ((A[1] * a - A[0]) / A[3]));
                rr = Math.Pow(q1, 2.0) + b;
                if (rr < 0.0)
                {
                    // Math.Min and Math.Max keep the Acos argument inside [−1, 1] when rounding
                    // pushes it slightly outside.
                    w = Math.Acos(Math.Min(1, Math.Max(-1, q1 / Math.Sqrt(-b))));
                    b = 2.0 * Math.Pow(-b, 1.0 / 6.0);
                    // For x³ − 6x² + 11x − 6, a = −2, b = −1/27 and q1 = 0, so w = π/2. The three
                    // values are 2/√3·cos(...) + 2, which gives 3, 1 and 2; these are then sorted
                    // into X = [1, 2, 3].
                    for (i = 0; i < 3; ++i)
                        px[i] = b * Math.Cos((w + (2.0 * i) * Math.PI) * (1 / 3.0)) - a;

                    X[0] = Math.Min(px[0], Math.Min(px[1], px[2]));
                    X[1] = Math.Max(Math.Min(px[0], px[1]), Math.Max(Math.Min(px[0], px[2]), Math.Min(px[1], px[2])));
                    X[2] = Math.Max(px[0], Math.Max(px[1], px[2]));
                    ret = 3;
                }
                else
                {
                    // rr = 0, a repeated root, also takes this branch and reports only one root.
                    rr = Math.Sqrt(rr);
                    X[0] = Cbrt(q1 + rr) + Cbrt(q1 - rr) - a;
                    ret = 1;
                }
            }
            else if (A[2] != 0)
            {
                // When A[3] is 0 the equation is quadratic: −b ± √rr. rr = 0 returns no roots.
                b = 0.5 * A[1] / A[2];
                rr = Math.Pow(b, 2.0) - (A[0] / A[2]);
                if (rr > 0.0)
                {
                    X[0] = -b - Math.Sqrt(rr);
                    X[1] = -b + Math.Sqrt(rr);
                    ret = 2;
                }
                else
                    ret = 0;
            }
            else if (A[1] != 0)
            {
                X[0] = A[0] / A[1];
                ret = 1;
            }
            else
                ret = 0;

            // One Newton step per root, using the derivative A1 + 2A2x + 3A3x², sharpens each
            // value against the original coefficients.
            for (i = 0; i < ret; ++i)
                X[i] = X[i] - (A[0] + X[i] * (A[1] + X[i] * (A[2] + X[i] * A[3]))) / (A[1] + X[i] * (2.0 * A[2] + X[i] * 3.0 * A[3]));

            return ret;
        }

        /// <summary>
        /// Finds a real cube root by Newton iteration, stopping once |cur³ − x| falls to |x|·1e-14.
        /// The sign of x is kept, so negative inputs give negative roots.
        /// </summary>
        public static double Cbrt(double x)
        {
            if (x == 0) return 0; 
            if (x == 1) return 1; 
            if (x == -1) return -1;

            double cur, prev;
            double acc = Math.Abs(x*1e-14);     // Accuracy

            var d = Math.Abs(x);
            double t;
            // The starting guess is x divided by a factor that grows with |x|, which keeps the
            // first steps close to the answer.
            if (d < 1)
                t = x;
            else if (d < 10)
            {
                t = x / 3;
            }
            else if (d < 20)
            {
                t = x / 6;
            }
            else if (d < 50)
            {
                t = x / 10;
            }
            else if (d < 100)
            {
                t = x / 20;
            }
            else if (d < 1000)
            {
                t = x / 50;
            }
            else if (d < 5000)
            {
                t = x / 100;
            }
            else if (d < 10000)
            {
                t = x / 500;
            }
            else if (d < 50000)
            {
                t = x / 1000;
            }
            else if (d < 100000)
            {
                t = x / 50000;
            }
            else
            {
                t = x/100000;
            }
            // For x = 8, t = 8/3, and the first step gives about 2.15; later steps settle on 2.
            cur = (x / (t * t) + 2 * t) / 3;
            prev = Math.Abs(cur * cur * cur - x);

            while (acc < prev)
            {
                cur = (x / (cur * cur) + 2 * cur) / 3;
                prev = Math.Abs(cur * cur * cur - x);
            }
            return cur;
        }
    }
}
