namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// One wire seen from one connector, so each wire gives one row per end.
    /// </summary>
    public class DRC_ConnWireList
    {
        /// <summary>
        /// 와이어이름
        /// </summary>
        public string WireName { get; set; }
        /// <summary>
        /// 피복재질
        /// </summary>
        public string Material { get; set; }
        /// <summary>
        /// 단면적
        /// </summary>
        public double CSA { get; set; }
        /// <summary>
        /// 색상
        /// </summary>
        public string Color { get; set; }
        /// <summary>
        /// 사양
        /// </summary>
        public string OptionExpression { get; set; }
        /// <summary>
        /// 해당커넥터위치
        /// </summary>
        public string ConnectorId { get; set; }
        /// <summary>
        /// 와이어해당커넥터핀번호
        /// </summary>
        public string PinId { get; set; }
    }
}
