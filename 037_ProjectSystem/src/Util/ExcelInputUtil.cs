/*
 * Reads part-number lists from Excel workbooks into PartNumber objects, each holding a part
 * number, a description and a map of option names to selected flags. GetPartListData handles
 * workbooks with several tables: it finds a "P/NO" then "P/NAME" header pair with GetHeaderPoiont,
 * parses the rows below it with GetPartListFromOnePoint and merges the sheets whose option sets
 * agree. A workbook with exactly one table goes to XlsReadPartNumberList, which also accepts a
 * "P/NO" … "CIRCUIT" layout and parses through GetRecordPartList. Problems are shown in a message
 * box or error form, and the method then returns null.
 */
using CircuitDesignPackage.Manager.List;
using CircuitDesignPackage.Option;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Gui.Report;
using DevExpress.XtraEditors;
using ProjectSystem.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevEditors = DevExpress.XtraEditors;

namespace ProjectSystem.Util
{
    /// <summary>
    /// The class has only static members and no fields, so nothing is shared between calls, and the
    /// one-table path loads the workbook a second time.
    /// </summary>
    public class ExcelInputUtil
    {
        #region 헤더 탐색

        /// <summary>
        /// Returns the header cell position, with row -1 meaning the field-name row and null
        /// meaning no match. Field names are searched first and accept any name that starts with
        /// pnoCell, while data rows need an exact case-insensitive match; either way, the next cell
        /// must equal pnameCell. For example, field names "P/NO.", "P/NAME" give (-1, 0), and
        /// record 3 holding "x", "p/no", "p/name" gives (3, 1).
        /// </summary>
        private static CellPoint GetHeaderPoiont(ExcelTable table, string pnoCell, string pnameCell)
        {
            var isFind = false;
            var isFindNext = false;

            var r = 0;
            var c = 0;

            var columns = table.Columns;
            var rows = table.Rows;

            for (int i = 0; i < columns; i++)
            {
                var fieldName = table.GetFieldNames[i];

                // This overload compares only the first pnoCell.Length characters, ignoring case,
                // so "P/NO 1" matches "P/NO".
                if (string.Compare(fieldName, 0, pnoCell, 0, pnoCell.Length, true) != 0)
                {
                    continue;
                }
                else
                {
                    if (i + 1 < columns && string.Compare(table.GetFieldNames[i + 1], pnameCell, true) == 0)
                    {
                        isFind = true;
                        r = -1;
                        c = i;
                        break;
                    }
                }
            }

            if (!isFind)
            {
                for (int i = 0; i < rows; i++)
                {
                    var record = table.GetRecord(i);
                    var recordLength = record.Count();

                    for (int j = 0; j < recordLength; j++)
                    {
                        var value = record[j];

                        if (string.Compare(value, pnoCell, true) != 0)
                        {
                            continue;
                        }
                        else
                        {
                            // AddRecord stores only records of the table's column count, so this
                            // bound equals recordLength.
                            if (j + 1 < columns && string.Compare(record[j + 1], pnameCell, true) == 0)
                            {
                                r = i;
                                c = j;
                                isFindNext = true;
                                break;
                            }
                        }
                    }

                    // The inner break leaves only the column loop, and this flag also stops the
                    // row loop, so the first row in order wins.
                    if (isFindNext)
                    {
                        break;
                    }
                }
            }

            if (isFind || isFindNext)
                return new CellPoint(r, c);
            else
                return null;
        }

        #endregion

        #region Excel to PartList

        /// <summary>
        /// Returns the merged parts of all accepted sheets, or null when the path is empty or no
        /// sheet's parts were added.
        /// </summary>
        public static IList<PartNumber> GetPartListData(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;

            var excelUtil = new ExcelUtil();
            var tables = excelUtil.GetExcelTables(path);
            var tableLength = tables.Count();

            // A workbook with exactly one table goes to the single-sheet reader, which also
            // reports duplicate part numbers; zero tables skip the loop and give null.
            if (tableLength == 1)
                return XlsReadPartNumberList(path);

            var partNumbers = new List<PartNumber>();
            var isExcute = false;
            var sheetNames = new List<string>();
            // Holds the option names of the first sheet that yields parts; every later sheet must
            // have exactly this set.
            var optionNames = new List<string>();// 옵션 체크

            for (int i = 0; i < tableLength; i++)
            {
                var table = tables[i];
                var point = GetHeaderPoiont(table, "P/NO", "P/NAME");
                if (point == null)
                {
                    continue;
                }

                // A later table whose name was already seen is skipped, so only the first table of
                // that name contributes.
                if (sheetNames.Contains(table.Name))
                {
                    continue;
                }

                sheetNames.Add(table.Name);

                var subPartNumbers = GetPartListFromOnePoint(table, point);

                if (subPartNumbers != null && subPartNumbers.Count > 0)
                {
                    var isAdd = true;

                    if (optionNames.Count == 0)
                    {
                        // A sheet with a header but no data rows gives an empty list and is
                        // skipped above.
                        foreach (var option in subPartNumbers[0].Options)
                            optionNames.Add(option.Key);
                    }
                    else
                    {
                        // Only the first part is compared because every row takes its keys from
                        // the same header cells, so all parts of a sheet share one key set. The
                        // two loops check both directions: an extra option fails the first loop,
                        // and a missing option fails the second.
                        foreach (var option in subPartNumbers[0].Options)
                        {
                            if (!optionNames.Contains(option.Key))
                            {
                                isAdd = false;
                                XtraMessageBox.Show(table.Name + "시트의 옵션이 상이합니다.");
                                break;
                            }
                        }

                        foreach (var optionName in optionNames)
                        {
                            if (!subPartNumbers[0].Options.ContainsKey(optionName))
                            {
                                isAdd = false;
                                XtraMessageBox.Show(table.Name + "시트의 옵션이 상이합니다.");
                                break;
                            }
                        }
                    }

                    // A mismatched sheet is left out after its message, and the remaining sheets
                    // are still read.
                    if (isAdd)
                    {
                        partNumbers.AddRange(subPartNumbers);
                        isExcute = true;
                    }
                }
            }

            if (!isExcute)
                return null;

            return partNumbers;
        }

        /// <summary>
        /// Reads the rows below the header: the part number is in the header column, the
        /// description is in the next column, and options run from the column after that up to the
        /// first empty header cell. For a header at (-1, 2), reading starts at record 0, with
        /// options from column 4. Rows with an empty part number are read but not kept.
        /// </summary>
        private static List<PartNumber> GetPartListFromOnePoint(ExcelTable table, CellPoint point)
        {
            var partNumbers = new List<PartNumber>();
            var duplicateOptionNames = new List<string>();

            if (table == null)
                return null;

            var fieldOptions = new Dictionary<string, int>();

            var headers = (point.Row == -1) ? table.GetFieldNames : table.GetRecord(point.Row);

            var s = point.Row + 1;
            var m = point.Column;
            var k = m + 1;
            var o = k + 1;

            for (int i = s; i < table.Rows; i++)
            {
                var record = table.GetRecord(i);
                var partNumber = new PartNumber();

                partNumber.PartNo = record[m].Replace("\n", string.Empty);
                partNumber.Description = record[k].Replace("\n", string.Empty);

                // Option
                Dictionary<string, bool> options = new Dictionary<string, bool>();

                for (int j = o; j < table.Columns; ++j)
                {
                    // An empty header cell ends the option block, so columns after a gap are
                    // ignored.
                    if (string.IsNullOrEmpty(headers[j]))
                    {
                        break;
                    }
                    // Keys are upper-cased and trimmed, so "opt a " and "OPT A" are the same
                    // option and count as a duplicate.
                    string headerValue = headers[j].ToUpper().Trim();

                    if (!options.ContainsKey(headerValue))
                    {
                        var checkselected = PartListOptionCheck(record[j].Replace("\n", string.Empty));
                        options.Add(headerValue, checkselected);
                    }
                    else
                    {
                        // Every row reads the same headers, so a repeated name shows up on the
                        // first data row, and the check below then returns null.
                        duplicateOptionNames.Add(headerValue);
                    }
                }

                // 중복 옵션 체크
                if (duplicateOptionNames.Count != 0)
                {
                    var distinctList = duplicateOptionNames.Distinct().ToList();

                    FrmError frmError = new FrmError();
                    frmError.SetDuplicateOptionErrorDataTable(distinctList, "중복 옵션이 존재합니다.");
                    frmError.ShowDialog();

                    return null;
                }

                foreach (var key in options.Keys)
                    partNumber.Options.Add(key, options[key]);

                // Unlike GetRecordPartList, an empty part number only drops this row and does not
                // end the sheet.
                if (!string.IsNullOrEmpty(partNumber.PartNo))
                {
                    partNumbers.Add(partNumber);
                }
            }

            return partNumbers;
        }

        /// <summary>
        /// Option에 선택된 값에 대해 체크
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        private static bool PartListOptionCheck(string option)
        {
            // A mark counts as selected when its first character is "0", "O" or "○".
            var target = option.ToUpper().Trim();

            //PartList의 Option는 문자마다 줄바꿈이 포함된 글자가 '○' 또는 '0'인지 체크해야한다.
            if (!string.IsNullOrEmpty(target))
            {
                // Because of ToUpper, " o " becomes "O" and is selected, while "X" or "1" is not.
                if (target[0] == '0' || target[0] == 'O' || target[0] == '○')
                    return true;
                else
                    return false;
            }

            // An empty or whitespace-only cell counts as not selected.
            return false;
        }
        #endregion

        #region XLS Read For FullPath

        //xls Read For FullPath

        public static IList<PartNumber> XlsReadPartNumberList(string partNumberPath)
        {
            if (string.IsNullOrEmpty(partNumberPath))
                return null;

            var records = new List<PartNumber> ();

            var _excelUtil = new ExcelUtil();

            var partTables = _excelUtil.GetExcelTables(partNumberPath);

            if (partTables == null)
                return null;

            // 리스트 옵션 체크를 위한 ' P/NO '의 유무 체크
            var tables = partTables.TakeWhile(t => t == null);
            // The number of leading null tables is the index of the first non-null table, which is
            // the only sheet read here.
            var tablecount = tables.Count();
            var sheetTable = partTables[tablecount];

            int columnPoint = 0;
            int rowPoint = 0;

            bool isExcute = false;
            bool isDuplcate = false;

            bool flag = false;

            try
            {
                var fieldsCount = sheetTable.GetFieldNames.Count();

                for (int i = 0; i < fieldsCount; ++i)
                {
                    string cellValue = sheetTable.GetFieldNames[i].ToUpper().Trim();
                    string secellValue = "";
                    string nextCellValue = "";

                    if (i + 1 < fieldsCount)
                        secellValue = sheetTable.GetFieldNames[i + 1].ToUpper().Trim();

                    if (i + 2 < fieldsCount)
                        nextCellValue = sheetTable.GetFieldNames[i + 2].ToUpper().Trim();

                    // Both the header cell and its right neighbour must be non-empty, and this
                    // also holds in the CIRCUIT layout, where CIRCUIT sits two columns right.
                    if (!string.IsNullOrEmpty(cellValue) && !string.IsNullOrEmpty(secellValue))
                    {
                        if (string.Compare(cellValue, "P/NO", true) == 0 && string.Compare(secellValue, "P/NAME", true) == 0)
                        {
                            isExcute = true;

                            // On a hit in the field-name row, the row is stored as -1 and
                            // the column as the header index.
                            columnPoint = i;
                            rowPoint = -1;
                            break;
                        }
                        else if (string.Compare(cellValue, "P/NO", true) == 0 && string.Compare(nextCellValue, "CIRCUIT", true) == 0)
                        {
                            isExcute = true;
                            // This flag tells GetRecordPartList that CIRCUIT sits between the
                            // description and the options, so options start one column further
                            // right.
                            flag = true;

                            columnPoint = i;
                            rowPoint = -1;
                            break;
                        }
                    }
                }

                // When the field names hold no header, data rows are scanned in order, and the
                // first row with a header pair becomes the header row.
                if (!isExcute)
                {
                    for (int r = 0; r < sheetTable.Rows; ++r)
                    {
                        string[] records2 = sheetTable.GetRecord(r);

                        for (int i = 0; i < records2.Count(); ++i)
                        {
                            string cellValue, secondValue, nextValue;
                            cellValue = cellValue = records2[i].ToUpper().Trim();
                            secondValue = string.Empty;
                            nextValue = string.Empty;

                            if (i + 1 < records2.Count())
                                secondValue = records2[i + 1].ToUpper().Trim();

                            if (i + 2 < records2.Count())
                                nextValue = records2[i + 2].ToUpper().Trim();


                            if (!string.IsNullOrEmpty(cellValue) && !string.IsNullOrEmpty(secondValue))
                            {
                                if (string.Compare(cellValue, "P/NO", true) == 0 && string.Compare(secondValue, "P/NAME", true) == 0)
                                {
                                    rowPoint = r;
                                    columnPoint = i;

                                    isDuplcate = true;

                                    break;
                                }
                                else if (string.Compare(cellValue, "P/NO", true) == 0 && string.Compare(nextValue, "CIRCUIT", true) == 0)
                                {
                                    rowPoint = r;
                                    columnPoint = i;

                                    isDuplcate = true;
                                    flag = true;

                                    break;
                                }
                            }
                        }

                        if (isDuplcate)
                        {
                            break;
                        }
                    }

                    if (!isDuplcate)
                    {
                        // With no header anywhere on the sheet, nothing is parsed.
                        XtraMessageBox.Show("Please check the [Partnumber] excel file again");
                        return null;
                    }
                }

                records = GetRecordPartList(sheetTable, rowPoint, columnPoint, flag);
                
            }
            catch (IndexOutOfRangeException e)
            {
                // Only IndexOutOfRangeException is caught here: it is written to debug output and
                // gives null, while other exceptions reach the caller.
                Debug.WriteLine(e.Message);
                return null;
            }

            return records;
        }

        /// <summary>
        /// 파트넘버 엑셀파일을 리스트로 파싱 후 반환
        /// </summary>
        /// <param name="sheetTable"></param>
        /// <param name="m_rowPoint"></param>
        /// <param name="m_colPoint"></param>
        /// <returns></returns>
        private static List<PartNumber> GetRecordPartList(ExcelTable sheetTable, int m_rowPoint, int m_colPoint, bool flag)
        {
            // Parses the rows below header row m_rowPoint and stops at the first empty part
            // number. It returns null after a message when an option header reads exactly "P/NO",
            // when an option name repeats, or when a part number appears twice.
            List<PartNumber> records = new List<PartNumber>();

            //이중 리스트 옵션 체크를 위한 해시테이블 구문
            Dictionary<string, int> countdic = new Dictionary<string, int>();
            List<string> doublecount = new List<string>();
            // Holds each part number seen before; countdic serves only as a set, and its values
            // are never read.
            List<string> partnumberCountError = new List<string>();

            string[] tableFieldNames = null;

            if (m_rowPoint == -1)
            {
                // Unlike GetPartListFromOnePoint, header text becomes the option key without
                // upper-casing or trimming.
                tableFieldNames = sheetTable.GetFieldNames;
            }
            else
            {
                tableFieldNames = sheetTable.GetRecord(m_rowPoint);
            }

            var rows = sheetTable.Rows;

            var partNoPoint = m_colPoint;
            var partDescPoint = m_colPoint + 1; // Desc 항목 수집을 위한 변수
            var optionPoint = partDescPoint + 1;

            // For example, with P/NO in column 1, the description is in column 2 and options start
            // at column 3, or at column 4 when flag is set because column 3 holds CIRCUIT.
            if (flag)
                optionPoint = partDescPoint + 2;

            for (int r = m_rowPoint + 1; r < rows; r++)
            {
                var record = sheetTable.GetRecord(r);

                PartNumber partNumber = new PartNumber();

                Dictionary<string, bool> optionList = new Dictionary<string, bool>();

                // A blank part-number cell ends the list, so rows below it are never read.
                if (string.IsNullOrEmpty(record[partNoPoint]))
                {
                    break;
                }

                partNumber.PartNo = record[partNoPoint].Replace("\n", string.Empty);
                partNumber.Description = record[partDescPoint].Replace("\n", string.Empty);

                //  PartList Option Item Setting Code
                for (int c = optionPoint; c < sheetTable.Columns; ++c)
                {
                    if (string.IsNullOrEmpty(tableFieldNames[c]))
                    {
                        break;
                    }

                    // A "P/NO" heading among the option columns means a second list sits beside
                    // the first; this exact, case-sensitive match rejects the whole file.
                    if (tableFieldNames[c].Equals("P/NO"))
                    {
                        XtraMessageBox.Show("PART LIST - 파일형식이 맞지 않습니다. 엑셀파일을 확인하세요.");
                        return null;
                    }

                    if (!optionList.ContainsKey(tableFieldNames[c]))
                    {
                        var selected = PartListOptionCheck(record[c].Replace("\n", string.Empty));
                        optionList.Add(tableFieldNames[c], selected);
                    }
                    else
                    {
                        // Repeats appear on the first row, and the check below returns null before
                        // a second row is read.
                        doublecount.Add(tableFieldNames[c]);
                    }
                }

                foreach (var key in optionList.Keys)
                    partNumber.Options.Add(key, optionList[key]);

                records.Add(partNumber);

                // 중복 옵션 체크
                if (doublecount.Count != 0)
                {
                    var distinctList = doublecount.Distinct().ToList();

                    FrmError frmError = new FrmError();
                    frmError.SetDuplicateOptionErrorDataTable(distinctList, "중복 옵션이 존재합니다.");
                    frmError.ShowDialog();

                    return null;
                }

                // 중복리스트 카운팅 체크
                if (!countdic.ContainsKey(partNumber.PartNo))
                    countdic.Add(partNumber.PartNo, 0);
                else
                    partnumberCountError.Add(partNumber.PartNo);
            }

            // 파트넘버 체크
            if (partnumberCountError.Count != 0)
            {
                // Part numbers are compared as read, with only line breaks removed; each repeated
                // number is listed once, and the whole list is discarded.
                var distinctList = partnumberCountError.Distinct().ToList();

                FrmError frmError = new FrmError();
                frmError.SetDuplicatePartnumberErrorDataTable(distinctList, "중복 파트넘버가 존재합니다.");
                frmError.ShowDialog();

                return null;
            }

            return records;
        }

        #endregion
    }
}
