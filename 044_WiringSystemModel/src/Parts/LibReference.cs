namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 아이템 중복 체크 로직 실행시 리턴되는 Type입니다.
    /// </summary>
    public class LibReference
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public LibReference()
        {
            // Every property except VenderNumber starts as an empty string, so callers can compare
            // strings without null checks. VenderNumber stays null until it is set.
            InternalNumber = "";
            Name = "";
            Description = "";
            VenderName = "";
            OEMNumber = "";
            Unit = "";
            UniqueType = "";
        }

        /// <summary>
        /// InternalNumber를 구합니다.
        /// </summary>
        public string InternalNumber { get; set; }
        /// <summary>
        /// Name을 구합니다.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Description을 구합니다.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// VenderName을 구합니다.
        /// </summary>
        public string VenderName { get; set; }
        /// <summary>
        /// VenderNumber를 구합니다.
        /// </summary>
        public string VenderNumber { get; set; }
        /// <summary>
        /// OEMNumber을 구합니다.
        /// </summary>
        public string OEMNumber { get; set; }
        /// <summary>
        /// Unit을 구합니다.
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// UniqueType을 구합니다.
        /// </summary>
        public string UniqueType { get; set; }
    }
}
