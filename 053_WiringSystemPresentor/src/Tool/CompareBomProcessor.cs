using DevExpress.XtraSpreadsheet.Commands;
using MongoDB.Driver.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Tool
{
    public class CompareBomProcessor
    {
        #region Local Fields
        private string talrimexCadBomExcelPath;
        private string fenviVoBomExcelPath;
        private readonly List<string> TubeTypeList;

        private const string EXIT_CONDITION = "B";

        private const string ERROR_NOT_EXIST_INTERNAL_NUMBER = "InternalNumber가 존재하지 않음.(도면 확인)";
        private const string ERROR_NOT_EQUAL_DIM             = "Dim값이 다름.";
        private const string ERROR_NOT_EQUAL_QTY             = "Qty값이 다름.";
        private const string ERROR_NOT_EQUAL_DIMQTY          = "Dim, Qty값이 다름.";
        private const string CHANGE_CALCULATE_BUNDLE         = "계산식이 변경되어 InternalNumber가 다른 경우.";
        private const string ERROR_CONFIRM_EYE               = "도면 확인 절차 필요.";
        #endregion

        public CompareBomProcessor(string talrimexCadExcelpath, string fenviVoExcelpath)
        {
            talrimexCadBomExcelPath = talrimexCadExcelpath;
            fenviVoBomExcelPath = fenviVoExcelpath;
            TubeTypeList = new List<string>();
        }



        public List<CompareBomList> GetTalrimexCadBomData()
        {
            if (String.IsNullOrEmpty(talrimexCadBomExcelPath)) return null;

            ExcelUtil excelReader = new ExcelUtil();

            ExcelTable[] excelTables = excelReader.GetExcelTables(talrimexCadBomExcelPath);

            // This skips leading null sheets and uses the first loaded table. If every entry is
            // null, the index equals the array length and the lookup throws.
            var tableCnt = excelTables.TakeWhile(t => t == null).Count();
            ExcelTable table = excelTables[tableCnt];


            // The header is searched case-insensitively. If it is not found at all, the point
            // falls back to row 0, column 0.
            CellPoint point = GetHeaderPoint(table, "idno");

            List<CompareBomList> BomDataList = new List<CompareBomList>();

            // Fields are fixed offsets from the header column: +0 number, +1 Dim, +2 Qty, +3 Unit,
            // +9 Type. Every record must have at least Column+10 cells, and reading stops at the
            // first row whose +4 cell is exactly "B".
            for (int row = point.Row; row < table.Rows; row++) {
                string[] record = table.GetRecord(row);

                if ((String.Compare(record[point.Column + 4], EXIT_CONDITION) == 0)) {
                    //데이터의 마지막 표식이 있을 시 루프문을 빠져나간다.
                    break;
                }

                CompareBomList item = new CompareBomList() {
                    InternalNumber = record[point.Column + 0],
                    Dim            = record[point.Column + 1],
                    Qty            = record[point.Column + 2],
                    Unit           = record[point.Column + 3],
                    Type           = record[point.Column + 9]
                };
                BomDataList.Add(item);
            }
            return BomDataList;
        }



        public List<CompareBomList> GetyCadBomData()
        {
            if (String.IsNullOrEmpty(fenviVoBomExcelPath)) return null;

            ExcelUtil excelReader = new ExcelUtil();

            ExcelTable[] excelTables = excelReader.GetExcelTables(fenviVoBomExcelPath);

            var tableCnt = excelTables.TakeWhile(t => t == null).Count();
            ExcelTable table = excelTables[tableCnt];


            // This is the same layout and end marker as the TalrimexCAD sheet. Only the header text
            // that locates the columns differs.
            CellPoint point = GetHeaderPoint(table, "InternalNumber");

            List<CompareBomList> BomDataList = new List<CompareBomList>();

            for (int row = point.Row; row < table.Rows; row++) {
                string[] record = table.GetRecord(row);

                if ((String.Compare(record[point.Column + 4], EXIT_CONDITION) == 0)) {
                    //데이터의 마지막 표식이 있을 시 루프문을 빠져나간다.
                    break;
                }

                CompareBomList item = new CompareBomList() {
                    InternalNumber = record[point.Column + 0],
                    Dim            = record[point.Column + 1],
                    Qty            = record[point.Column + 2],
                    Unit           = record[point.Column + 3],
                    Type           = record[point.Column + 9]
                };
                BomDataList.Add(item);
            }
            return BomDataList;
        }

        /// <summary>
        /// Returns the first data row and the column of the header. A match in the table's field
        /// names gives row 0, meaning data starts at the first record. A match found inside the
        /// records gives the row after the one where the header was found.
        /// </summary>
        private CellPoint GetHeaderPoint(ExcelTable table, string header)
        {
            bool IsFind = false;
            bool IsFindRow = false;
            int row = 0;
            int column = 0;
            CellPoint point;

            for (int index = 0; index < table.Columns; index++) {
                string fieldName = table.GetFieldNames[index];
                if (String.Compare(fieldName, header, true) != 0)
                    continue;

                IsFind = true;
                column = index;
                break;
            }

            // This scans the records top to bottom and left to right, and stops at the first cell
            // equal to the header.
            if (!IsFind) {
                for (int rowindex = 0; rowindex < table.Rows; rowindex++) {
                    string[] rowRecord = table.GetRecord(rowindex);

                    for (int columnindex = 0; columnindex < rowRecord.Count(); columnindex++) {
                        string rowdata = rowRecord[columnindex];
                        if (String.Compare(rowdata, header, true) != 0)
                            continue;
                        row = rowindex + 1;
                        column = columnindex;
                        IsFindRow = true;
                        break;
                    }
                    if (IsFindRow)
                        break;
                }
            }
            point = new CellPoint(row, column);
            return point;
        }


        /// <summary>
        /// 각각의 InternalNumber를 비교한다.
        /// </summary>
        public List<CompareResultBomList> CompareResultDataFromTwoExcelData(List<CompareBomList> talrimexCadBomList, List<CompareBomList> fenviVoBomList)
        {
            // Returns null, not an empty list, when either side has no data. Callers must check
            // for null before using the result.
            if ((talrimexCadBomList == null) || (talrimexCadBomList.Count == 0)) return null;
            if ((fenviVoBomList    == null) || (fenviVoBomList.Count    == 0)) return null;

            List<CompareResultBomList> ResultBomList = new List<CompareResultBomList>();

            int CompareBomCount = talrimexCadBomList.Count;

            List<CompareResultBomList> fenviVoMissBomData = new List<CompareResultBomList>();

            for (int index = 0; index < CompareBomCount; index++) {

                // The match is an exact, case-sensitive string comparison on InternalNumber. Items
                // that exist only in fenviVo are never looked for, because the loop walks the
                // TalrimexCAD list only.
                bool IsContainyCad = fenviVoBomList.Exists(fenvivo => fenvivo.InternalNumber.Equals(
                                                                 talrimexCadBomList[index].InternalNumber));
                // 1. TalrimexCAD와 yCAD의 InternalNumber가 같지 않으면
                if (!IsContainyCad) {
                    // The TalrimexCAD item is listed with no error even though fenviVo lacks it. Any
                    // follow-up row is added after it.
                    ResultBomList.Add(GetCompareResultBomList(DIVISION.YURACAD,
                                                              talrimexCadBomList[index],
                                                              ""));

                    // Tape 계산식이 변경 되었는지 확인하는 루틴
                    if (talrimexCadBomList[index].Type.ToUpper().Equals("TAPE")) {
                        // Tape items whose numbers share everything but the last 6 characters are
                        // treated as the same item with a changed calculation. The prefix length
                        // comes from the TalrimexCAD number, and a number shorter than 6 characters
                        // is not checked.
                        if (talrimexCadBomList[index].InternalNumber.Length >= 6 &&
                            fenviVoBomList.Exists(fenvivo => fenvivo.InternalNumber.StartsWith(talrimexCadBomList[index].InternalNumber.Substring(0,talrimexCadBomList[index].InternalNumber.Length -6), StringComparison.Ordinal)
                                                                    )) {
                            var WhereSearchedyCadBomList = fenviVoBomList.Where(fenvivo => 
                                                                             fenvivo.InternalNumber.StartsWith(talrimexCadBomList[index].InternalNumber.Substring(0, talrimexCadBomList[index].InternalNumber.Length - 6), StringComparison.Ordinal)
                                                                                       );

                            // Among the fenviVo items with the same prefix, only those with the same
                            // Dim count as the renumbered tape. If there are none, a row asking
                            // for a check against the drawing is added instead.
                            var FinalyCadBomList = WhereSearchedyCadBomList.Where(fenvivo => fenvivo.Dim.Equals(talrimexCadBomList[index].Dim));

                            if (FinalyCadBomList.Count() == 0) {
                                ResultBomList.Add(GetCompareResultBomList(DIVISION.fenviVo, 
                                                                          null,
                                                                          ERROR_CONFIRM_EYE));
                            }
                            else {
                                // Matches are numbered from 1 in the comment text, for example
                                // "[변경] : 1)ABC123456(2) 2)ABC123789(4) ", with each quantity
                                // shown in parentheses.
                                int count = 1;
                                StringBuilder stb = new StringBuilder();
                                stb.Append("[변경] : ");
                                foreach (var Record in FinalyCadBomList) {
                                    stb.Append(count + ")" + Record.InternalNumber + "(" + Record.Qty + ") ");
                                    count++;
                                }

                                CompareResultBomList crBomList = new CompareResultBomList();
                                     crBomList.Div = DIVISION.fenviVo;
                                     // The explanation text goes in the InternalNumber column, so
                                     // the row reads as a note under the TalrimexCAD item above it
                                     // and not as a part.
                                     crBomList.InternalNumber = CHANGE_CALCULATE_BUNDLE;
                                     crBomList.Dim = "";
                                     crBomList.Qty = "";
                                     crBomList.Type = "";
                                     crBomList.Comments = stb.ToString();
                                ResultBomList.Add(crBomList);
                            }
                            
                        }
                    }
                    else {
                        // For a non-tape item missing from fenviVo, the missing-number error is
                        // written only when its Dim is "0". Any other Dim skips the error row, and
                        // only the TalrimexCAD row added above is reported.
                        if (!talrimexCadBomList[index].Dim.ToUpper().Equals("0"))
                            continue;
                        ResultBomList.Add(GetCompareResultBomList(DIVISION.fenviVo, 
                                                                  null,
                                                                  ERROR_NOT_EXIST_INTERNAL_NUMBER));
                    }
                    continue;
                }// end of if (!IsContainyCad) 체크 end

                //같다고 판단되면
                var Equalyuracad = fenviVoBomList.Where(fenviVo => fenviVo.InternalNumber.Equals(talrimexCadBomList[index].InternalNumber));
                // If fenviVo holds the same InternalNumber more than once, only the first match is
                // compared and the others are ignored.
                CompareBomList CompareBomListEqualyCad = Equalyuracad.First();

                // 2. Dim 값과 Qty 값이 모두 같으면
                if (talrimexCadBomList[index].Dim == CompareBomListEqualyCad.Dim &&
                    talrimexCadBomList[index].Qty == CompareBomListEqualyCad.Qty) {
                    // 1) 두개 다 리스트에 넣는다.
                    ResultBomList.Add(GetCompareResultBomList(DIVISION.YURACAD, 
                                                              talrimexCadBomList[index],
                                                              ""));
                    ResultBomList.Add(GetCompareResultBomList(DIVISION.fenviVo, 
                                                              CompareBomListEqualyCad,
                                                              ""));
                }
                // 3. Dim 값이 다르면
                if (talrimexCadBomList[index].Dim != CompareBomListEqualyCad.Dim &&
                    talrimexCadBomList[index].Qty == CompareBomListEqualyCad.Qty) {
                    // 1) 두 개다 리스트에 넣는다. - 하지만 에러코드에 Dim 이 다르다는 코드를 넣는다.
                    ResultBomList.Add(GetCompareResultBomList(DIVISION.YURACAD, 
                                                              talrimexCadBomList[index],
                                                              ""));
                    ResultBomList.Add(GetCompareResultBomList(DIVISION.fenviVo,
                                                              CompareBomListEqualyCad,
                                                              ERROR_NOT_EQUAL_DIM));
                }
                // 4. Qty 값이 다르면
                if (talrimexCadBomList[index].Dim == CompareBomListEqualyCad.Dim &&
                    talrimexCadBomList[index].Qty != CompareBomListEqualyCad.Qty) {
                    // 1) 두 개다 리스트에 넣는다. - 하지만 에러코드에 Qty 값이 다르다는 코드를 넣는다.
                    ResultBomList.Add(GetCompareResultBomList(DIVISION.YURACAD, 
                                                              talrimexCadBomList[index],
                                                              ""));
                    ResultBomList.Add(GetCompareResultBomList(DIVISION.fenviVo,
                                                              CompareBomListEqualyCad,
                                                              ERROR_NOT_EQUAL_QTY));
                }
                // 5. Dim 값과 Qty 값이 모두 다르면
                if (talrimexCadBomList[index].Dim != CompareBomListEqualyCad.Dim &&
                    talrimexCadBomList[index].Qty != CompareBomListEqualyCad.Qty) {
                    // 1) 두 개다 리스트에 넣는다. - 하지만 에러코드에 Dim값과 Qty 값이 다르다는 코드를 넣는다.
                    ResultBomList.Add(GetCompareResultBomList(DIVISION.YURACAD, 
                                                              talrimexCadBomList[index],
                                                              ""));
                    ResultBomList.Add(GetCompareResultBomList(DIVISION.fenviVo,
                                                              CompareBomListEqualyCad,
                                                              ERROR_NOT_EQUAL_DIMQTY));
                }
            }
            // This list is never filled, so nothing is appended here.
            ResultBomList.AddRange(fenviVoMissBomData);
            return ResultBomList;
        }

        /// <summary>
        /// A null item yields a row with empty number, Dim, Qty and Type. This is used for rows
        /// that carry only an error message.
        /// </summary>
        private CompareResultBomList GetCompareResultBomList(DIVISION div, CompareBomList cb, string ErrorCode)
        {
            CompareResultBomList BomList = new CompareResultBomList();
                                 BomList = new CompareResultBomList(div,
                                                                    (cb == null) ? "" : cb.InternalNumber,
                                                                    (cb == null)? "" : cb.Dim,
                                                                    (cb == null) ? "" : cb.Qty,
                                                                    (cb == null) ? "" : cb.Type,
                                                                    ErrorCode);
            return BomList;
        }
    }
}
