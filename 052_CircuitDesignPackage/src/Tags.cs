namespace CircuitDesignPackage
{
    /// <summary>
    /// xml에서 추가하려는 속성명과 충돌이 일어나지 않도록 하기 위해 앞에 cit_를 붙임.
    /// </summary>
    public class Tags
    {
        #region xml에 데이터 저장을 위한 일반화된 tag명
        /// <summary>
        /// Changing any of these strings breaks reading of data already saved under the old name.
        /// </summary>
        public const string Slot = "Slot";

        /// <summary>
        /// 설계에서 일반화된 segment 문자열입니다.
        /// </summary>
        public const string Segment = "Segment";
        #endregion

        #region 특정 xml(ex. moldflow design rule)에 한정된 데이터를 저장하기 위해 사용되는 xml tag명.
        /// <summary>
        /// moldflow design rule CSV의 hole properties에서 사용됩니다.
        /// </summary>
        public const string CitRow = "cit_row";

        /// <summary>
        /// moldflow design rule CSV의 volume properties에서 사용됩니다.
        /// </summary>
        public const string CitSubjectRow = "cit_subject_row";

        /// <summary>
        /// moldflow design rule CSV의 volume properties에 text뷰로 보여지는  문자열입니다.
        /// </summary>
        public const string CitSubjectRowTxt = "cit_subject_row_txt";

        /// <summary>
        /// moldflow design rule CSV의 wire 에 text 뷰로 보여지는 문자열입니다.
        /// </summary>
        public const string CitCavityNum = "cit_cavity_num";

        /// <summary>
        /// 설계모드 출력시에 hiw에서 wire 이름을 보관하든지 혹은 전선 설계에 사용됩니다.
        /// </summary>
        public const string CitWireName = "cit_wire_name";

        /// <summary>
        /// The wire tags keep the cit_ prefix so they do not clash with attribute names in the xml.
        /// </summary>
        public const string CitWireLength = "cit_wire_len";

        public const string CitWireColor = "cit_wire_color";

        public const string CitWireMaterial = "cit_wire_mat";

        public const string CitWireCsa = "cit_wire_csa";

        public const string CitWireAdjustmentLength = "cit_wire_adj_len";

        /// <summary>
        /// 부품이 설치될 설계의 조건을 저장합니다.
        /// 부품 심볼에 저장됩니다.
        /// </summary>
        public const string CitOptionExpression = "cit_optexp";

        /// <summary>
        /// 커넥터의 cable direction 값을 저장합니다.
        /// </summary>
        public const string CitWireDirection = "cit_wire_direction";

        /// <summary>
        /// 엑셀표를 xml에 저장하는 용도로 사용됩니다. 표출력할 때의 조건이 될수 있습니다.
        /// ex) "wire_length" >= 100
        /// </summary>
        public const string TableExpression = "TableExpression";
        /// <summary>
        /// Its value has no cit_ prefix, so it can clash with an attribute of the same name in the
        /// xml, like TableExpression.
        /// </summary>
        public const string SymbolExpression = "SymbolExpression";
        #endregion

        #region 특정 부품에 한정된 데이터를 저장하기 위해 사용됩니다.
        /// <summary>
        /// Used for data of one specific part kind rather than for general or design-rule data.
        /// </summary>
        public const string BundleTape = "BundleTape";
        #endregion
    }
}
