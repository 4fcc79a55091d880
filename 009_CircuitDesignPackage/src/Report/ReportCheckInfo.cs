using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Report Check Option 정보
    /// </summary>
    public class ReportCheckInfo
    {
        /// <summary>
        /// Wire List 조회 여부
        /// </summary>
        public bool executeWireList { get; set; }

        /// <summary>
        /// Rev Connection List 조회 여부
        /// </summary>
        public bool executeConnList { get; set; }

        /// <summary>
        /// Option List 조회 여부
        /// </summary>
        public bool executeOptionList { get; set; }

        /// <summary>
        /// Symbol Drawing 조회 여부
        /// </summary>
        public bool executeSymbolDraw { get; set; }

        /// <summary>
        /// cBom 조회 여부
        /// </summary>
        public bool executeBomReport { get; set; }

        /// <summary>
        /// Wire BOM 조회 여부
        /// </summary>
        public bool executeWireReport { get; set; }

        /// <summary>
        /// 기존 모든 리포트 조회
        /// </summary>
        /// <param name="wirelist"></param>
        /// <param name="connlist"></param>
        /// <param name="optionlist"></param>
        /// <param name="symbolDrawing"></param>
        public ReportCheckInfo(bool wirelist, bool connlist, bool optionlist, bool symbolDrawing)
        {
            // Every flag must be set in both constructors, so a report run enables either the
            // older list reports or the BOM reports, never both groups at once.
            executeWireList = wirelist;
            executeConnList = connlist;
            executeOptionList = optionlist;
            executeSymbolDraw = symbolDrawing;
            // BOM and wire BOM reports stay off here; use the two-argument constructor to request
            // them.
            executeBomReport = false;
            executeWireReport = false;
        }

        /// <summary>
        /// cBom, Wire Bom 리포트 조회
        /// </summary>
        /// <param name="bomReport"></param>
        /// <param name="wireReport"></param>
        public ReportCheckInfo(bool bomReport, bool wireReport)
        {
            // The four list reports are forced off so that a BOM-only run skips the wire,
            // connection, option and symbol queries.
            executeWireList = false;
            executeConnList = false;
            executeOptionList = false;
            executeSymbolDraw = false;
            executeBomReport = bomReport;
            executeWireReport = wireReport;
        }
    }
}
