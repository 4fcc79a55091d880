namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 퓨즈 & 릴레이의 Type입니다.
    /// </summary>
    public class FuseRelay : Part
    {
        /// <summary>
        /// 퓨즈 & 릴레이의 Type입니다.
        /// </summary>
        public FuseRelay()
        {
            // Both values start at zero. IntARGB packs a colour as one int in ARGB order, and zero
            // means fully transparent black.
            IntARGB = 0;
            Ampere = 0;
        }
        /// <summary>
        /// IntARGB을 구합니다.
        /// </summary>
        public int IntARGB { get; set; }

        /// <summary>
        /// Ampere을 구합니다.
        /// </summary>
        public double Ampere { get; set; }
    }
}
