namespace CircuitDesignPackage
{
    /// <summary>
    /// untag for cit file extension
    /// </summary>
    public class Tags
    {
        // 기존의 Cubit-ED Extension

        /// <summary>
        /// SlotRef 에 해당하는 Member.
        /// </summary>
        public const string Slot = "Slot";
        /// <summary>
        /// Segment Member.
        /// </summary>
        public const string Segment = "Segment";

        // CIT 추가 TAG

        /// <summary>
        /// 테이블의 Row.
        /// </summary>
        public const string CitRow = "cit_row";
        /// <summary>
        /// 테이블의 Row에 해당하는 ID.
        /// D3D 각 데이터 (심볼, 도선 등)에 포함된다.
        /// </summary>
        public const string CitSubjectRow = "cit_subject_row";
        /// <summary>
        /// 테이블 Row 아이템 Value.
        /// </summary>
        public const string CitSubjectRowTxt = "cit_subject_row_txt";
        /// <summary>
        /// 캐비티 번호.
        /// </summary>
        public const string CitCavityNum = "cit_cavity_num";
        /// <summary>
        /// CIT 도선 인식 값.
        /// </summary>
        public const string CitWireName = "cit_wire_name";
        /// <summary>
        /// 길이.
        /// </summary>
        public const string CitWireLength = "cit_wire_len";
        /// <summary>
        /// 색상.
        /// </summary>
        public const string CitWireColor = "cit_wire_color";
        /// <summary>
        /// 관통재질.
        /// </summary>
        public const string CitWireMaterial = "cit_wire_mat";
        /// <summary>
        /// 단면적.
        /// </summary>
        public const string CitWireCsa = "cit_wire_csa";
        /// <summary>
        /// 길이 End Seal보정값.
        /// </summary>
        public const string CitWireAdjustmentLength = "cit_wire_adj_len";
        /// <summary>
        /// 커넥터 표기 옵션.
        /// </summary>
        public const string CitOptionExpression = "cit_optexp";
        /// <summary>
        /// 와이어가 붙어서 나갈 방향.
        /// </summary>
        public const string CitWireDirection = "cit_wire_direction";

        /// <summary>
        /// 테이블 표기 기본
        /// </summary>
        public const string TableExpression = "TableExpression";
        /// <summary>
        /// 심볼 표기 기본
        /// </summary>
        public const string SymbolExpression = "SymbolExpression";

        /// <summary>
         /// 번들테이프
         /// </summary>
        public const string BundleTape = "BundleTape";
    }
}
