namespace WiringSystem.Presentor.Gui
{
    /// <summary>
    /// One component entry of an assembly; a plain data holder with no validation, so any string
    /// may be null and _Qty may be zero or negative.
    /// </summary>
    public class AssyPart
    {
        /// <summary>
        /// 零件放置位置
        /// </summary>
        public string _Location { get; set; }

        /// <summary>
        /// 零件内部件號
        /// </summary>
        public string _InternalNumber { get; set; }

        /// <summary>
        /// 零件類型（電子,三極管...）
        /// </summary>
        public string _Type { get; set; }

        /// <summary>
        /// 零件規格
        /// </summary>
        public string _ClipCode { get; set; }

        /// <summary>
        /// 零件廠商
        /// </summary>
        public string _ManufactureNo { get; set; }

        /// <summary>
        /// 零件數量
        /// </summary>
        public int _Qty { get; set; }
    }
}
