/*
 * Static piecewise formulas that turn an input T into an adjusted value. Each method picks a
 * multiplier and offset from the bracket that csa falls in and, for a few methods, from a
 * threshold on T. All methods share the (csa, T, tend) signature; brackets are inclusive upper
 * bounds tested in ascending order, so the first match wins. The tend flag changes the result only
 * in AVSS and TWP for csa up to 0.85; the others ignore it or return the same value either way.
 * The last five methods match csa by exact equality rather than by range.
 */
namespace WiringSystem.Presentor.Bom
{
    static class TwistLengthCalc
    {

        /// <summary>
        /// Identity: returns T unchanged whatever csa is.
        /// </summary>
        public static double XXXX(double csa, double T, bool tend)
        {
            return T;
        }

        /// <summary>
        /// Example: csa 0.5 with T 1000 gives 1017; any csa above 1.25 gives T * 1.04.
        /// </summary>
        public static double XXX3(double csa, double T, bool tend)
        {
            if (csa <= 0.3)
            {
                return T * 1.014;
            }
            else if (csa <= 0.5)
                return T * 1.017;
            else if (csa <= 0.85) return T * 1.023;
            else if (csa <= 1.25) return T * 1.03;
            else return T * 1.04;

        }

        /// <summary>
        /// With tend set, the three smallest brackets use lower factors, e.g. csa 0.5 and T 1000
        /// give 1012.66 instead of 1017; above 0.85 tend has no effect.
        /// </summary>
        public static double AVSS(double csa, double T, bool tend)
        {
            if (csa <= 0.3)
            {
                if (tend) return T * 1.013;
                else return T * 1.014;
            }
            else if (csa <= 0.5)
            {
                if (tend) return T * 1.01266;
                else return T * 1.017;
            }
            else if (csa <= 0.85)
            {
                if (tend) return T * 1.01297;
                else return T * 1.023;
            }
            else if (csa <= 1.25) return T * 1.03;
            else if (csa <= 2) return T * 1.04;
            else return T * 1.04;

        }

        public static double AEXF_AEXHF_AVXF(double csa, double T, bool tend)
        {
            if (csa <= 0.3)
            {
                // Factors carry fixed offsets, so a small T can give a result below T: csa 0.3 and
                // T 100 give 101.7 - 2 = 99.7.
                return T * 1.017 - 2;
            }
            else if (csa <= 0.5)
                return T * 1.019;
            else if (csa <= 0.85) return T * 1.019 - 4;
            else if (csa <= 1.25) return T * 1.02 - 3;
            else return T * 1.02 + 1;
        }

        public static double AESSXF(double csa, double T, bool tend)
        {
            if (csa <= 0.22)
            {
                // In the smallest bracket the divisor depends on T, e.g. T 3000 gives 16 * 3000 /
                // 15.67 + 2.53, about 3065.71; T above 3920 uses 15.7.
                if (T <= 3920)
                {
                    return 16 * T / 15.67 - 2.47 + 5;
                }
                else
                {
                    return 16 * T / 15.7 - 2.47 + 5;
                }
            }
            else if (csa <= 0.3)
                return T * 1.025 - 3;
            else if (csa <= 0.5)
                return T * 1.02 + 5;
            else if (csa <= 0.75)
                return T * 1.021 + 6;
            else if (csa <= 0.85)
                return T * 1.02 - 3;
            else if (csa <= 1.25)
                return T * 1.043 - 7;
            else if (csa <= 2)
                return T * 1.032 + 13;
            else
                return T * 1.024 + 2;

        }

        /// <summary>
        /// Only the 1.25 to 1.5 bracket uses an offset: csa 1.5 and T 1000 give 1020.7 - 2.87 =
        /// 1017.83.
        /// </summary>
        public static double AVSSXF(double csa, double T, bool tend)
        {
            if (csa <= 0.22)
            {
                return T * 1.029;
            }
            else if (csa <= 0.3)
                return T * 1.014;
            else if (csa <= 0.5)
                return T * 1.017;
            else if (csa <= 0.85)
                return T * 1.023;
            else if (csa <= 1.25)
                return T * 1.03;
            else if (csa <= 1.5)
                return T * 1.0207 - 2.87;
            else if (csa <= 2)
                return T * 1.04;
            else
                return T * 1.04;

        }

        /// <summary>
        /// Both branches return T * 1.04, so the result does not depend on csa.
        /// </summary>
        public static double FLR2X125A(double csa, double T, bool tend)
        {
            if (csa <= 0.35)
            {
                return T * 1.04;
            }
            else return T * 1.04;

        }

        public static double CHFUS(double csa, double T, bool tend)
        {
            if (csa <= 0.22)
            {
                return T * 1.014;
            }
            else return T * 1.04;
        }

        public static double CIVUS(double csa, double T, bool tend)
        {
            if (csa <= 0.35)
            {
                // For csa up to 0.35 the factor also depends on T: 3000 gives 3054.6 - 2.69 =
                // 3051.91, while 3001 switches to 1.0219.
                if (T <= 3000)
                    return T * 1.0182 - 2.69;
                else return T * 1.0219 - 2.69;
            }
            else if (csa <= 0.5)
                return T * 1.0137 - 2.39;
            else if (csa <= 0.75)
                return T * 1.0111 - 2.18;
            else if (csa <= 1)
                return T * 1.01056 - 2.39;
            else
                return T * 1.04;
        }

        /// <summary>
        /// Gives the same result as AVSS for every csa, T and tend.
        /// </summary>
        public static double TWP(double csa, double T, bool tend)
        {
            if (csa <= 0.3)
            {
                if (tend) return T * 1.013;
                else return T * 1.014;
            }
            else if (csa <= 0.5)
            {
                if (tend) return T * 1.01266;
                else return T * 1.017;
            }
            else if (csa <= 0.85)
            {
                if (tend) return T * 1.01297;
                else return T * 1.023;
            }
            else if (csa <= 1.25) return T * 1.03;
            else return T * 1.04;
        }

        /// <summary>
        /// Matches XXX3 except that the first bracket reaches 0.35 instead of 0.3.
        /// </summary>
        public static double LFR2X(double csa, double T, bool tend)
        {
            if (csa <= 0.35)
            {
                return T * 1.014;
            }
            else if (csa <= 0.5)
                return T * 1.017;
            else if (csa <= 0.85) return T * 1.023;
            else if (csa <= 1.25) return T * 1.03;
            else return T * 1.04;
        }

        public static double FLALUY(double csa, double T, bool tend)
        {
            if (csa <= 0.75)
            {
                if (T <= 3340) return T * 1.0198 - 3;
                else return T * 1.0186 - 3;
            }
            else if (csa <= 1.25)
            {
                // The T split here is strict (< 3910), unlike the inclusive 3340 split above; T
                // 3910 already uses 20.51.
                if (T < 3910) return 21 * T / 20.49 - 3.32;
                else return 21 * T / 20.51 - 3.32;
            }
            else return T * 1.04;

        }

        public static double XXXG(double csa, double T, bool tend)
        {
            if (csa <= 0.13)
            {
                if (tend) return T * 1.026 - 1.62;
                else return T * 1.026 - 1.62;
            }
            else return T * 1.04;
        }

        /// <summary>
        /// Only an exact csa of 0.35 gets 1.062; 0.3 or 0.4 fall through to T * 1.04.
        /// </summary>
        public static double _150UT(double csa, double T, bool tend)
        {
            if (csa == 0.35)
            {
                return T * 1.062;
            }

            else return T * 1.04;
        }

        public static double _150HVUT(double csa, double T, bool tend)
        {
            if (csa == 0.5)
            {
                return T * 1.0314;
            }
            else if (csa == 0.85) return T * 1.0222 - 4.59;
            else return T * 1.04;
        }

        public static double FHLRY_B(double csa, double T, bool tend)
        {
            if (csa == 0.35)
            {
                return T * 1.008;
            }
            else if (csa == 0.5) return T * 1.017;
            else if (csa == 0.85) return T * 1.023;
            else if (csa == 1.25) return T * 1.03;
            else return T * 1.04;
        }

        public static double FLRY_A(double csa, double T, bool tend)
        {
            if (csa == 0.35)
            {
                return T * 1.014;
            }
            else if (csa == 0.5) return T * 1.017;
            else if (csa == 0.85) return T * 1.023;
            else if (csa == 1.25) return T * 1.03;
            else return T * 1.04;

        }

        public static double FLRY_B(double csa, double T, bool tend)
        {
            if (csa == 0.35)
            {
                // For exactly 0.35 the factor is 18 / 17.77, so T 1777 gives 1800.
                return (T) * (18) / (17.77);
            }
            else if (csa == 0.5) return T * 1.017;
            else if (csa == 0.85) return T * 1.023;
            else if (csa == 1.25) return T * 1.03;
            else return T * 1.04;
        }

    }
}
