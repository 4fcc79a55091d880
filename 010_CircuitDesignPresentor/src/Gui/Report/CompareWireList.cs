/*
 * Reads wire lists from the first sheet of an Excel workbook into per-harness lists, then compares
 * two such maps wire by wire to build report rows with difference messages. GetWireData scans rows
 * until the first absent row. A "WIRE" header in column 1 opens a data block, and a row with no
 * column-1 cell closes it. Each data row yields one WireData per comma-separated harness. Do pairs
 * the CHS map against the CadVisor map by harness and wire name, and GetComment picks one message
 * per matched pair. CellText and NumericVal turn absent cells into empty text or zero.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace CircuitDesignPresentor.Gui.Report
{
    public class CompareWireList
    {
        private const string WIRE_COL_NAME = "WIRE";
        /// <summary>
        /// Zero-based column positions of a data row: harness in column 0 (A), wire name in column
        /// 1 (B), through the application code in column 11 (L). Column 1 is also where the "WIRE"
        /// header is looked for.
        /// </summary>
        private const int ColIdxHarn = 0;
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
        
        public Dictionary<string, List<WireData>> GetWireData(string excelPath)
        {
            // A null or empty path yields null rather than an empty map, and Do returns null when
            // given it.
            if (string.IsNullOrEmpty(excelPath)) return null;

            string ext = Path.GetExtension(excelPath);
            var retMap = new Dictionary<string, List<WireData>>();
            // Keys are wire name joined to harness, so only the first row for a given wire and
            // harness pair is kept.
            var valChkMap = new Dictionary<string, string>();
            using (FileStream fs = new FileStream(excelPath, FileMode.Open, FileAccess.Read))  
            {
                // The extension picks the workbook format; see Workbook.
                IWorkbook wb = Workbook(fs, ext);  
                var sheet = wb.GetSheetAt(0);

                // Caps the scan at 1,048,576 rows, the row count of an .xlsx sheet.
                int row_max = 1048576; // NPOI
                bool wire_header_found = false;
                
                var rRow = 0;
                while (rRow < row_max)
                {
                    var row = sheet.GetRow(rRow);
                    // Scanning ends at the first row absent from the sheet, so data after such a
                    // gap is never read.
                    if (row == null)
                    {
                        break;
                    }
                    var rowStr = row.GetCell(1);
                    if (rowStr == null)
                    {
                        // A row with no column-1 cell ends the current block; rows after it are
                        // skipped until another "WIRE" header row appears.
                        wire_header_found = false;
                    }
                    else
                    {
                        string chk = rowStr.StringCellValue;

                        // The header row itself is not read as data; only the rows after it are.
                        if (!wire_header_found && BoolQueries.ExactMatch(WIRE_COL_NAME, chk, false))/*값이 WIRE 면 wire_header_found 값이 true 가 된다 */
                            wire_header_found = true;
                        else if (wire_header_found)
                        {
                            string wireName     = CellText(row.GetCell(ColIdxName));       //WIRE
                            string harnString   = CellText(row.GetCell(ColIdxHarn));       //DEST_HARN

                            // No trimming is done: "A,B" gives "A" and "B", "A, B" gives "A" and "
                            // B", and an empty cell gives a single "" harness.
                            string[] arrHarn = harnString.Split(',');


                            for (var i = 0; i < arrHarn.Length; i++)
                            {
                                var harn = arrHarn[i];

                                // Rows with an empty wire name are dropped, and a repeat of an
                                // already seen wire and harness pair is ignored.
                                if (string.IsNullOrEmpty(wireName) || valChkMap.ContainsKey(wireName + harn))
                                    continue;

                                if (!wire_header_found)
                                    continue;
                            
                                string color        = CellText(row.GetCell(ColIdxColor));     //COL
                                string csa          = CellText(row.GetCell(ColIdxCSA));       //SQUA
                                string material     = CellText(row.GetCell(ColIdxMaterial));  //MAT
                                string fromConn     = CellText(row.GetCell(ColIdxFromConn));  //FROM_CONNECTOR
                                // Pins go through NumericVal, so a numeric 12 and the text "12"
                                // both end up as "12", while a missing or non-numeric cell ends up
                                // as "0".
                                double fromPinId    = NumericVal(row.GetCell(ColIdxFromPin));       //PIN_ID1
                                string fromT1       = CellText(row.GetCell(ColIdxFromT1));    //T1
                                string toConn       = CellText(row.GetCell(ColIdxToConn));    //TO_CONNECTOR
                                double toPinId      = NumericVal(row.GetCell(ColIdxToPin));         //PIN_ID2
                                string toT1           = CellText(row.GetCell(ColIdxToT1));    //T2
                                string appCode      = CellText(row.GetCell(ColIdxAppCode));   //APPCODE
                                
                                if (!string.IsNullOrEmpty(appCode))
                                {
                                    // Brackets are stripped so "[A1]" compares equal to "A1".
                                    appCode = appCode.Replace("[", "");
                                    appCode = appCode.Replace("]", "");
                                }
                                
                                var wd = new WireData()
                                    {
                                        HARN = harn,
                                        WIRE = wireName,
                                        SQUA = csa,
                                        COL = color,
                                        MAT = material,
                                        FROM_CONNECTOR = fromConn,
                                        PIN_ID1 = fromPinId.ToString(),
                                        T1 = fromT1,
                                        TO_CONNECTOR = toConn,
                                        PIN_ID2 = toPinId.ToString(),
                                        T2 = toT1,
                                        APPCODE = appCode,
                                    };

                                // Wires are grouped under their harness; one row listing two
                                // harnesses adds a WireData to each list.
                                if (retMap.ContainsKey(harn))
                                    retMap[harn].Add(wd);
                                else
                                    retMap.Add(harn, new List<WireData>() { wd });

                                valChkMap.Add(wireName + harn, wireName + harn);
                            }
                        }
                    }
                    rRow++;
                }
            }

            return retMap;
        }

        /// <summary>
        /// Copies every field of a wire into a report row and sets its Comments to the given text.
        /// </summary>
        CompareResult GetCompareResult(WireData wd, string comment)
        {
            return new CompareResult()
            {
                Harn = wd.HARN,
                Wire = wd.WIRE,
                SQUA = wd.SQUA.ToString(),
                MAT = wd.MAT,
                COL = wd.COL,
                FROM_CONNECTOR = wd.FROM_CONNECTOR,
                PIN_ID1 = wd.PIN_ID1,
                T1 = wd.T1,
                TO_CONNECTOR = wd.TO_CONNECTOR,
                PIN_ID2 = wd.PIN_ID2,
                T2 = wd.T2,
                APPCODE = wd.APPCODE,
                Comments = comment,
            };
        }

        /// <summary>
        /// Returns null if either map is null. Otherwise it walks only the harnesses present in
        /// both maps and emits rows in two groups: first every matched pair, then every unmatched
        /// CHS wire. Wires that exist only in the CadVisor map are never reported.
        /// </summary>
        public List<CompareResult> Do(Dictionary<string, List<WireData>> chsDataMap, Dictionary<string, List<WireData>> cadvisorDataMap)
        {
            if (chsDataMap == null) return null;
            if (cadvisorDataMap == null) return null;

            var retLst = new List<CompareResult>();
            var missLst = new List<WireData>();

            foreach (var harnKey in chsDataMap.Keys)
            {
                //CADVISOR에 하네스가 없는 데이터를 체크하는것은 의미 없음
                if (!cadvisorDataMap.ContainsKey(harnKey)) continue;

                var cvLst = cadvisorDataMap[harnKey];
                foreach (var chsWd in chsDataMap[harnKey])
                {
                    // CADVISOR에서 매칭되는 데이터
                    var cvWd = cvLst.Find(cv => cv.WIRE == chsWd.WIRE && cv.HARN == chsWd.HARN);

                    if (cvWd == null) missLst.Add(chsWd);
                    else
                    {
                        // Each pair is written as two adjacent rows: the CHS row with an empty
                        // comment, then the CadVisor row carrying the difference message.
                        retLst.Add(GetCompareResult(chsWd, ""));
                        var cmprRes = GetCompareResult(cvWd, "");
                        cmprRes.Comments = GetComment(chsWd, cvWd);
                        retLst.Add(cmprRes);
                    }
                }
            }
            
            // Unmatched CHS wires come after all pairs, each tagged with the missing-wire message.
            foreach( var d in missLst) retLst.Add(GetCompareResult(d, Msg.MISS_WIRE));

            return retLst;
        }

        /// <summary>
        /// Returns at most one message, and "" when no check finds a difference. The first field
        /// check that fails sets a message; the connector checks below then overwrite it whenever
        /// they find a difference. For example, a color mismatch together with a pin mismatch is
        /// reported only as the pin message.
        /// </summary>
        private string GetComment(WireData chsWd, WireData cadvisorWd)
        {
            string ret = "";

            // Fields are checked in priority order, and only the first difference is kept:
            // harness, material, CSA, color, then option.
            if (chsWd.HARN != cadvisorWd.HARN)
                ret = Msg.DIFF_HARNESSCODE;
            else if (chsWd.MAT != cadvisorWd.MAT)
                ret = Msg.DIFF_MAT;
            else if (chsWd.SQUA != cadvisorWd.SQUA)
                ret = Msg.DIFF_CSA;
            else if (chsWd.COL != cadvisorWd.COL)
                ret = Msg.DIFF_COLOR;
            else if (chsWd.APPCODE != cadvisorWd.APPCODE)
                ret = Msg.DIFF_OPTION;

            // The CHS wire starts at a connector that is both ends of the CadVisor wire. It passes
            // if either CHS pin matches either CadVisor pin.
            if (chsWd.FROM_CONNECTOR == cadvisorWd.FROM_CONNECTOR && chsWd.FROM_CONNECTOR == cadvisorWd.TO_CONNECTOR)
            {
                if (chsWd.PIN_ID1 == cadvisorWd.PIN_ID1 || chsWd.PIN_ID1 == cadvisorWd.PIN_ID2)
                {
                    ;
                    //do nothing
                }
                else if (chsWd.PIN_ID2 == cadvisorWd.PIN_ID1 || chsWd.PIN_ID2 == cadvisorWd.PIN_ID2)
                {
                    ;
                    //do nothing
                }
                else
                    ret = Msg.DIFF_PIN_NAME;
            }
            else if (chsWd.FROM_CONNECTOR == cadvisorWd.FROM_CONNECTOR)
            {
                // The same from-end matched: pins are compared first. A connector name containing
                // ';' or ':' gets the splice-specific pin message instead of the generic one.
                if (chsWd.PIN_ID1 != cadvisorWd.PIN_ID1)
                {
                    ret = (chsWd.FROM_CONNECTOR.IndexOf(';') != -1 || chsWd.FROM_CONNECTOR.IndexOf(':') != -1) ? "Splice안의 핀 번호가 틀립니다 (CHS = P0 또는 P1 / CadVisor = PIN1)" : Msg.DIFF_PIN_NAME;
                }
                else
                {
                    // Terminal plating is checked only when the pins agree.
                    if(chsWd.T1 != cadvisorWd.T1) ret = Msg.DIFF_PLATE;
                }
            }
            else if (chsWd.FROM_CONNECTOR == cadvisorWd.TO_CONNECTOR)
            {
                // The CHS start matches the CadVisor end, so the wire runs the other way and
                // PIN_ID1/T1 are checked against PIN_ID2/T2.
                if (chsWd.PIN_ID1 != cadvisorWd.PIN_ID2)
                {
                    ret = (chsWd.FROM_CONNECTOR.IndexOf(';') != -1 || chsWd.FROM_CONNECTOR.IndexOf(':') != -1) ? "Splice안의 핀 번호가 틀립니다 (CHS = P0 또는 P1 / CadVisor = PIN1)" : Msg.DIFF_PIN_NAME;
                }
                else
                {
                    if (chsWd.T1 != cadvisorWd.T2) ret = Msg.DIFF_PLATE;
                }
            }
            else if (chsWd.FROM_CONNECTOR != cadvisorWd.FROM_CONNECTOR && chsWd.FROM_CONNECTOR != cadvisorWd.TO_CONNECTOR)
                ret = Msg.DIFF_CONN_NAME;

            return ret;
        }

        private IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            // The comparison is case-sensitive, so only a lowercase ".xls" opens as HSSF; ".XLS",
            // ".xlsx" or any other extension opens as XSSF.
            if (fileExtension.Equals(".xls"))
                return new HSSFWorkbook(fs);
            else
                return new XSSFWorkbook(fs);
        }

        private string CellText(ICell cell)
        {
            // An absent cell reads as empty text and a numeric cell as its number's text.
            if (cell == null) return "";
            if (cell.CellType == CellType.Numeric) return cell.NumericCellValue.ToString();
            return cell.StringCellValue;
        }

        /// <summary>
        /// Returns 0 for a missing cell, the stored value for a numeric cell, and otherwise parses
        /// the cell text.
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
                var val = cell.StringCellValue;
                var num = 0.0;
                // A failed parse leaves num at 0, so "P1" yields 0.
                Double.TryParse(val, out num);
                return num;
            }
        }
    }
}
