namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 011.ShrinkTube의 Type입니다.
    /// </summary>
    public class ShrinkTube : Part
    {
        /// <summary>
        /// 011.ShrinkTube의 Type입니다.
        /// </summary>
        public ShrinkTube()
        {
            // AllowMaxValue starts at zero, and the strings start empty until the part data is
            // loaded.
            SubType = "";
            Code = "";
            AllowMaxValue = 0;
        }

        /// <summary>
        /// SubType을 구합니다.
        /// </summary>
        public string SubType { get; set; }
        /// <summary>
        /// Code을 구합니다.
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// AllowMaxValue을 구합니다.
        /// </summary>
        public double AllowMaxValue { get; set; }
    }
}
