/*
 * Static piecewise formulas that map a length L to a value, mostly linear in L. The slope and
 * offset come from the csa bracket and, for some methods, also from L thresholds such as 500 and
 * 1000. Every method takes (csa, L, wind), but none reads wind. Range brackets are inclusive upper
 * bounds tested in ascending order; the last five methods match csa by exact equality, so sizes
 * between the listed ones take the final formula. AEXF_TEN and AEXHF_TEN forward to their _DRI
 * methods, while AESSXF_TEN reuses most of AESSXF_DRI's lines with length-dependent factors.
 */
namespace WiringSystem.Presentor.Bom
{
    static class TwistWindingCalc
    {
        /// <summary>
        /// Always 0, for any input.
        /// </summary>
        public static double XXXX_WIND(double csa, double L, bool wind)
        {
            return 0;
        }

        /// <summary>
        /// Example: csa 0.5 and L 1000 give 0.048 * 1000 + 4 = 52.
        /// </summary>
        public static double XXX3_DRI(double csa, double L, bool wind)
        {
            if (csa <= 0.3)
            {
                return 0.05 * L + 3;
            }
            else if (csa <= 0.5) return 0.048 * L + 4;
            else if (csa <= 0.85) return 0.048 * L + 2;
            else if (csa <= 1.25) return 0.047 * L + 2;
            else return 0.047 * L + 3;
        }

        public static double AVSS_DRI(double csa, double L, bool wind)
        {
            if (csa <= 0.3)
            {
                // Only the smallest bracket has a floor: any L up to 50 gives a flat 5, while L
                // 400 gives 19.04 - 1 = 18.04.
                if (L <= 50) return 5;
                else if (L <= 500) return L * 0.0476 - 1;
                else if (L <= 1000) return L * 0.0476 - 2;
                else return L * 0.0476;
            }
            else if (csa <= 0.5)
            {
                // The offset changes with L, so the result steps down at the thresholds: L 500
                // gives 19.85, but L 501 gives about 18.89.
                if (L <= 500) return L * 0.0417 - 1;
                else if (L <= 1000) return L * 0.0417 - 2;
                else return L * 0.0417;
            }
            else if (csa <= 0.85)
            {
                if (L <= 500) return L * 0.0386 - 1;
                else if (L <= 1000) return L * 0.0386 - 2;
                else return L * 0.0386;
            }
            else if (csa <= 1.25)
            {
                // Here the offset for L from 500 to 1000 is lower than on either side, e.g. L 1000
                // gives 47 - 8 = 39, while L 1001 gives about 41.05.
                if (L <= 500) return L * 0.047 - 7;
                else if (L <= 1000) return L * 0.047 - 8;
                else return L * 0.047 - 6;
            }
            else if (csa <= 2)
            {
                // Above csa 2 the same three formulas repeat, so this bracket's results hold for
                // any larger csa too.
                if (L <= 500) return L * 0.047 + 2;
                else if (L <= 1000) return L * 0.047 + 1;
                else return L * 0.047 + 3;
            }
            else if (L <= 500) return L * 0.047 + 2;
            else if (L <= 1000) return L * 0.047 + 1;
            else return L * 0.047 + 3;

        }

        /// <summary>
        /// Produces the same values as AEXF_DRI and AEXHF_DRI for every input.
        /// </summary>
        public static double AVXF_DRI(double csa, double L, bool wind)
        {
            if (csa <= 0.3)
            {
                // Small L makes the result negative: csa 0.3 and L 50 give 1.99 - 4 = -2.01.
                return 0.0398 * L - 4;
            }
            else if (csa <= 0.5) return 0.03632 * L - 4;
            else if (csa <= 0.85) return 0.03357 * L - 4;
            else if (csa <= 1.25) return 0.02699 * L - 4;
            else return 0.02322 * L + 1;
        }

        public static double AEXF_DRI(double csa, double L, bool wind)
        {
            if (csa <= 0.3)
            {
                return 0.0398 * L - 4;
            }
            else if (csa <= 0.5) return 0.03632 * L - 4;
            else if (csa <= 0.85) return 0.03357 * L - 4;
            else if (csa <= 1.25) return 0.02699 * L - 4;
            else return 0.02322 * L + 1;
        }

        /// <summary>
        /// Forwards unchanged to AEXF_DRI.
        /// </summary>
        public static double AEXF_TEN(double csa, double L, bool wind)
        {
            return AEXF_DRI(csa, L, wind);
        }

        public static double AEXHF_DRI(double csa, double L, bool wind)
        {
            if (csa <= 0.3)
            {
                return 0.0398 * L - 4;
            }
            else if (csa <= 0.5) return 0.03632 * L - 4;
            else if (csa <= 0.85) return 0.03357 * L - 4;
            else if (csa <= 1.25) return 0.02699 * L - 4;
            else return 0.02322 * L + 1;
        }

        public static double AEXHF_TEN(double csa, double L, bool wind)
        {
            return AEXHF_DRI(csa, L, wind);
        }


        public static double AESSXF_DRI(double csa, double L, bool wind)
        {
            if (csa <= 0.22)
            {
                // The smallest bracket divides instead of multiplying: L 800 gives 50 + 0.5 =
                // 50.5.
                return L / 16 + 0.5;
            }
            else if (csa <= 0.3) return 0.05955 * L - 8;
            else if (csa <= 0.5) return 0.04793 * L - 3;
            else if (csa <= 0.75) return 0.04186 * L + 1;
            else if (csa <= 0.85) return 0.04134 * L - 4;
            else if (csa <= 1.25) return 0.03948 * L - 3;
            else if (csa <= 2) return 0.02913 * L + 2;
            else return 0.02737 * L - 1;

        }

        /// <summary>
        /// Builds on AESSXF_DRI's lines but scales them for long L, and for csa up to 0.22 it uses
        /// the 0.3 bracket's line rather than L / 16.
        /// </summary>
        public static double AESSXF_TEN(double csa, double L, bool wind)
        {

            if (csa <= 0.3)
            {
                // Up to L 4000 the line is used as is; above it the whole result is scaled by 0.8,
                // so L 5000 gives (297.75 - 8) * 0.8 = 231.8.
                if (L <= 4000)
                {
                    return 0.05955 * L - 8;
                }
                else return (0.05955 * L - 8) * 0.8;
            }
            else if (csa <= 0.5) return 0.04793 * L - 3;
            else if (csa <= 0.75)
            {
                if (L <= 3200)
                {
                    return 0.04186 * L + 1;
                }
                else return (0.04186 * L + 1) * 0.8;
            }
            else if (csa <= 0.85)
            {
                if (L <= 3200)
                {
                    return 0.04134 * L - 4;
                }
                else return (0.04134 * L - 4) * 0.8;
            }
            else if (csa <= 1.25)
            {
                // Scaling applies at every length here, in three steps: L 3000 gives (118.44 - 3)
                // * 0.4 = 46.176.
                if (L <= 2100)
                {
                    return (0.03948 * L - 3) * 0.5;
                }
                else if (L > 2100 && L <= 3600)
                {
                    return (0.03948 * L - 3) * 0.4;
                }
                else return (0.03948 * L - 3) * 0.35;
            }
            else if (csa <= 2)
            {
                if (L <= 800)
                {
                    return (0.02913 * L + 2) * 0.5;
                }
                else return (0.02913 * L + 2) * 0.4;
            }
            else return (0.02737 * L - 1) * 0.5;
        }

        /// <summary>
        /// Matches XXX3_DRI except in two ranges: csa up to 0.22, and csa from 1.25 to 1.5.
        /// </summary>
        public static double AVSSXF_DRI(double csa, double L, bool wind)
        {
            if (csa <= 0.22)
            {
                return 0.0769 * L + 0.5;
            }
            else if (csa <= 0.3) return 0.05 * L + 3;
            else if (csa <= 0.5) return 0.048 * L + 4;
            else if (csa <= 0.85) return 0.048 * L + 2;
            else if (csa <= 1.25) return 0.047 * L + 2;
            else if (csa <= 1.5) return 0.0357 * L + 0.5;
            else if (csa <= 2) return 0.047 * L + 3;
            else return 0.047 * L + 3;

        }

        /// <summary>
        /// Always 0.033 * L; both branches agree.
        /// </summary>
        public static double FLR2X125A_DRI(double csa, double L, bool wind)
        {

            if (csa <= 0.35)
            {
                return 0.033 * L;
            }
            else return 0.033 * L;
        }

        public static double CHFUS_DRI(double csa, double L, bool wind)
        {

            if (csa <= 0.22)
            {
                return L * 0.0625;
            }
            else return L * 0.0321;
        }

        public static double CIVUS_DRI(double csa, double L, bool wind)
        {

            if (csa <= 0.35)
            {
                return L * 0.0714 + 0.5;
            }
            else if (csa <= 0.5) return L * 0.0588 + 0.5;
            else if (csa <= 0.75) return L * 0.05 + 0.5;
            else if (csa <= 1) return L * 0.0455 + 0.5;
            else return L * 0.0321;
        }

        /// <summary>
        /// Follows AVSS_DRI with three differences. The first bracket has no flat 5 for L up to 50.
        /// In the 1.25 bracket the offsets for short and middle L are swapped (-8 and -7). Above
        /// 1.25 those two offsets are +1 and +2.
        /// </summary>
        public static double TWP_DRI(double csa, double L, bool wind)
        {
            if (csa <= 0.3)
            {
                if (L <= 500) return L * 0.0476 - 1;
                else if (L <= 1000) return L * 0.0476 - 2;
                else return L * 0.0476;
            }
            else if (csa <= 0.5)
            {
                if (L <= 500) return L * 0.0417 - 1;
                else if (L <= 1000) return L * 0.0417 - 2;
                else return L * 0.0417;
            }
            else if (csa <= 0.85)
            {
                if (L <= 500) return L * 0.0386 - 1;
                else if (L <= 1000) return L * 0.0386 - 2;
                else return L * 0.0386;
            }
            else if (csa <= 1.25)
            {
                if (L <= 500) return L * 0.047 - 8;
                else if (L <= 1000) return L * 0.047 - 7;
                else return L * 0.047 - 6;
            }
            else
            {
                if (L <= 500) return L * 0.047 + 1;
                else if (L <= 1000) return L * 0.047 + 2;
                else return L * 0.047 + 3;
            }

        }

        /// <summary>
        /// Ignores csa: L 1000 gives 55.
        /// </summary>
        public static double LFR2X_DRI(double csa, double L, bool wind)
        {

            return L * 0.055;
        }

        public static double FLALUY_DRI(double csa, double L, bool wind)
        {

            if (csa <= 0.75)
            {
                return L * 0.0588 - 0.5;
            }
            else if (csa <= 1.25) return L * 0.0476 - 0.5;
            else return L * 0.047 + 3;
        }

        public static double XXXG_DRI(double csa, double L, bool wind)
        {

            if (csa <= 0.13)
            {
                // Counts from L 55: L 100 gives 45 * 0.0625 + 0.5 = 3.3125, and L below 47 gives a
                // negative value.
                return (L - 55) * 0.0625 + 0.5;
            }
            else return L * 0.0625;
        }

        public static double _150UT_DRI(double csa, double L, bool wind)
        {
            // Only an exact csa of 0.35 takes this line; other sizes give L * 0.0625.
            if (csa == 0.35)
            {
                return L * 0.0769 + 0.5;
            }

            else return L * 0.0625;
        }

        public static double _150HVUT_DRI(double csa, double L, bool wind)
        {
            // Exact matches only: 0.5 and 0.85 each have a line, and every other csa gets L *
            // 0.0625.
            if (csa == 0.5)
            {
                return L * 0.0588 + 0.5;
            }
            else if (csa == 0.85) return L * 0.037 + 0.5;
            else return L * 0.0625;
        }

        /// <summary>
        /// Shares its name with a TwistLengthCalc method but is a separate function of L; it equals
        /// FLRY_A for every csa except exactly 0.35.
        /// </summary>
        public static double FHLRY_B(double csa, double L, bool wind)
        {
            if (csa == 0.35)
            {
                return L * 0.043 + 0.5;
            }
            else if (csa == 0.5) return L * 0.048 + 4;
            else if (csa == 0.85) return L * 0.048 + 2;
            else if (csa == 1.25) return L * 0.047 + 2;
            else return L * 0.047 + 3;
        }

        public static double FLRY_A(double csa, double L, bool wind)
        {
            if (csa == 0.35)
            {
                return L * 0.05 - 5;
            }
            else if (csa == 0.5) return L * 0.048 + 4;
            else if (csa == 0.85) return L * 0.048 + 2;
            else if (csa == 1.25) return L * 0.047 + 2;
            else return L * 0.047 + 3;

        }

        public static double FLRY_B(double csa, double L, bool wind)
        {
            if (csa == 0.35)
            {
                // For exactly 0.35, L 900 gives 50 + 0.5 = 50.5.
                return L / 18 + 0.5;
            }
            else if (csa == 0.5) return L * 0.043 + 0.5;
            else if (csa == 0.85) return L * 0.048 + 2;
            else if (csa == 1.25) return L * 0.047 + 2;
            else return L * 0.047 + 3;
        }


    }
}
