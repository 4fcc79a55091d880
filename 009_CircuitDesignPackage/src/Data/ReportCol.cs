using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class ReportCol
    {
        /// <summary>
        /// Wire List 보고서
        /// </summary>
        public const string WireList = "WireList";
        /// <summary>
        /// Wire List With Device 보고서
        /// </summary>
        public const string WireListWithDevice = "WireListWithDevice";
        /// <summary>
        /// Connector List 보고서
        /// </summary>
        public const string ConnectorList = "ConnectorList";
        /// <summary>
        /// Option List 보고서
        /// </summary>
        public const string OptionList = "OptionList";
        /// <summary>
        /// Symbol Drawing 보고서
        /// </summary>
        public const string SymbolDrawing = "SymbolDrawing";
        /// <summary>
        /// Part Number List 보고서
        /// </summary>
        public const string PartNumberList = "PartNumberList";
        /// <summary>
        /// Net List 보고서
        /// </summary>
        public const string NetList = "NetList";
        /// <summary>
        /// Bom List 보고서
        /// </summary>
        public const string BomList = "BomList";
        /// <summary>
        /// Wiring Table 보고서
        /// </summary>
        public const string WiringTable = "WiringTable";
        /// <summary>
        /// Option List 사용자 정의 열 삽입
        /// </summary>
        public const string CustomInsert = "[Insert]";
        /// <summary>
        /// Option List 사용자 정의 열 ERP
        /// </summary>
        public const string CustomErp = "[Erp]";
        /// <summary>
        /// Option List 사용자 정의 열 참조
        /// </summary>
        public const string CustomReference = "[Reference]";

    }
}
