/*
 * Reads Excel workbooks through the ACE OLE DB provider into in-memory tables. A connection string
 * is picked from the file's first five bytes. The sheet list comes from the connection's schema
 * table, with each name cut at its first '$' and stripped of single quotes. Each sheet is then
 * read with a "Select * From[name$]" query. Depending on the reader, the result is an ExcelTable
 * array whose first row becomes field names, an ExcelTable array keeping every row as a record, or
 * nested dictionaries keyed by sheet, row and column. Failures surface as message boxes, event-log
 * entries, thrown exceptions or null results, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using CircuitDesignPackage.Command.Document;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation.Structure;
using CommPackage;
using DevExpress.XtraEditors;

namespace ProjectSystem.Util
{
    public class ExcelUtil
    {
        /// <summary>
        /// Both templates are filled by string.Format with the file path, the HDR value and the
        /// IMEX value. This one is used when GetExcelFileVersion returns 0, the next one when it
        /// returns 1.
        /// </summary>
        private const string ConnectStrFrm_Excel97_2003 =
            @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=""{0}"";Mode=ReadWrite|Share Deny None;Extended Properties='Excel 8.0; HDR={1}; IMEX={2}';Persist Security Info=False";

        private const string ConnectStrFrm_Excel =
            @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=""{0}"";Mode=ReadWrite|Share Deny None;Extended Properties='Excel 12.0; HDR={1}; IMEX={2}';Persist Security Info=False";

        /// <summary>
        /// Set only by the dialog-based GetExcelConnectionString. The parameterless GetExcelTables
        /// copies it into each table's ParentFileName.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// OleDB로 접근하여 Excel의 Sheet 이름들을 가져온다. 
        /// </summary>
        /// <param name="excelFile">Excel 파일의 이름(확장자 포함)</param>
        /// <returns>Sheet 이름 배열</returns>
        private string[] GetExcelSheetNames(string excelFile)
        {
            OleDbConnection objConn = null;
            DataTable dt = null;
            // Collects trimmed sheet names in schema order. The list exists so duplicates can be
            // dropped before the array is built.
            var labelNames = new List<string>();
            try
            {
                // 연결 문자열 
                string connString = "Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + excelFile +
                                    ";Extended Properties=Excel 8.0;";
                // 연결 생성 
                objConn = new OleDbConnection(connString);
                // 연결 
                objConn.Open();

                // 커넥션으로부터 스키마에 대한 정보를 받아온다. 
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                // A missing schema table is reported as a null result, the same way as an
                // exception.
                if (dt == null)
                {
                    return null;
                }

                String[] excelSheets;

                // 시트 이름 뒤에 _xlnm#_FilterDatabase라는 문자가 추가로 붙어 나오는 경우가 있다. 그거 방지 
                // 만약 그런게 붙어 나온다면 $_로 잘라서 배열에 담는다. 
                #region COMMENT 시트이름 뒤에 쓸모없는 문자열이 붙어 그걸 잘라내는 코드

                foreach (DataRow row in dt.Rows)
                {
                    // Trace for the schema entry 'My Data$': the first '$' is at index 8, Remove
                    // keeps 'My Data, and removing the quotes leaves My Data.
                    String temp = row["TABLE_NAME"].ToString();

                    int temp2 = temp.IndexOf('$', 0);

                    // Entries without any '$' are skipped, so only entries containing '$'
                    // contribute a sheet name.
                    if (temp2 == -1) continue;

                    // $이전까지 자른 후 
                    temp = temp.Remove(temp2);

                    // single quote 자르기 
                    temp = temp.Replace("'", "");

                    // Several schema rows can trim to the same name. The Contains check keeps one
                    // copy per name, in first-seen order.
                    if (!labelNames.Contains(temp))
                    {
                        labelNames.Add(temp);
                    }
                }

                // Copies the list into an array of exactly its size. An empty schema gives an
                // empty array, not null.
                excelSheets = new string[labelNames.Count];

                int k = 0;
                foreach (string s in labelNames)
                {
                    excelSheets[k] = s;
                    k = k + 1;
                }

                #endregion

                return excelSheets;
            }
            catch (Exception ex)
            {
                // Any exception here, a failed Open included, is shown in a message box and turned
                // into a null result.
                XtraMessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                // This overload opens the connection itself, so it also closes and disposes it,
                // along with the schema table, whatever the outcome.
                if (objConn != null)
                {
                    objConn.Close();
                    objConn.Dispose();
                }

                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        /// <summary>
        /// OleDB로 접근하여 Excel의 Sheet 이름들을 가져온다. 
        /// </summary>
        /// <param name="objConn">접근하려는 엑셀 파일에 대한 연결</param>
        /// <returns>Sheet 이름 배열</returns>
        private string[] GetExcelSheetNames(OleDbConnection objConn)
        {
            // Same trimming and de-duplication as the path overload, but on a connection the
            // caller has already opened. It neither opens nor closes that connection.
            DataTable dt = null;
            var labelNames = new List<string>();
            try
            {
                // 커넥션으로부터 스키마에 대한 정보를 받아온다. 
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                if (dt == null)
                {
                    return null;
                }

                String[] excelSheets;

                // 시트 이름 뒤에 _xlnm#_FilterDatabase라는 문자가 추가로 붙어 나오는 경우가 있다. 그거 방지 
                // 만약 그런게 붙어 나온다면 $_로 잘라서 배열에 담는다. 
                #region COMMENT 시트이름 뒤에 쓸모없는 문자열이 붙어 그걸 잘라내는 코드

                foreach (DataRow row in dt.Rows)
                {
                    String temp = row["TABLE_NAME"].ToString();

                    int temp2 = temp.IndexOf('$', 0);

                    if (temp2 == -1) continue;

                    // $이전까지 자른 후 
                    temp = temp.Remove(temp2);

                    // single quote 자르기 
                    temp = temp.Replace("'", "");

                    if (!labelNames.Contains(temp))
                    {
                        labelNames.Add(temp);
                    }
                }

                excelSheets = new string[labelNames.Count];

                int k = 0;
                foreach (string s in labelNames)
                {
                    excelSheets[k] = s;
                    k = k + 1;
                }

                #endregion

                return excelSheets;
            }
            catch (Exception ex)
            {
                // An error becomes a message box and a null return. The connection stays open, for
                // the caller to close.
                XtraMessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 엑셀 파일의 모든 Sheet 테이블을 가져온다. 
        /// </summary>
        /// <returns>엑셀 테이블 배열(일종의 자료구조)</returns>
        public ExcelTable[] GetExcelTables()
        {
            // The dialog-based overload prompts for the file and sets FileName. It returns null on
            // cancel and throws for a file that fails the version check.
            string connString = GetExcelConnectionString();

            // The empty-string check also covers the case where no version template was chosen.
            if (string.IsNullOrEmpty(connString)) return null;

            OleDbConnection objConn = new OleDbConnection(connString);

            // Open is not wrapped here, so a provider failure propagates to the caller.
            objConn.Open();

            // 워크시트 이름들을 받아온다 
            string[] excelSheetNames = GetExcelSheetNames(objConn);

            // 테이블 vs 시트 : 1대1 대응이라 생각하면 된다 
            int tableCount = excelSheetNames.Length;
            // One slot per sheet name. A slot stays null if its reader comes back null.
            ExcelTable[] excelTables = new ExcelTable[tableCount];

            for (int i = 0; i < tableCount; i++)
            {
                // Each name becomes a query of the form Select * From[name$]. The brackets let
                // names with spaces through, and the '$' makes the provider read the whole
                // worksheet.
                string tableName = excelSheetNames[i];

                // 시트이름 뒤에 _xlnm#_FilterDatabase가 붙는 경우 방지 
                int temp2 = tableName.IndexOf('$', 0);

                if (temp2 >= 0)
                    tableName = tableName.Remove(temp2);

                // single quote 자르기 
                tableName = tableName.Replace("'", "");

                // 테이블 쿼리 생성 
                string query = "Select * From[" + tableName + "$]";

                // 쿼리 생성 
                OleDbCommand cmd = new OleDbCommand(query, objConn);
                // 쿼리 실행 
                OleDbDataReader dr = cmd.ExecuteReader();

                if (dr == null) continue;

                // 필드 개수 
                int fieldCount = dr.FieldCount;

                // 테이블 생성 
                ExcelTable newTable = new ExcelTable(tableName, fieldCount);
                // Among the ExcelTable readers, only this one records the source path on each
                // table.
                newTable.ParentFileName = FileName;
                int recordCount = 0;

                // 쿼리시 필드 이름은 포함하지 않으므로, 실제 record는 1행부터 존재한다 
                // 0행은 필드 이름이다 
                while (dr.Read())
                {
                    string[] record = new string[fieldCount];

                    // The connection string always uses HDR=NO, so the header row arrives as
                    // ordinary data. The first row read therefore supplies the field names and
                    // every later row becomes a record. Example: a header row plus three data rows
                    // gives three records.
                    if (recordCount == 0)
                    {
                        // 필드 이름 추가 
                        for (int j = 0; j < dr.FieldCount; j++)
                        {
                            newTable.SetFieldName(dr[j].ToString(), j);
                        }
                    }
                    else
                    {
                        // 레코드 추가 
                        for (int j = 0; j < fieldCount; j++)
                        {
                            record[j] = dr[j].ToString();
                        }

                        // Each record is a new array of fieldCount strings, so later rows never
                        // overwrite earlier ones.
                        newTable.AddRecord(record);
                    }

                    recordCount++;
                }

                excelTables[i] = newTable;
            }

            // The connection is closed only after every sheet has been read, because each reader
            // runs on it.
            objConn.Close();

            return excelTables;
        }

        /// <summary>
        /// Writes a failed Open to the Windows event log when permitted, and to the console.
        /// </summary>
        private static void LogOpenFailure(OleDbException ex)
        {
            // Writing to the event log can throw SecurityException when the source cannot be set
            // up with the current rights. Only that exception is swallowed, and the console line
            // is written either way.
            try
            {
                System.Diagnostics.EventLog eventLog1 = new System.Diagnostics.EventLog();
                eventLog1.Source = "My Application";
                eventLog1.WriteEntry(ex.Message);
            }
            catch (System.Security.SecurityException)
            {
            }
            System.Console.WriteLine(ex.Message);
        }

        /// <summary>
        /// 엑셀 파일의 모든 Sheet 테이블을 가져온다. 
        /// </summary>
        /// <param name="xlspath"></param>
        /// <returns>엑셀 테이블 배열(일종의 자료구조)</returns>
        public ExcelTable[] GetExcelTables(string xlspath)
        {
            // Takes the path directly instead of prompting. A null or empty path returns null
            // before any file access.
            if (string.IsNullOrEmpty(xlspath)) return null;
            string fileName = xlspath;

            string connString = GetExcelConnectionString(fileName);

            // A null here means GetExcelConnectionString has already shown a message box about the
            // file.
            if (connString == null) return null;

            OleDbConnection objConn = new OleDbConnection(connString);
            try
            {
                objConn.Open();
            }
            catch (OleDbException ex)
            {
                // A failed Open is written to the Windows event log when permitted, and to the
                // console. Execution then continues.
                LogOpenFailure(ex);
            }

            if (objConn == null)
            {
                return null;
            }

            // 워크시트 이름들을 받아온다 
            string[] excelSheetNames = GetExcelSheetNames(objConn);

            // A null sheet list means the schema read failed, and that failure was already shown
            // in a message box.
            if (excelSheetNames == null)
            {
                return null;
            }

            // 테이블 vs 시트 : 1대1 대응이라 생각하면 된다 
            int tableCount = excelSheetNames.Length;
            ExcelTable[] excelTables = new ExcelTable[tableCount];

            for (int i = 0; i < tableCount; i++)
            {
                // From here on the row handling matches the parameterless overload: the first row
                // gives field names and later rows give records. ParentFileName is not set.
                string tableName = excelSheetNames[i];
                // 테이블 쿼리 생성 
                string query = "Select * From[" + tableName + "$]";

                // 쿼리 생성 
                OleDbCommand cmd = new OleDbCommand(query, objConn);
                // 쿼리 실행 
                OleDbDataReader dr = cmd.ExecuteReader();

                // A null reader leaves this sheet's slot in the array null.
                if (dr == null) continue;

                // 필드 개수 
                int fieldCount = dr.FieldCount;

                // 테이블 생성 
                ExcelTable newTable = new ExcelTable(tableName, fieldCount);
                int recordCount = 0;

                // 쿼리시 필드 이름은 포함하지 않으므로, 실제 record는 1행부터 존재한다 
                // 0행은 필드 이름이다 
                while (dr.Read())
                {
                    string[] record = new string[fieldCount];

                    if (recordCount == 0)
                    {
                        // 필드 이름 추가 
                        for (int j = 0; j < dr.FieldCount; j++)
                        {
                            newTable.SetFieldName(dr[j].ToString(), j);
                        }
                    }
                    else
                    {
                        // 레코드 추가 
                        for (int j = 0; j < fieldCount; j++)
                        {
                            record[j] = dr[j].ToString();
                        }

                        newTable.AddRecord(record);
                    }

                    recordCount++;
                }

                excelTables[i] = newTable;
            }

            // Closed and disposed once every sheet has been read.
            objConn.Close();
            objConn.Dispose();

            return excelTables;
        }

        /// <summary>
        /// Reads every sheet like GetExcelTables(string). It returns null when Open fails, and also
        /// when the sheet list is null, in which case it first closes the connection.
        /// </summary>
        public ExcelTable[] GetMHExcelTables(string xlspath, string Extension)
        {
            string fileName = xlspath;

            string connString = GetExcelConnectionString(xlspath);
            if (connString == null) return null;
            OleDbConnection objConn = new OleDbConnection(connString);

            try
            {
                objConn.Open();
            }
            catch (OleDbException ex)
            {
                var dddd = ex.Message;
                // Nulling the connection is what makes the following check return null after a
                // failed Open.
                objConn = null;
            }

            if (objConn == null)
            {
                return null;
            }

            // 워크시트 이름들을 받아온다 
            string[] excelSheetNames = GetExcelSheetNames(objConn);

            if (excelSheetNames != null)
            {
                // 테이블 vs 시트 : 1대1 대응이라 생각하면 된다 
                int tableCount = excelSheetNames.Length;
                ExcelTable[] excelTables = new ExcelTable[tableCount];

                for (int i = 0; i < tableCount; i++)
                {
                    // Both branches build the same query and table. The second first cuts the name
                    // at its first '$' and removes single quotes; the first uses the name as it
                    // stands.
                    string tableName = excelSheetNames[i];

                    // 시트이름 뒤에 _xlnm#_FilterDatabase가 붙는 경우 방지 
                    int temp2 = tableName.IndexOf('$', 0);

                    // 파일에 시트 이름이 없는 경우 
                    if (temp2 == -1)
                    {
                        // 테이블 쿼리 생성 
                        string query = "Select * From[" + tableName + "$]";

                        // 쿼리 생성 
                        OleDbCommand cmd = new OleDbCommand(query, objConn);
                        // 쿼리 실행 
                        OleDbDataReader dr = cmd.ExecuteReader();

                        if (dr == null) continue;

                        // 필드 개수 
                        int fieldCount = dr.FieldCount;

                        // 테이블 생성 
                        ExcelTable newTable = new ExcelTable(tableName, fieldCount);
                        int recordCount = 0;

                        // 쿼리시 필드 이름은 포함하지 않으므로, 실제 record는 1행부터 존재한다 
                        // 0행은 필드 이름이다 
                        while (dr.Read())
                        {
                            string[] record = new string[fieldCount];

                            // As in the other readers, HDR=NO makes the first row the source of
                            // field names.
                            if (recordCount == 0)
                            {
                                // 필드 이름 추가 
                                for (int j = 0; j < dr.FieldCount; j++)
                                {
                                    newTable.SetFieldName(dr[j].ToString(), j);
                                }
                            }
                            else
                            {
                                // 레코드 추가 
                                for (int j = 0; j < fieldCount; j++)
                                {
                                    record[j] = dr[j].ToString();
                                }

                                newTable.AddRecord(record);
                            }

                            recordCount++;
                        }

                        excelTables[i] = newTable;
                    }
                    else
                    {
                        // Example: Sales$_FilterDatabase is cut to Sales, so the query becomes
                        // Select * From[Sales$].
                        tableName = tableName.Remove(temp2);

                        // single quote 자르기 
                        tableName = tableName.Replace("'", "");


                        // 테이블 쿼리 생성 
                        string query = "Select * From[" + tableName + "$]";

                        // 쿼리 생성 
                        OleDbCommand cmd = new OleDbCommand(query, objConn);
                        // 쿼리 실행 
                        OleDbDataReader dr = cmd.ExecuteReader();

                        if (dr == null) continue;

                        // 필드 개수 
                        int fieldCount = dr.FieldCount;

                        // 테이블 생성 
                        ExcelTable newTable = new ExcelTable(tableName, fieldCount);
                        int recordCount = 0;

                        // 쿼리시 필드 이름은 포함하지 않으므로, 실제 record는 1행부터 존재한다 
                        // 0행은 필드 이름이다 
                        while (dr.Read())
                        {
                            string[] record = new string[fieldCount];

                            if (recordCount == 0)
                            {
                                // 필드 이름 추가 
                                for (int j = 0; j < dr.FieldCount; j++)
                                {
                                    newTable.SetFieldName(dr[j].ToString(), j);
                                }
                            }
                            else
                            {
                                // 레코드 추가 
                                for (int j = 0; j < fieldCount; j++)
                                {
                                    record[j] = dr[j].ToString();
                                }

                                newTable.AddRecord(record);
                            }

                            recordCount++;
                        }

                        excelTables[i] = newTable;
                    }
                }
                // The connection is closed and disposed both here and on the null-sheet-list path
                // below.
                objConn.Close();
                objConn.Dispose();

                return excelTables;
            }

            else
            {
                objConn.Close();
                objConn.Dispose();

                return null;
            }
        }

        /// <summary>
        /// Unlike the other ExcelTable readers, no row is treated as a header. Every row, the first
        /// included, is added as a record, and field names are never set.
        /// </summary>
        public ExcelTable[] GetMSCExcelTables(string xlspath)
        {
            string fileName = xlspath;

            string connString = GetExcelConnectionString(fileName);
            // A null connection string means the file failed the version check and a message box
            // was already shown.
            if (connString == null) return null;
            OleDbConnection objConn = new OleDbConnection(connString);
            try
            {
                objConn.Open();
            }
            catch (OleDbException ex)
            {
                LogOpenFailure(ex);
            }

            if (objConn == null)
            {
                return null;
            }

            // 워크시트 이름들을 받아온다 
            string[] excelSheetNames = GetExcelSheetNames(objConn);

            if (excelSheetNames == null)
            {
                return null;
            }

            // 테이블 vs 시트 : 1대1 대응이라 생각하면 된다 
            int tableCount = excelSheetNames.Length;
            ExcelTable[] excelTables = new ExcelTable[tableCount];

            for (int i = 0; i < tableCount; i++)
            {
                string tableName = excelSheetNames[i];

                // 시트이름 뒤에 _xlnm#_FilterDatabase가 붙는 경우 방지 
                int temp2 = tableName.IndexOf('$', 0);

                // The name is cut only when a '$' is present. Single quotes are stripped either
                // way.
                if (temp2 != -1)
                {
                    tableName = tableName.Remove(temp2);
                }

                // single quote 자르기 
                tableName = tableName.Replace("'", "");


                // 테이블 쿼리 생성 
                string query = "Select * From[" + tableName + "$]";

                // 쿼리 생성 
                OleDbCommand cmd = new OleDbCommand(query, objConn);
                // 쿼리 실행 
                OleDbDataReader dr = cmd.ExecuteReader();

                if (dr == null) continue;

                // 필드 개수 
                int fieldCount = dr.FieldCount;

                // 테이블 생성 
                ExcelTable newTable = new ExcelTable(tableName, fieldCount);
                int recordCount = 0;

                // 쿼리시 필드 이름은 포함하지 않으므로, 실제 record는 1행부터 존재한다 
                // 0행은 필드 이름이다 
                while (dr.Read())
                {
                    // Example: a header row plus three data rows gives four records, with the
                    // header row as the first record.
                    string[] record = new string[fieldCount];
                    for (int j = 0; j < fieldCount; j++)
                    {
                        record[j] = dr[j].ToString();
                    }
                    newTable.AddRecord(record);

                    recordCount++;
                }

                excelTables[i] = newTable;
            }

            // Closed and disposed after the last sheet has been read.
            objConn.Close();
            objConn.Dispose();

            return excelTables;
        }

        /// <summary>
        /// Returns a map from sheet name to zero-based row index to zero-based column index to cell
        /// text, without using ExcelTable. The first row of each sheet is stored as row 0 like any
        /// other.
        /// </summary>
        public Dictionary<string, Dictionary<int, Dictionary<int, string>>> GetMSCExceldicTables(string xlspath)
        {
            // A single map is built up across all sheets and returned as a whole.
            Dictionary<string, Dictionary<int, Dictionary<int, string>>> nameDictionary =
                new Dictionary<string, Dictionary<int, Dictionary<int, string>>>();

            string fileName = xlspath;

            string connString = GetExcelConnectionString(fileName);
            if (connString == null) return null;
            OleDbConnection objConn = new OleDbConnection(connString);
            try
            {
                objConn.Open();
            }
            catch (OleDbException ex)
            {
                LogOpenFailure(ex);
            }

            if (objConn == null)
            {
                return null;
            }

            // 워크시트 이름들을 받아온다 
            string[] excelSheetNames = GetExcelSheetNames(objConn);

            if (excelSheetNames == null)
            {
                return null;
            }

            // 테이블 vs 시트 : 1대1 대응이라 생각하면 된다 

            foreach (string excelSheetName in excelSheetNames)
            {
                string tableName = excelSheetName;

                // 시트이름 뒤에 _xlnm#_FilterDatabase가 붙는 경우 방지 
                int temp2 = tableName.IndexOf('$', 0);

                // 파일에 시트 이름이 없는 경우 
                if (temp2 == -1)
                {
                    // The same query and row handling run in both branches. This branch only
                    // strips quotes, while the other branch also cuts the name at '$'.
                    tableName = tableName.Replace("'", "");

                    // 테이블 쿼리 생성 
                    string query = "Select * From[" + tableName + "$]";

                    // 쿼리 생성 
                    OleDbCommand cmd = new OleDbCommand(query, objConn);
                    // 쿼리 실행 
                    OleDbDataReader dr = cmd.ExecuteReader();

                    if (dr == null) continue;
                    // A sheet name seen again reuses its existing row map instead of failing on
                    // Add.
                    if (!nameDictionary.ContainsKey(tableName))
                    {
                        nameDictionary.Add(tableName, new Dictionary<int, Dictionary<int, string>>());
                    }

                    // 필드 개수 
                    int fieldCount = dr.FieldCount;

                    // Row indices restart at 0 for each sheet and count every row the reader
                    // returns.
                    int recordCount = 0;

                    while (dr.Read())
                    {
                        string[] record = new string[fieldCount];
                        for (int j = 0; j < fieldCount; j++)
                        {
                            // The first column of a row creates that row's map, and later columns
                            // go into it. If a column key already exists, it is left unchanged, so
                            // the first stored value wins.
                            if (!nameDictionary[tableName].ContainsKey(recordCount))
                            {
                                nameDictionary[tableName].Add(recordCount, new Dictionary<int, string>());

                                // An empty cell arrives as DBNull, whose ToString gives an empty
                                // string, so it is stored with an empty value. Example: rows [A,B]
                                // and [1,2] give row 0 with columns 0 and 1 holding A and B, and
                                // row 1 holding 1 and 2.
                                if (dr[j] != null)
                                    nameDictionary[tableName][recordCount].Add(j, dr[j].ToString());
                            }
                            else
                            {
                                if (dr[j] != null)
                                    if (!nameDictionary[tableName][recordCount].ContainsKey(j))
                                        nameDictionary[tableName][recordCount].Add(j, dr[j].ToString());
                            }
                        }

                        recordCount++;
                    }
                }
                else
                {
                    tableName = tableName.Remove(temp2);

                    // single quote 자르기 
                    tableName = tableName.Replace("'", "");


                    // 테이블 쿼리 생성 
                    string query = "Select * From[" + tableName + "$]";

                    // 쿼리 생성 
                    OleDbCommand cmd = new OleDbCommand(query, objConn);
                    // 쿼리 실행 
                    OleDbDataReader dr = cmd.ExecuteReader();

                    if (dr == null) continue;
                    // Registering the sheet before reading any rows means a sheet with no rows
                    // still appears, with an empty row map.
                    if (!nameDictionary.ContainsKey(tableName))
                    {
                        nameDictionary.Add(tableName, new Dictionary<int, Dictionary<int, string>>());
                    }

                    // 필드 개수 
                    int fieldCount = dr.FieldCount;

                    int recordCount = 0;

                    while (dr.Read())
                    {
                        string[] record = new string[fieldCount];
                        for (int j = 0; j < fieldCount; j++)
                        {
                            if (!nameDictionary[tableName].ContainsKey(recordCount))
                            {
                                nameDictionary[tableName].Add(recordCount, new Dictionary<int, string>());

                                if (dr[j] != null)
                                    nameDictionary[tableName][recordCount].Add(j, dr[j].ToString());
                            }
                            else
                            {
                                if (dr[j] != null)
                                    if (!nameDictionary[tableName][recordCount].ContainsKey(j))
                                        nameDictionary[tableName][recordCount].Add(j, dr[j].ToString());
                            }
                        }

                        // Row indices advance once per row, not per cell, so every column of a row
                        // lands under the same key.
                        recordCount++;
                    }
                }
            }

            // Closed and disposed after the last sheet has been read.
            objConn.Close();
            objConn.Dispose();

            return nameDictionary;
        }

        /// <summary>
        /// 연결 문자열 리턴 
        /// - 파일이 열 필드 이름을 언급하고 있는지 여부(HDR) 
        /// - 엑셀 버전 
        /// 가 고려대상이다 
        /// </summary>
        public string GetExcelConnectionString()
        {
            // This dialog lists only .xls files. The byte check below still decides which template
            // is used.
            OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "엑셀파일(*.xls)|*.xls";

            String fileName = "";

            if (openfile.ShowDialog() == DialogResult.OK)
            {
                fileName = openfile.FileName;

                // FileName is stored as soon as OK is pressed, even if the version check below
                // then throws.
                FileName = fileName;
            }
            else return null;

            if (string.IsNullOrEmpty(fileName)) return null;

            // Only HDR[0] is used, so every connection string built here sets HDR=NO.
            string[] HDR = new string[] {"NO", "YES"};

            string header = string.Empty;

            string result = string.Empty;

            header = HDR[0];

            // 엑셀 버전 검사 
            switch (GetExcelFileVersion(fileName))
            {
                // This overload throws for a file whose check failed (-2) or that matched neither
                // signature (-1). The path overload shows the same text in a message box and
                // returns null instead.
                case -2:
                    throw new Exception(fileName + "의 형식검사중 오류가 발생하였습니다.");
                case -1:
                    throw new Exception(fileName + "은 엑셀 파일형식이 아닙니다.");
                case 0:
                    result = string.Format(ConnectStrFrm_Excel97_2003, fileName, header, "1");
                    break;
                case 1:
                    result = string.Format(ConnectStrFrm_Excel, fileName, header, "1");
                    break;
                // GetExcelFileVersion returns only -2, -1, 0 or 1, so this case leaves result as
                // an empty string.
                default:
                    break;


            }

            return result;
        }

        /// <summary>
        /// Makes the same version-based choice as the dialog overload, for a path given by the
        /// caller. Problems are shown in a message box and return null instead of throwing.
        /// </summary>
        public string GetExcelConnectionString(string Path)
        {
            string fileName = Path;


            string[] HDR = new string[] {"NO", "YES"};

            string header = string.Empty;

            string result = string.Empty;

            // As in the dialog overload, only HDR[0] is used, so the header row is always returned
            // as data.
            header = HDR[0];

            // 엑셀 버전 검사 
            switch (GetExcelFileVersion(fileName))
            {
                case -2:
                    XtraMessageBox.Show(fileName + "의 형식검사중 오류가 발생하였습니다.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                case -1:
                    XtraMessageBox.Show(fileName + "은 엑셀 파일형식이 아닙니다.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                case 0:
                    result = string.Format(ConnectStrFrm_Excel97_2003, fileName, header, "1");
                    break;
                case 1:
                    result = string.Format(ConnectStrFrm_Excel, fileName, header, "1");
                    break;
                default:
                    break;


            }

            return result;
        }

        /// <summary>
        /// 엑셀 파일의 버전을 리턴 
        /// </summary>
        /// <param name="XlsFile">엑셀 파일(경로 포함)</param>
        /// <returns>0 : .xls 파일, 1 : .xlsx 파일</returns>
        public int GetExcelFileVersion(string XlsFile)
        {
            // Two rows of five bytes. The file's first five bytes are compared with each row in
            // turn, and a full match returns that row's index.
            byte[,] versions = new byte[2, 5] {{208, 207, 17, 224, 161}, {80, 75, 3, 4, 20}};

            // -1: .xls, xlsx 파일 확장자도 아니고 엑셀 확장자도 아닌 파일 
            // -2: 파일 형식 검사 중 오류 발생 

            int result = -1;
            // Constructing FileInfo does not touch the disk. A missing or unopenable file fails in
            // Open below and is caught as -2.
            System.IO.FileInfo topCoatX = new System.IO.FileInfo(XlsFile);
            if (topCoatX != null)
            {
                try
                {
                    // FileShare.Write lets other handles write to the file while these bytes are
                    // read.
                    System.IO.FileStream fs = topCoatX.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read,
                        System.IO.FileShare.Write);
                    topCoatX = null;
                    byte[] tmp = new byte[5];

                    // If fewer than five bytes are read, the unread positions stay 0. Neither row
                    // begins with 0, so such a file ends as -1.
                    fs.Read(tmp, 0, 5);

                    // Trace: if the first two bytes match row 0 but the third does not, the inner
                    // loop breaks at j = 2 with result still -1, and row 1 is tried. Only reaching
                    // j = 4 with every byte equal sets result, and the outer break then stops
                    // further rows.
                    for (int i = 0; i < 2; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            if (tmp[j] != versions[i, j])
                            {
                                break;
                            }
                            else
                            {
                                if (j == 4) result = i;
                            }
                        }

                        if (result >= 0)
                        {
                            break;
                        }
                    }

                    fs.Close();
                }
                catch (Exception ex)
                {
                    // Any exception while opening or reading becomes -2. The message goes only to
                    // the debug output.
                    result = -2;
                    System.Diagnostics.Debug.WriteLine(ex.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// Excel 열기 대화 상자 열기 
        /// </summary>
        /// <returns>엑셀 대화상자로 연결된 Excel Full Path name</returns>
        public string ShowOpenExcelDialog(string title)
        {
            string result = string.Empty;

            OpenFileDialog openfile = new OpenFileDialog();

            openfile.Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
            openfile.Title = title;

            // Returns the chosen full path, or an empty string when the user cancels. The filter
            // offers both extensions together and each one alone.
            if (openfile.ShowDialog() == DialogResult.OK)
            {
                result = openfile.FileName;

                return result;
            }

            return string.Empty;
        }
    }
}
