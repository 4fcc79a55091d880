/*
 * Reads wire rows from the first sheet of an Excel workbook into lists grouped by harness code,
 * and compares two such maps wire by wire to produce result rows whose comment names a detected
 * difference. GetWireData looks for a header row whose column 1 text matches "WIRE" and reads the
 * rows after it as data until a row has no cell in that column. A harness cell may hold several
 * comma-separated codes, so one row can yield one record per code. Do pairs records by harness
 * code and wire name and uses GetComment to describe each pair. Unmatched records from the first
 * map are appended at the end as missing.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.Connector; (no file declares this namespace)
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Utils; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using NetDataPkg;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Report
{
    public class CompareWireList
    {
        private const string WIRE_COL_NAME = "WIRE";
        // CHS
        private const int ColIdxHarn = 0;
        /// <summary>
        /// Zero-based column positions of the fields in a data row. ColIdxName is also the column
        /// that GetWireData checks for the header and for the end of a block.
        /// </summary>
        private const int ColIdxName = 1;
        private const int ColIdxCSA = 2;
        private const int ColIdxColor = 3;
        private const int ColIdxMaterial = 4;
        private const int ColIdxFromConn = 5;
        private const int ColIdxFromPin = 6;
        private const int ColIdxFromT1 = 7;
        private const int ColIdxToConn = 8;
        private const int ColIdxToPin = 9;
        private const int ColIdxToT1 = 10;
        private const int ColIdxAppCode = 11;

        public CompareWireList()
        {

        }

        /// <summary>
        /// Returns null for a null or empty path. Otherwise it returns a map from harness code to
        /// that code's wire records. A wire name repeated under the same harness code keeps only
        /// its first row.
        /// </summary>
        public Dictionary<string, List<WireData>> GetWireData(string excelPath)
        {
            if (string.IsNullOrEmpty(excelPath))
                return null;

            string extension = System.IO.Path.GetExtension(excelPath);
            Dictionary<string, List<WireData>> wireMap = new Dictionary<string, List<WireData>>();
            Dictionary<string, string> nameMap = new Dictionary<string, string>();
            using (System.IO.FileStream stream = new System.IO.FileStream(excelPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                IWorkbook workbook = Workbook(stream, extension);
                ISheet worksheet = workbook.GetSheetAt(0);
                // This is only an upper bound equal to the xlsx row limit. The loop really stops
                // at the first row index the sheet has no row for, so rows after such a gap are
                // never read.
                int nRow = 1048576; // excel 최대 row수
                bool rowNameStart = false;
                for (int row = 0; row < nRow; ++row)
                {
                    IRow r = worksheet.GetRow(row);
                    if (r == null)
                        break;

                    // A row without a name cell ends the current data block. Rows are then skipped
                    // until another header row is found.
                    ICell cellWireName = r.GetCell(1);
                    if (cellWireName == null)
                    {
                        rowNameStart = false;
                        continue;
                    }

                    string cellVal = cellWireName.StringCellValue;

                    // The header row itself is not data, so it only switches reading on.
                    if (rowNameStart == false && BoolQueries.ExactMatch(WIRE_COL_NAME, cellVal, false))
                    {
                        rowNameStart = true;
                        continue;
                    }        
                    if (!rowNameStart)
                        continue;

                    string wire = CellText(r.GetCell(ColIdxName));
                    string halrCode = CellText(r.GetCell(ColIdxHarn));
                    // For example, "A1,B2" gives the codes "A1" and "B2", and the row is stored
                    // once under each. Spaces are not trimmed, so "A1, B2" gives " B2".
                    string[] halnCodes = halrCode.Split(',');

                    foreach (string code in halnCodes)
                    {
                        if (string.IsNullOrEmpty(wire))
                            continue;
                        // The wire name joined with the code is the duplicate key. For example, a
                        // second W5 row under code A is skipped.
                        if (nameMap.ContainsKey(wire + code))
                            continue;

                        string col = CellText(r.GetCell(ColIdxColor));
                        string squa = CellText(r.GetCell(ColIdxCSA));
                        string mat = CellText(r.GetCell(ColIdxMaterial));
                        string fromConn = CellText(r.GetCell(ColIdxFromConn));
                        // Pins are read as numbers and stored as text through double.ToString, so
                        // a cell holding 3 becomes "3". A missing or unparsable pin cell becomes
                        // "0".
                        double fromPin = NumericVal(r.GetCell(ColIdxFromPin));
                        string t1 = CellText(r.GetCell(ColIdxFromT1));
                        string toConn = CellText(r.GetCell(ColIdxToConn));
                        double toPin = NumericVal(r.GetCell(ColIdxToPin));
                        string t2 = CellText(r.GetCell(ColIdxToT1));
                        string appCode = CellText(r.GetCell(ColIdxAppCode));
                        // Square brackets are removed, so "[OPT1]" is stored as "OPT1".
                        if (!string.IsNullOrEmpty(appCode))
                        {
                            appCode = appCode.Replace("[", "");
                            appCode = appCode.Replace("]", "");
                        }

                        WireData wd = new WireData()
                        {
                            HARN = code,
                            WIRE = wire,
                            SQUA = squa,
                            COL = col,
                            MAT = mat,
                            FROM_CONNECTOR = fromConn,
                            PIN_ID1 = fromPin.ToString(),
                            T1 = t1,
                            TO_CONNECTOR = toConn,
                            PIN_ID2 = toPin.ToString(),
                            T2 = t2,
                            APPCODE = appCode
                        };

                        // Records are grouped under each harness code in row order.
                        if (wireMap.ContainsKey(code))
                            wireMap[code].Add(wd);
                        else
                            wireMap.Add(code, new List<WireData>() { wd });

                        nameMap.Add(wire + code, wire + code);
                    }
                }
            }
            return wireMap;
        }
        /// <summary>
        /// Copies every field of the record into a new result row and attaches the given comment.
        /// </summary>
        private CompareResult GetCompareResult(WireData wd, string comment)
        {
            CompareResult compare = new CompareResult();
            compare.Harn = wd.HARN;
            compare.Wire = wd.WIRE;
            compare.SQUA = wd.SQUA.ToString();
            compare.MAT = wd.MAT;
            compare.COL = wd.COL;
            compare.FROM_CONNECTOR = wd.FROM_CONNECTOR;
            compare.PIN_ID1 = wd.PIN_ID1;
            compare.T1 = wd.T1;
            compare.TO_CONNECTOR = wd.TO_CONNECTOR;
            compare.PIN_ID2 = wd.PIN_ID2;
            compare.T2 = wd.T2;
            compare.APPCODE = wd.APPCODE;
            compare.Comments = comment;
            return compare;
        }
        /// <summary>
        /// Returns null if either map is null. Each matched wire produces two consecutive rows: the
        /// first-map record with an empty comment, then the second-map record carrying the comment
        /// from GetComment. Harness codes found only in the second map, and second-map wires with
        /// no first-map counterpart, are not reported.
        /// </summary>
        public List<CompareResult> Do(
            Dictionary<string, List<WireData>> chsDataMap,
            Dictionary<string, List<WireData>> cadvisorDataMap)
        {
            if (chsDataMap == null)
                return null;

            if (cadvisorDataMap == null)
                return null;

            List<CompareResult> compareResultList = new List<CompareResult>();
            List<WireData> errWireDataList = new List<WireData>();
            foreach (string harnCode in chsDataMap.Keys)
            {
                // A harness code missing from the second map is skipped entirely, so its wires are
                // not listed as missing either.
                if (!cadvisorDataMap.ContainsKey(harnCode))
                    continue;

                List<WireData> wireDataList = cadvisorDataMap[harnCode];
                foreach (var chsWd in chsDataMap[harnCode])
                {
                    // Find returns the first record that matches. When both maps come from
                    // GetWireData, HARN already equals the key, so the match effectively rests on
                    // the wire name alone.
                    WireData wd = wireDataList.Find(cv => cv.WIRE == chsWd.WIRE && cv.HARN == chsWd.HARN);
                    if (wd == null)
                    {
                        errWireDataList.Add(chsWd);
                        continue;
                    }

                    compareResultList.Add(GetCompareResult(chsWd, ""));

                    CompareResult compare = GetCompareResult(wd, "");
                    compare.Comments = GetComment(chsWd, wd);
                    compareResultList.Add(compare);
                }
            }

            foreach (WireData err in errWireDataList)
                compareResultList.Add(GetCompareResult(err, Msg.MISS_WIRE));

            return compareResultList;
        }
        /// <summary>
        /// The attribute chain records only the first difference among harness, material, CSA,
        /// color and option. The connector and pin checks that follow can overwrite it, so the last
        /// failing check decides the result. For example, if both the material and a pin differ,
        /// the pin message is returned.
        /// </summary>
        private string GetComment(WireData chsWd, WireData cadvisorWd)
        {
            string comment = "";

            if (chsWd.HARN != cadvisorWd.HARN)
                comment = Msg.DIFF_HARNESSCODE;
            else if (chsWd.MAT != cadvisorWd.MAT)
                comment = Msg.DIFF_MAT;
            else if (chsWd.SQUA != cadvisorWd.SQUA)
                comment = Msg.DIFF_CSA;
            else if (chsWd.COL != cadvisorWd.COL)
                comment = Msg.DIFF_COLOR;
            else if (chsWd.APPCODE != cadvisorWd.APPCODE)
                comment = Msg.DIFF_OPTION;

            // This is true when both ends of the second-map wire sit on the first-map
            // from-connector. The first-map to-connector is not consulted here.
            bool loopBack = chsWd.FROM_CONNECTOR == cadvisorWd.FROM_CONNECTOR &&
                chsWd.FROM_CONNECTOR == cadvisorWd.TO_CONNECTOR;
            if (loopBack)
            {
                // For a loop-back wire, a pin message appears only if neither first-map pin
                // matches either second-map pin. For example, first-map pins 1,2 against
                // second-map pins 2,5 give no message, because "2" matches.
                if (chsWd.PIN_ID1 == cadvisorWd.PIN_ID1 ||
                    chsWd.PIN_ID1 == cadvisorWd.PIN_ID2)
                {
                    // nothing
                }
                else
                {
                    if (chsWd.PIN_ID2 != cadvisorWd.PIN_ID1 &&
                        chsWd.PIN_ID2 != cadvisorWd.PIN_ID2)
                    {
                        comment = Msg.DIFF_PIN_NAME;
                    }
                }
            }
            else if (chsWd.FROM_CONNECTOR == cadvisorWd.FROM_CONNECTOR)
            {
                // The pin on the matching end is compared, then T1 if the pins agree. A connector
                // name containing ';' or ':' gets the fixed splice message instead of
                // DIFF_PIN_NAME.
                if (chsWd.PIN_ID1 != cadvisorWd.PIN_ID1)
                    comment = chsWd.FROM_CONNECTOR.IndexOf(';') != -1 || chsWd.FROM_CONNECTOR.IndexOf(':') != -1 ?
                        "Splice안의 핀 번호가 틀립니다 (CHS = P0 또는 P1 / CadVisor = PIN1)" :
                        Msg.DIFF_PIN_NAME;
                else if (chsWd.T1 != cadvisorWd.T1)
                    comment = Msg.DIFF_PLATE;
            }
            else if (chsWd.FROM_CONNECTOR == cadvisorWd.TO_CONNECTOR)
            {
                // This handles the reversed orientation: the first-map from end is checked against
                // the second-map to end, so PIN_ID1 is compared with PIN_ID2 and T1 with T2.
                if (chsWd.PIN_ID1 != cadvisorWd.PIN_ID2)
                    comment = chsWd.FROM_CONNECTOR.IndexOf(';') != -1 || chsWd.FROM_CONNECTOR.IndexOf(':') != -1 ?
                        "Splice안의 핀 번호가 틀립니다 (CHS = P0 또는 P1 / CadVisor = PIN1)" :
                        Msg.DIFF_PIN_NAME;
                else if (chsWd.T1 != cadvisorWd.T2)
                    comment = Msg.DIFF_PLATE;
            }
            // The to end is checked only when the from-connector is found on some end of the
            // second record. If it is not found, DIFF_CONN_NAME is set and the to end is not
            // examined.
            if (loopBack)
            {
                // A loop-back wire had both pins checked above.
            }
            else if (chsWd.FROM_CONNECTOR != cadvisorWd.FROM_CONNECTOR &&
                       chsWd.FROM_CONNECTOR != cadvisorWd.TO_CONNECTOR)
                comment = Msg.DIFF_CONN_NAME;
            else if (chsWd.TO_CONNECTOR == cadvisorWd.FROM_CONNECTOR)
            {
                // This mirrors the from-end checks for the first-map to end, in both orientations.
                // If the to-connector is on neither end of the second record, DIFF_CONN_NAME is
                // set.
                if (chsWd.PIN_ID2 != cadvisorWd.PIN_ID1)
                    comment = chsWd.FROM_CONNECTOR.IndexOf(';') != -1 || chsWd.FROM_CONNECTOR.IndexOf(':') != -1 ?
                        "Splice안의 핀 번호가 틀립니다 (CHS = P0 또는 P1 / CadVisor = PIN1)" :
                        Msg.DIFF_PIN_NAME;
                else if (chsWd.T2 != cadvisorWd.T1)
                    comment = Msg.DIFF_PLATE;
            }
            else if (chsWd.TO_CONNECTOR == cadvisorWd.TO_CONNECTOR)
            {
                if (chsWd.PIN_ID2 != cadvisorWd.PIN_ID2)
                    comment = chsWd.FROM_CONNECTOR.IndexOf(';') != -1 || chsWd.FROM_CONNECTOR.IndexOf(':') != -1 ?
                        "Splice안의 핀 번호가 틀립니다 (CHS = P0 또는 P1 / CadVisor = PIN1)" :
                        Msg.DIFF_PIN_NAME;
                else if (chsWd.T2 != cadvisorWd.T2)
                    comment = Msg.DIFF_PLATE;
            }
            else if (chsWd.TO_CONNECTOR != cadvisorWd.FROM_CONNECTOR &&
                     chsWd.TO_CONNECTOR != cadvisorWd.TO_CONNECTOR)
                comment = Msg.DIFF_CONN_NAME;

            // An empty string means no checked field differed.
            return comment;
        }
        /// <summary>
        /// Excel를 읽어서 데이터 반환.
        /// </summary>
        private IWorkbook Workbook(System.IO.FileStream fs,string fileExtension)
        {
            // ".xls", in any case, opens as the old binary format. Every other extension is
            // opened as xlsx.
            if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                return new NPOI.HSSF.UserModel.HSSFWorkbook(fs);
            else
                return new XSSFWorkbook(fs);
        }
        /// <summary>
        /// A missing cell gives "". A numeric cell gives the text of its double value, so 12
        /// becomes "12". Any other cell type is read as a string.
        /// </summary>
        private string CellText(ICell cell)
        {
            if (cell == null)
                return "";
            if (cell.CellType == CellType.Numeric)
                return cell.NumericCellValue.ToString();
            return cell.StringCellValue;
        }
        /// <summary>
        /// A missing cell gives 0. Text is parsed with double.TryParse, which leaves 0 on failure,
        /// so "12" gives 12 and "A3" gives 0.
        /// </summary>
        private double NumericVal(ICell cell)
        {
            if (cell == null)
            {
                return 0;
            }
            if (cell.CellType == CellType.Numeric)
            {
                return cell.NumericCellValue;
            }
            else
            {
                string val = cell.StringCellValue;
                double result = 0;
                double.TryParse(val, out result);
                return result;
            }
        }
    }
}
