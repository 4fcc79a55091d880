using System.Collections.Generic;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Shortbar의 Type입니다
    /// </summary>
    public class Shortbar : Part
    {
        /// <summary>
        /// Shortbar의 Type입니다
        /// </summary>
        public Shortbar()
        {
            // PatternList starts empty, not null. Zero cavities means the count has not been set.
            WaterproofTypeCode = "";
            cavities = 0;
            unused = "";
            PatternList = new List<string>();
        }

        /// <summary>
        /// WaterproofTypeCode을 구합니다.
        /// </summary>
        public string WaterproofTypeCode { get; set; }
        /// <summary>
        /// cavities을 구합니다.
        /// </summary>
        public int cavities { get; set; }
        /// <summary>
        /// unused을 구합니다.
        /// </summary>
        public string unused { get; set; }
        /// <summary>
        /// 013.PinArrangement에 종속된 Item을 구합니다.
        /// </summary>
        public List<string> PatternList { get; set; }
    }
}
