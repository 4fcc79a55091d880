/*
 * Reads part lists from Excel workbooks into PartNumber objects. Each part holds a part number, a
 * description and a set of option keys, each flagged true or false by PartListOptionCheck.
 * GetPartListData handles several sheets: it locates a P/NO and P/NAME header on each, parses the
 * rows below it, and keeps only sheets whose option keys match the first accepted sheet. A
 * one-sheet workbook goes to XlsReadPartNumberList, which also accepts a P/NO ... CIRCUIT header.
 * Header position Row -1 means the header is the field-name row, and data then starts at record 0.
 * Problems are shown in message boxes or FrmError dialogs and the result is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using DevExpress.XtraEditors;

using CircuitDesignPackage.Manager.List;
using CircuitDesignPresentor.Gui.Report;
using CircuitDesignPresentor.Gui.Etc;

namespace ProjectSystem.Util
{
    // 동일 항목 다중 지원
    public class ExcelInputUtil
    {
        /// <summary>
        /// Finds where the part-number and part-name header cells sit. The field-name row is
        /// searched first, with a case-insensitive prefix match on pnoCell ("P/NO." matches "P/NO")
        /// and an exact case-insensitive match on the next column; a hit returns Row -1. Otherwise
        /// the records are scanned top to bottom with exact case-insensitive matches on both cells,
        /// and the first pair found gives the record index and column. Null when neither search
        /// finds the pair.
        /// </summary>
        private static CellPoint GetHeaderPoiont(ExcelTable table, string pnoCell, string pnameCell)
        {
            bool flag_in_row = false;
            bool flag_in_column = false;
            int point_Row = 0;
            int point_col = 0;

            int cols = table.Columns;
            int rows = table.Rows;


            for (int col = 0; col < cols; ++col)
            {
                string str = table.GetFieldNames[col];

                if (string.Compare(str, 0, pnoCell, 0, pnoCell.Length, true) == 0)
                {
                    if (col + 1 < cols && string.Compare(table.GetFieldNames[col + 1], pnameCell, true) == 0)
                    {
                        flag_in_row = true;
                        point_Row = -1;
                        point_col = col;
                        break;
                    }
                }
            }

            //행방향 checkig
            if (!flag_in_row)
            {
                for (int i = 0; i < rows; ++i)
                {
                    string[] row_list = table.GetRecord(i);

                    int count = row_list.Count();
                    for (int n = 0; n < count; ++n)
                    {
                        string findStr = row_list[n];

                        if (string.Compare(findStr, pnoCell, true) == 0)
                        {
                            if (n + 1 < cols && string.Compare(row_list[n + 1], pnameCell, true) == 0)
                            {
                                point_Row = i;
                                point_col = n;
                                flag_in_column = true;
                                break;
                            }
                        }
                    }

                    if (flag_in_column)
                        break;
                }
            }

            if (flag_in_row || flag_in_column)
                return new CellPoint(point_Row, point_col);
            else
                return null;
        }

        /// <summary>
        /// Excel 을 Separating Channel 에 안에 보이는 형태로 수정 주입
        /// </summary>
        /// <param name="path"></param> path : excel file path
        public static IList<PartNumber> GetPartListData(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            ExcelUtil excel = new ExcelUtil();
            ExcelTable[] tables = excel.GetExcelTables(path);
            // A single sheet goes to XlsReadPartNumberList, which reads the file again. With no
            // sheets the loop below never runs and the method returns null.
            int count = tables.Count();

            //SEH 영역의 파트리스트가 아닐경우 예전 형식으로 파일을 검색해서 PartNumber를 끌어와서 파트리스트를 매칭시켜준다. 
            if (count == 1)
            {
                return XlsReadPartNumberList(path);
            }

            //시퀀스 파일 형식에 따른 함수
            List<PartNumber> partlist_return = new List<PartNumber>();



            bool aprovalSucess = false;

            List<string> AprovalSheetName = new List<string>();
            List<string> TempListPartListOptions = new List<string>();



            for (int i = 0; i < count; i++)
            {
                ExcelTable table = tables[i];

                // Only sheets with a P/NO header followed directly by P/NAME take part; the others
                // are skipped without a message.
                CellPoint table_point = GetHeaderPoiont(table, "P/NO", "P/NAME");

                if (table_point == null)
                {
                    continue;
                }

                // A repeated sheet name is read only once, and the first sheet with that name is
                // the one kept.
                if (AprovalSheetName.Contains(table.Name)) //동일한 시트가 여러개일때 계속해서 파트리스트가 입력되는 것을 방지함
                {
                    continue;
                }

                AprovalSheetName.Add(table.Name);

                // A null result comes after GetPartListFromOnePoint has shown its duplicate-option
                // dialog; such a sheet is skipped here.
                List<PartNumber> partlist = GetPartListFromOnePoint(table, table_point);

                if (partlist == null || partlist.Count == 0)
                {
                    continue;
                }

                //아규먼트의 오류를 잡아내는 부분
                if (partlist != null)
                {
                    bool flag_pass = true;
                    // The first accepted sheet's option keys become the reference set. Every row
                    // of a sheet takes its keys from the same header, so the first part stands for
                    // the whole sheet. If that part has no options, the set stays empty and the
                    // next sheet becomes the reference instead.
                    if (TempListPartListOptions.Count == 0)
                    {
                        foreach (var option in partlist[0].Options)
                        {
                            TempListPartListOptions.Add(option.Key);
                        }
                    }
                    else
                    {
                        // Keys must match in both directions. The first loop catches keys the
                        // reference lacks and the second catches reference keys this sheet lacks;
                        // each loop can show its own message, so one sheet can raise two.
                        foreach (var option in partlist[0].Options)
                        {
                            if (!TempListPartListOptions.Contains(option.Key))
                            {
                                flag_pass = false;
                                XtraMessageBox.Show(table.Name + "시트의 옵션이 상이합니다.");
                                break;//파트 리스트는 하나라도 상이하면 메시지를 제공해주고 종료해야한다
                            }
                        }

                        foreach (var option in TempListPartListOptions)
                        {
                            if (!partlist[0].Options.ContainsKey(option))
                            {
                                flag_pass = false;
                                XtraMessageBox.Show(table.Name + "시트의 옵션이 상이합니다.");
                                break;//파트 리스트는 하나라도 상이하면 메시지를 제공해주고 종료해야한다
                            }
                        }
                    }

                    //항목 옵션 개수가 맞지 않을경우 멈춤
                    if(flag_pass)
                    {
                    // Only sheets whose keys match are appended. A mismatched sheet is left out
                    // and the loop goes on, so the call still succeeds with the remaining sheets.
                    partlist_return.AddRange(partlist);
                    aprovalSucess = true;
                }
                }
            }

            // Null when no sheet produced any parts, which includes workbooks where no sheet had
            // the header.
            if (!aprovalSucess)
            {
                return null;
            }

            return partlist_return;
        }

        /// <summary>
        /// point must be non-null, which GetPartListData ensures before calling.
        /// </summary>
        private static List<PartNumber> GetPartListFromOnePoint(ExcelTable table, CellPoint point)
        {
            List<PartNumber> partlist = new List<PartNumber>();
            List<string> DuplicateOption = new List<string>();

            if (table == null)
            {
                return null;
            }

            //컬럼을 기준으로 옵션 offset 을 계산

            Dictionary<string, int> list_key = new Dictionary<string, int>();
            // With Row -1 the headers are the field names and data starts at record 0; otherwise
            // data starts on the record below the header.
            string[] row_Options = (point.Row == -1) ? table.GetFieldNames :
                                                       table.GetRecord(point.Row);

            int offset_row = point.Row + 1;

            // The part number is at the header column, the name one column to the right, and
            // options start two columns to the right.
            int offset_pno = point.Column;
            int offset_desc = offset_pno + 1;
            int offset_options = offset_desc + 1;

            for (int row = offset_row; row < table.Rows; ++row)
            {
                string[] record = table.GetRecord(row);
                PartNumber model = new PartNumber();

                //먼저 평면 형태의 2차 자료구조로 만들고
                model.PartNo = record[offset_pno].Replace("\n", string.Empty);
                model.Description = record[offset_desc].Replace("\n", string.Empty);

                Dictionary<string, bool> isExist = new Dictionary<string, bool>();
                // Option columns run until the first empty header cell or the table's last column.
                // Keys are the header text uppercased and trimmed, so "opt a" and " OPT A" are the
                // same option.
                for (int i = offset_options; i < table.Columns; ++i)
                {
                    if (string.IsNullOrEmpty(row_Options[i]))
                    {
                        break;
                    }



                    string key_rowOption = row_Options[i].ToUpper().Trim();
                    if (!isExist.ContainsKey(key_rowOption)) // 옵션 중복체크
                    {
                        // The option's value is PartListOptionCheck applied to the cell with line
                        // feeds removed.
                        bool isCheck = PartListOptionCheck(record[i].Replace("\n", string.Empty));
                        isExist.Add(key_rowOption, isCheck);
                    }
                    else
                    {
                        // DuplicateOption is shared across rows, and every row reads the same
                        // header, so any duplicate shows up on the first data row.
                        DuplicateOption.Add(key_rowOption);
                    }
                }

                // This check runs before the empty part-number test below, so even a blank first
                // row reports duplicate headers, and the whole sheet yields null.
                if (DuplicateOption.Count != 0)
                {
                    //중복되는 List<string> 을 출력하기 위한 Error Form 에게 메세지 전송

                    List<string> PassDulicatedOptoin = DuplicateOption.Distinct().ToList(); //List 중복 제거

                    //Error Form 에게 중복인 항목 출력
                    FrmError frm = new FrmError();

                    frm.SetDuplicateOptionErrorDataTable(PassDulicatedOptoin, "중복 옵션이 존재합니다.");
                    frm.ShowDialog();
                    return null;
                }

                //데이터 바인딩 => 직접 넣어줘도 될 부분이므로 직접 넣어줌
                foreach (string f_key in isExist.Keys)
                {
                    model.Options.Add(f_key, isExist[f_key]);
                }

                // Rows without a part number are skipped and reading continues, whereas
                // GetRecordPartList stops at the first such row.
                if (string.IsNullOrEmpty(model.PartNo))
                {
                    continue;
                }

                partlist.Add(model);
            }

            return partlist;
        }

        /// <summary>
        /// Option 항목 Validation
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        private static bool PartListOptionCheck(string option)
        {
            // True when the first non-blank character, after uppercasing, is the digit zero, the
            // letter O or a white circle. For example, "o", " 0", "○" and "OK" give true, while
            // "X", "1" and a blank cell give false.
            string checkOption = option.ToUpper().Trim();
            if (!string.IsNullOrEmpty(checkOption))
            {
                char first = checkOption[0];
                if (first == '0' || first == 'O' || first == '○') //숫자 0, 영어 알파벳 대문자 오, 동그라미
                {
                    return true;
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        #region Excel Import

        /// <summary>
        /// EXCEL IO
        /// </summary>
        /// <param name="partNumberPath"></param>
        /// <returns></returns> 리스트로 반환하는 이유 : 테이블과 바인딩 하는 리스트로 만들기 위해
        public static IList<PartNumber> XlsReadPartNumberList(string partNumberPath)
        {
            // Returns a list rather than an array so the result can be bound to a table.
            if (string.IsNullOrEmpty(partNumberPath))
            {
                return null;
            }

            List<PartNumber> partNumberCollection = new List<PartNumber>();

            ExcelUtil excel = new ExcelUtil();
            ExcelTable[] tables = excel.GetExcelTables(partNumberPath);

            if (tables == null)
            {
                return null;
            }


            //몇번쨰 인덱스에 워크쉬트가 있는지 체크하기 위함 
            int idx = tables
                .TakeWhile(t => t == null)
                .Count();

            // idx counts the leading null entries, so this is the first non-null sheet. At least
            // one entry must be non-null, otherwise idx equals the array length.
            ExcelTable sheetTable = tables[idx];
            int m_rowPoint = 0;
            int m_colPoint = 0;

            bool flag = false;
            bool flagInRow = false;
            bool flagInCell = false;
            #region 240523
            //행방향 먼저 체크
            try
            {
                // The field-name row is searched first, and the loop variable walks its columns.
                // Two layouts are accepted with P/NO at the found column: P/NAME directly to its
                // right, or CIRCUIT two columns to its right. Both need a non-empty cell right
                // after P/NO. Matching is exact after uppercasing and trimming, unlike the prefix
                // match in GetHeaderPoiont.
                int row_count = sheetTable.GetFieldNames.Count();

                for (int row = 0; row < row_count; ++row)
                {
                    var str = sheetTable.GetFieldNames[row].ToUpper().Trim();
                    string NextCell = "";
                    string NextNextCell = "";
                    if (row + 1 < row_count) NextCell = sheetTable.GetFieldNames[row + 1].ToUpper().Trim();
                    if (row + 2 < row_count) NextNextCell = sheetTable.GetFieldNames[row + 2].ToUpper().Trim();

                    if (!string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(NextCell))
                    {
                        if (string.Compare(str, "P/NO", true) == 0 && string.Compare(NextCell, "P/NAME", true) == 0)
                        {
                            flag = true;
                            m_rowPoint = -1;
                            m_colPoint = row;
                            break;
                        }
                        else if (string.Compare(str, "P/NO", true) == 0 && string.Compare(NextNextCell, "CIRCUIT", true) == 0)
                        {
                            flag = true;
                            // flagInCell marks the CIRCUIT layout, whose option columns start one
                            // column later.
                            flagInCell = true;
                            m_rowPoint = -1;
                            m_colPoint = row;
                            break;
                        }
                    }
                }

                // The records are scanned, top to bottom and left to right with the same two
                // patterns, only when the field-name row has no header. The first hit gives the
                // record index and column.
                if (!flag)
                {
                    //열방향 체크
                    for (int i = 0; i < sheetTable.Rows; ++i)
                    {
                        string[] row_list = sheetTable.GetRecord(i);

                        for (int n = 0; n < row_list.Count(); ++n)
                        {
                            string str = str = row_list[n].ToUpper().Trim();
                            String NextStr = String.Empty;
                            String NextNextStr = String.Empty;
                            if (n + 1 < (row_list.Count())) NextStr = row_list[n + 1].ToUpper().Trim();
                            if (n + 2 < (row_list.Count())) NextNextStr = row_list[n + 2].ToUpper().Trim();

                            if (!string.IsNullOrEmpty(str) && !string.IsNullOrEmpty(NextStr))
                            {
                                if (string.Compare(str, "P/NO", true) == 0 && string.Compare(NextStr, "P/NAME", true) == 0)
                                {
                                    m_rowPoint = i;
                                    m_colPoint = n;
                                    flagInRow = true;
                                    break;
                                }
                                else if (string.Compare(str, "P/NO", true) == 0 && string.Compare(NextNextStr, "CIRCUIT", true) == 0)
                                {
                                    m_rowPoint = i;
                                    m_colPoint = n;
                                    flagInRow = true;
                                    flagInCell = true;
                                    break;
                                }
                            }
                        }

                        if (flagInRow)
                        {
                            break;
                        }
                    }
                    //위 두가지 경우 모두 파트넘버가 없으면 오류 처리
                    if (!flagInRow)
                    {
                        // A sheet that matches neither header pattern gets this message and a null
                        // result.
                        XtraMessageBox.Show("Please check the [Partnumber] excel file again");
                        return null;
                    }
                }
                #endregion
                // Index errors thrown while scanning or reading rows are caught below and become
                // null.
                partNumberCollection = GetRecordPartList(sheetTable, m_rowPoint, m_colPoint, flagInCell);
            }
            catch (IndexOutOfRangeException e)
            {
                // Only IndexOutOfRangeException is caught; its message goes to the debug output
                // and the caller gets null.
                Debug.WriteLine(e.Message);
                return null;
            }

            return partNumberCollection;
        }

        /// <summary>
        /// flag marks the CIRCUIT layout. Reads one part per row below the header until the first
        /// empty part number. The whole list is rejected if any option header repeats or any part
        /// number repeats.
        /// </summary>
        private static List<PartNumber> GetRecordPartList(ExcelTable sheetTable, int m_rowPoint, int m_colPoint, bool flag)
        {
            List<PartNumber> NPNCollection = new List<PartNumber>();
            Dictionary<string, int> dicPartNumberCheck = new Dictionary<string, int>();
            List<string> opbCollection = new List<string>();

            List<String> DuplicateOption = new List<string>();
            //일단 무조건적으로 첫줄은 설명 칸이므로 건너뛴다.

            string[] datafieldsCollection = null;

            // Row -1 again means the headers are the field names and data starts at record 0.
            datafieldsCollection = (m_rowPoint == -1) ? sheetTable.GetFieldNames :
                                                          sheetTable.GetRecord(m_rowPoint);

            int row_count = sheetTable.Rows;

            int offset_pnoCell = m_colPoint;
            int offset_pnameCell = m_colPoint + 1;
            int offset_optionCell = offset_pnameCell + 1;
            // In the CIRCUIT layout the part number is at column c, the name at c+1 and CIRCUIT at
            // c+2, whose value is never read, with options from c+3. Otherwise options start at
            // c+2.
            if (flag == true) offset_optionCell = offset_pnameCell + 2;

            #region 비주얼 작업
            for (int row = m_rowPoint + 1; row < row_count; ++row)
            {
                string[] datafields = sheetTable.GetRecord(row);
                PartNumber PNmodel = new PartNumber();
                Dictionary<string, bool> isExist = new Dictionary<string, bool>();

                //파트넘버가 비면 엑셀을 여기서 체크해 준다
                if (string.IsNullOrEmpty(datafields[offset_pnoCell]))
                {
                    // The first row with an empty part number ends the list, and rows below it are
                    // ignored even if filled. For example, part numbers "A1", blank, "A2" give
                    // only A1.
                    break;
                }

                PNmodel.PartNo = datafields[offset_pnoCell].Replace("\n", string.Empty);
                PNmodel.Description = datafields[offset_pnameCell].Replace("\n", string.Empty);

                for (int i = offset_optionCell; i < sheetTable.Columns; ++i)
                {
                    if (string.IsNullOrEmpty(datafieldsCollection[i]))
                    {
                        break;
                    }

                    // An option header equal to P/NO rejects the file with a message and null; the
                    // comparison is exact and case-sensitive.
                    if (datafieldsCollection[i].Equals("P/NO"))
                    {
                        XtraMessageBox.Show("PART LIST - 파일형식이 맞지 않습니다. 엑셀파일을 확인하세요.");
                        return null;
                        //룰은 mfg 파일 기반임 P/NO가 뜬다는 것은 mfg 파일을 연다는 것 -> 엑셀 파일을 확인하라는 윈도우 표시로 대체해준다 return null
                    }

                    // Keys here are the raw header text, so "Opt" and "OPT" are separate options,
                    // whereas GetPartListFromOnePoint would merge them.
                    if (!isExist.ContainsKey(datafieldsCollection[i])) // 옵션 중복체크
                    {
                        bool isCheck = PartListOptionCheck(datafields[i].Replace("\n", string.Empty));
                        isExist.Add(datafieldsCollection[i], isCheck);
                    }
                    else
                    {
                        DuplicateOption.Add(datafieldsCollection[i]);
                    }
                }

                foreach (var key in isExist.Keys)
                    PNmodel.Options.Add(key, isExist[key]);

                NPNCollection.Add(PNmodel);

                // The part has already been added, but a duplicate header still makes the whole
                // call return null. Every row shares the header, so this happens on the first row.
                if (DuplicateOption.Count != 0)
                {
                    //중복되는 List<String> 을 출력하기 위한 Error Form 에게 메세지 전송

                    List<String> PassDulicatedOptoin = DuplicateOption.Distinct().ToList(); //List 중복 제거

                    //Error Form 에게 중복인 항목 출력
                    FrmError frm = new FrmError();

                    frm.SetDuplicateOptionErrorDataTable(PassDulicatedOptoin, "중복 옵션이 존재합니다.");
                    frm.ShowDialog();
                    return null;
                }

                //작업 후 중복 전체 검증을 위해 중복되는 파트 넘버를 찾음
                if (!dicPartNumberCheck.ContainsKey(PNmodel.PartNo))
                    dicPartNumberCheck.Add(PNmodel.PartNo, 0);
                else
                    opbCollection.Add(PNmodel.PartNo);
            }
            #endregion

            #region 데이터 변환 작업

            // Duplicate part numbers are collected during the loop and reported together
            // afterwards. For example, "P1", "P2", "P1", "P1" collect P1 twice; Distinct reduces
            // that to P1, and the call returns null.
            if (opbCollection.Count != 0)
            {
                //중복되는 List<string> 을 출력하기 위한 Error Form 에게 메세지 전송

                List<String> PassDulicatedPartnumber = opbCollection.Distinct().ToList(); //List 중복 제거

                //Error Form 에게 중복인 항목 출력
                FrmError frm = new FrmError();

                frm.SetDuplicatePartnumberErrorDataTable(PassDulicatedPartnumber, "중복 파트넘버가 존재합니다.");
                frm.ShowDialog();
                return null;
            }

            //중복되는 파트 넘버가 없으면 파트 리스트 출력
            return NPNCollection;

            #endregion
        }
        #endregion
    }
}
