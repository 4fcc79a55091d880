namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// 이도전개 Error Check시 wire색과 도면상의 색이 다른것 체크
    /// </summary>
    public class DRC_sqColorErrInfo
    {        
        /// <summary>
        /// Part number the mismatch belongs to.
        /// </summary>
        public string PartNumber { get; set; }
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
        /// 시작커넥터위치
        /// </summary>
        public string FromConnectorId { get; set; }
        /// <summary>
        /// 와이어시작커넥터핀번호
        /// </summary>
        public string FromPinId { get; set; }
        /// <summary>
        /// 와이어끝커넥터위치
        /// </summary>
        public string ToConnectorId { get; set; }
        /// <summary>
        /// 와이어끝커넥터핀번호
        /// </summary>
        public string ToPinId { get; set; }
        /// <summary>
        /// ChangeColor is the colour to switch to when the wire colour differs from the drawing
        /// colour.
        /// </summary>
        public string ChangeColor { get; set; }
    }
}
