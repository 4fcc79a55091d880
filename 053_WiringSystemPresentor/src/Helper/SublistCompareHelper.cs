using System;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Bom;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// PC code that compare sublist setting for wire part
    /// That code support PC "Change matching point list" feature
    /// You can compare before and after sub item data using folloiwing method
    /// </summary>
    public class SublistCompareHelper
    {
        /// <summary>
        /// that method use to PC "Change matching point list"
        /// </summary>
        /// <param name="bftSUB"></param>
        /// <param name="aftSUB"></param>
        /// <returns></returns>
        public static bool isSameWire(SeqSubRecord bftSUB  , SeqSubRecord aftSUB)
        {
            // Every field is compared with Equals on the before record, so a null field on that
            // record throws instead of returning false.
            if (!bftSUB.cir_no.Equals(aftSUB.cir_no)) return false;
            if (!bftSUB.dim.Equals(aftSUB.dim)) return false;
            if (!bftSUB.w_code.Equals(aftSUB.w_code)) return false;
            if (!bftSUB.ftml.Equals(aftSUB.ftml)) return false;
            if (!bftSUB.fpc.Equals(aftSUB.fpc)) return false;
            if (!bftSUB.fpc1.Equals(aftSUB.fpc1)) return false;
            if (!bftSUB.fpc2.Equals(aftSUB.fpc2)) return false;
            if (!bftSUB.fpc3.Equals(aftSUB.fpc3)) return false;
            if (!bftSUB.ttml.Equals(aftSUB.ttml)) return false;
            if (!bftSUB.tpc.Equals(aftSUB.tpc)) return false;
            if (!bftSUB.tpc1.Equals(aftSUB.tpc1)) return false;
            if (!bftSUB.tpc2.Equals(aftSUB.tpc2)) return false;
            if (!bftSUB.tpc3.Equals(aftSUB.tpc3)) return false;
            if (!bftSUB.mdim1.Equals(aftSUB.mdim1)) return false;
            if (!bftSUB.mdim2.Equals(aftSUB.mdim2)) return false;
            if (!bftSUB.mdim3.Equals(aftSUB.mdim3)) return false;
            if (!bftSUB.mdim4.Equals(aftSUB.mdim4)) return false;
            return true;
        }
        /// <summary>
        /// that method use to PC "Change matching point list"
        /// </summary>
        /// <param name="bftSUB"></param>
        /// <param name="aftSUB"></param>
        /// <returns></returns>
        public static bool isSameWire(WireSubRecordDX bftSUB, WireSubRecordDX aftSUB)
        {
            // Unlike the SeqSubRecord overload, cir_no is not compared here, so rows for different
            // circuits with identical wire data count as the same.
            if (!bftSUB.dim.Equals(aftSUB.dim)) return false;
            if (!bftSUB.w_code.Equals(aftSUB.w_code)) return false;
            if (!bftSUB.ftml.Equals(aftSUB.ftml)) return false;
            if (!bftSUB.fpc.Equals(aftSUB.fpc)) return false;
            if (!bftSUB.fpc1.Equals(aftSUB.fpc1)) return false;
            if (!bftSUB.fpc2.Equals(aftSUB.fpc2)) return false;
            if (!bftSUB.fpc3.Equals(aftSUB.fpc3)) return false;
            if (!bftSUB.ttml.Equals(aftSUB.ttml)) return false;
            if (!bftSUB.tpc.Equals(aftSUB.tpc)) return false;
            if (!bftSUB.tpc1.Equals(aftSUB.tpc1)) return false;
            if (!bftSUB.tpc2.Equals(aftSUB.tpc2)) return false;
            if (!bftSUB.tpc3.Equals(aftSUB.tpc3)) return false;
            if (!bftSUB.mdim1.Equals(aftSUB.mdim1)) return false;
            if (!bftSUB.mdim2.Equals(aftSUB.mdim2)) return false;
            if (!bftSUB.mdim3.Equals(aftSUB.mdim3)) return false;
            if (!bftSUB.mdim4.Equals(aftSUB.mdim4)) return false;
            return true;
        }
    }
}
