using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using System.Data.OleDb;

namespace ProjectSystem.Util
{
    /// <summary>
    /// Reads workbooks through the ACE OLE DB provider. FileName links the parameterless
    /// dialog-based GetExcelConnectionString to the parameterless GetExcelTables.
    /// </summary>
    public class ExcelUtil
    {
        #region 엑셀 Oledb 연결 문자열 Const 변수

        /// <summary>
        /// Placeholders: {0} file path, {1} HDR value, {2} IMEX value. The path is quoted inside
        /// the string so that characters such as ';' in it do not end the Data Source value.
        /// </summary>
        private const string ConnectStrFrm_Excel97_2003 = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                                    "Data Source=\"{0}\";" +
                                    "Mode=ReadWrite|Share Deny None;" +
                                    "Extended Properties='Excel 8.0; HDR={1}; IMEX={2}';" +
                                    "Persist Security Info=False";

        /// <summary>
        /// Same placeholders as the Excel 8.0 format. Used when GetExcelFileVersion returns 1.
        /// </summary>
        private const string ConnectStrFrm_Excel = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                                    "Data Source=\"{0}\";" +
                                    "Mode=ReadWrite|Share Deny None;" +
                                    "Extended Properties='Excel 12.0; HDR={1}; IMEX={2}';" +
                                    "Persist Security Info=False";

        #endregion

        #region 엑셀 시트의 리스트 가져오기
        /// <summary>
        /// 엑셀 시트의 리스트 가져오기
        /// (Excel97-2003버전 엑셀 시트 리스트 구하기)
        /// </summary>
        /// <param name="excelFile">엑셀 파일 경로</param>
        /// <returns>
        /// (2009.06.26)
        /// 조회된 엑셀 시트들의 이름 배열
        /// 조회된 엑셀 시트가 없을 경우 Count가 0인 배열 반환
        /// 시트 이름 중 일부 문자가치환됨
        /// 예: $가 제거됨, 시트이름이 '(작은따옴표)로 싸여있을경우 '가 제거됨
        /// 따라서 시트이름에  '(작은따옴표) 또는 $를 사용할 수 없음.
        /// </returns>
        private string[] GetExcelSheetNames(string excelFile)
        {
            // Opens and closes its own connection from a path. Returns null on error or when there
            // is no schema, and otherwise returns an array that may be empty.
            OleDbConnection objConn = null;
            DataTable dt = null;
            List<string> shtNames = new List<string>();

            try
            {
                // 연결 문자열 
                string connString = "Provider=Microsoft.ACE.OLEDB.12.0;" + 
                               "Data Source=" + excelFile + ";" + 
                               "Extended Properties=Excel 8.0;";

                // 연결 
                objConn = new OleDbConnection(connString);
                // This connection string is built by plain concatenation, unlike the format
                // constants above.
                objConn.Open();

                // 엑셀 스키마 가져오기 
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                if (dt == null)
                {
                    return null;
                }
 
                String tempStr ;
                int find_index;

                // The Tables schema also lists entries that are not worksheets. Only names
                // containing '$' are kept, and they are cut at the first '$'. For example, "'My
                // Sheet$'" becomes "'My Sheet" and then "My Sheet". "A$" and "A$B" both reduce to
                // "A", which is why duplicates are dropped below.
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    tempStr = row["TABLE_NAME"].ToString();
                    find_index = tempStr.IndexOf('$', 0);
                    if (find_index == -1)
                    {
                        // "$"표가 붙지 않은것은 Sheet가 아님
                        continue;
                    }

                    // 붙어있는 "$"표 제거
                    tempStr = tempStr.Remove(find_index);

                    // 시트 이름이 '로 싸여있을 경우 제거
                    tempStr = tempStr.Replace("'", "");

                    // 이름이 중복되는 시트 이름은 리스트에 추가하지 않음
                    if (shtNames.Contains(tempStr))
                    {
                        // Only the first occurrence of a reduced name is kept, so the result keeps
                        // schema order without repeats.
                        continue;
                    }

                    // 목록에 추가
                    shtNames.Add(tempStr);
                }

                //리턴할 배열 준비
                string[] retNames = new string[shtNames.Count];
                int j = 0;

                foreach (string s in shtNames)
                {
                    retNames[j] = s;
                    j++;
                }

                return retNames;
            }
            // 예외 처리 
            catch (Exception ex)
            {
                // On failure the error is shown to the user and null is returned, not an empty
                // array, so callers must check for null.
                XtraMessageBox.Show(ex.Message);
                return null;
            }
            // 연결 종료 
            finally
            {
                // The finally block runs on every return above, including the early null returns.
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
        /// 엑셀 파일의 시트 리스트 가져오기
        /// (Excel2007버전 엑셀 시트 리스트 구하기)
        /// </summary>
        /// <param name="objConn">접속 OleDbConnection 인스턴스</param>
        /// <returns>
        /// (2009.06.26)
        /// 조회된 엑셀 시트들의 이름 배열
        /// 조회된 엑셀 시트가 없을 경우 Count가 0인 배열 반환
        /// 시트 이름 중 일부 문자가치환됨
        /// 예: $가 제거됨, 시트이름이 '(작은따옴표)로 싸여있을경우 '가 제거됨
        /// 따라서 시트이름에  '(작은따옴표) 또는 $를 사용할 수 없음.
        /// </returns>
        private string[] GetExcelSheetNames(OleDbConnection objConn)
        {
            // Expects an already open connection and leaves it open. Closing it is the caller's
            // job.
            System.Data.DataTable dt = null;
            List<string> shtNames = new List<string>();
            
            try
            {
                // 엑셀 스키마 가져오기 
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                
                if (dt == null)
                {
                    // Null means the schema could not be read, which is distinct from an empty
                    // array for a workbook without sheets.
                    return null;
                }


                string tempStr;
                int find_index;
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    tempStr = row["TABLE_NAME"].ToString();
                    find_index = tempStr.IndexOf('$', 0);
                    if (find_index == -1)
                    {
                        // "$"표가 붙지 않은것은 Sheet가 아님
                        continue;
                    }

                    // 붙어있는 "$"표 제거
                    tempStr = tempStr.Remove(find_index);

                    // 시트 이름이 '로 싸여있을 경우 제거
                    tempStr = tempStr.Replace("'", "");

                    // 이름이 중복되는 시트 이름은 리스트에 추가하지 않음
                    if (shtNames.Contains(tempStr))
                    {
                        continue;
                    }

                    // 목록에 추가
                    shtNames.Add(tempStr);
                }

                //리턴할 배열 준비
                string[] retNames = new string[shtNames.Count];
                int j = 0;

                foreach (string s in shtNames)
                {
                    retNames[j] = s;
                    j++;
                }

                return retNames;
            }
            // 예외 처리 
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return null;
            }
        }
        #endregion

        #region 엑셀 테이블의 배열 가져오기
        /// <summary>
        /// 엑셀 테이블 가져오기
        /// </summary>
        /// <returns>
        /// hidden 시트를 제외한 시트의 ExcelTable 구조 배열
        /// </returns>
        public ExcelTable[] GetExcelTables()
        {
            //엑셀 파일경로 대화창 표시
            string strCon = GetExcelConnectionString();
            // Null means the dialog was cancelled. An unrecognised file does not return here,
            // because the parameterless GetExcelConnectionString throws instead.
            if (string.IsNullOrEmpty(strCon))
            {
                return null;
            }

            //엑셀 연결
            OleDbConnection objConn = new OleDbConnection(strCon);
            // Open is not guarded, so a provider failure propagates to the caller.
            objConn.Open();            

            //엑셀 Sheet 리스트 구하기
            string[] sheetNames = GetExcelSheetNames(objConn);
            int shtCnt = sheetNames.Length;                         //엑셀 데이터 Sheet 개수
            ExcelTable[] ets = new ExcelTable[shtCnt];              //리턴할 ExcelTable 배열 준비

            //전체 Sheet를 Loop
            for (int shtIndex = 0; shtIndex < shtCnt; shtIndex++)
            {
                //Sheet 이름
                string shtName = sheetNames[shtIndex];

                //Sheet 이름에 $이 붙어있을 경우 제거
                int dollarIndex = shtName.IndexOf('$', 0);
                if (dollarIndex >= 0)
                {
                    shtName = shtName.Remove(dollarIndex);
                }
                //Sheet 이름에 '이 들어있을 경우 제거 2011.12.01 추가
                shtName = shtName.Replace("'", "");

                //데이터 가져오기 SQL문 준비
                string sqlCommand = "Select * From" + '[' + shtName + "$]";

                //SQL문 실행
                OleDbCommand objCmd = new OleDbCommand(sqlCommand, objConn);
                OleDbDataReader objDR = objCmd.ExecuteReader();
                if (objDR == null)
                {
                    continue;
                }

                //DataReader에서 Field의 개수 획득
                int fieldCnt = objDR.FieldCount;

                //Sheet 데이터를 담아 사용할 ExcelTable 인스턴스 생성
                ExcelTable et = new ExcelTable(shtName, fieldCnt);
                // FileName is set only by the dialog in the parameterless
                // GetExcelConnectionString, so only this overload fills ParentFileName.
                et.ParentFileName = this.FileName;

                int readResult = 0; 
                //DataReader에서 한줄씩 읽어 Sheet내용 로드
                while (objDR.Read())
                {
                    string[] record = new string[fieldCnt];

                    // The connection string always passes HDR=NO, so the provider returns the
                    // header row as ordinary data. The first row read therefore supplies the field
                    // names and every later row becomes a record. For example, rows [Name, Qty]
                    // and [Bolt, 4] give the field names Name and Qty and one record {"Bolt",
                    // "4"}. A sheet with no rows gets no field names at all.
                    if (readResult == 0)
                    {
                        //Field를 미리 할당함(ExcelTable의 첫번째 Row는 Column이름임)
                        for (int fieldIndex = 0; fieldIndex < objDR.FieldCount; fieldIndex++)
                        {
                            et.SetFieldName(objDR[fieldIndex].ToString(), fieldIndex);
                        }
                    }
                    else
                    {
                        //데이터 입력
                        for (int fieldIndex = 0; fieldIndex < fieldCnt; fieldIndex++)
                        {
                            // DBNull.ToString() returns an empty string, so empty cells become "".
                            record[fieldIndex] = objDR[fieldIndex].ToString();
                        }
                        et.AddRecord(record);                        
                    }

                    readResult++;
                }

                // If the reader is null, this slot stays null, so callers must allow null entries
                // in the array.
                ets[shtIndex] = et;
            }

            //연결 해제
            objConn.Close();

            return ets;
        }

        /// <summary>
        /// Writes a failed Open to the event log when permitted, and to the console.
        /// </summary>
        private static void LogOpenFailure(OleDbException ex)
        {
            try
            {
                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                eventLog.Source = "My Application";
                eventLog.WriteEntry(ex.Message);
            }
            catch (System.Security.SecurityException)
            {
            }

            System.Console.WriteLine(ex.Message);
        }

        /// <summary>
        /// 엑셀 테이블 가져오기
        /// </summary>
        /// <param name="xlspath">엑셀 경로</param>
        /// <returns>
        /// hidden 시트를 제외한 시트의 ExcelTable 구조 배열
        /// </returns>
        public ExcelTable[] GetExcelTables(string xlspath)
        {
            // 2011.12.26 추가
            if (string.IsNullOrEmpty(xlspath))
            {
                // A null or empty path returns null without opening anything.
                return null;
            }
            
            string excelFilePath = xlspath;
            string strCon = GetExcelConnectionString(excelFilePath);
            // GetExcelConnectionString(path) has already shown a message box for an unreadable or
            // unrecognised file when it returns null.
            if (strCon == null)
            {
                return null;
            }            
           
            //엑셀 연결
            OleDbConnection objConn = new OleDbConnection(strCon);
            try
            {
                // An open failure is written to the event log when permitted and to the console, and
                // execution then continues past this block.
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

            //엑셀 Sheet 리스트 구하기
            string[] sheetNames = GetExcelSheetNames(objConn);


            if (sheetNames == null)
            {
                return null;
            }
            //2011.12.26 추가

            int shtCnt = sheetNames.Length;                         //엑셀 데이터 Sheet 개수
            ExcelTable[] ets = new ExcelTable[shtCnt];              //리턴할 ExcelTable 배열 준비

            //전체 Sheet를 Loop
            for (int shtIndex = 0; shtIndex < shtCnt; shtIndex++)
            {
                //Sheet 이름
                string shtName = sheetNames[shtIndex];

                //데이터 가져오기 SQL문 준비
                string sqlCommand = "Select * From" + '[' + shtName + "$]";

                //SQL문 실행
                OleDbCommand objCmd = new OleDbCommand(sqlCommand, objConn);
                OleDbDataReader objDR = objCmd.ExecuteReader();
                if (objDR == null)
                {
                    continue;
                }

                //DataReader에서 Field의 개수 획득
                int fieldCnt = objDR.FieldCount;

                //Sheet 데이터를 담아 사용할 ExcelTable 인스턴스 생성
                ExcelTable et = new ExcelTable(shtName, fieldCnt);

                int readResult = 0;
                //DataReader에서 한줄씩 읽어 Sheet내용 로드
                while (objDR.Read())
                {
                    string[] record = new string[fieldCnt];

                    if (readResult == 0)
                    {
                        //Field를 미리 할당함(ExcelTable의 첫번째 Row는 Column이름임)
                        for (int fieldIndex = 0; fieldIndex < objDR.FieldCount; fieldIndex++)
                        {
                            et.SetFieldName(objDR[fieldIndex].ToString(), fieldIndex);
                        }
                    }
                    else
                    {
                        //데이터 입력

                        for (int fieldIndex = 0; fieldIndex < fieldCnt; fieldIndex++)
                        {
                            record[fieldIndex] = objDR[fieldIndex].ToString();
                        }
                        et.AddRecord(record);
                    }

                    readResult++;
                }

                ets[shtIndex] = et;
            }

            //연결 해제
            objConn.Close();
            objConn.Dispose();
            return ets;
        }

          /// <summary>
        /// 물량표 엑셀 데이터테이블 가져오기
        /// </summary>
        /// <param name="xlspath">엑셀 경로</param>
        /// <returns>
        /// hidden 시트를 제외한 시트의 ExcelTable 구조 배열
        /// </returns>
        public ExcelTable[] GetMHExcelTables(string xlspath,string Extension )
        {
            string excelFilePath = xlspath;

            string strCon =GetExcelConnectionString(xlspath);
            if (strCon == null)
            {
                return null;
            }

            //엑셀 연결
            OleDbConnection objConn = new OleDbConnection(strCon);
            try
            {
                // A workbook that cannot be opened is not reported here. The connection is dropped
                // and the method returns null.
                objConn.Open();
            }
            catch (OleDbException)
            {
                //모델에 엑셀파일가 없을때 Return 무시
                objConn = null;
                
            }
                        
            if (objConn == null)
            {
                return null;
            }

            //엑셀 Sheet 리스트 구하기
            string[] sheetNames = GetExcelSheetNames(objConn);

            if (sheetNames != null)
            {
                int shtCnt = sheetNames.Length;                         //엑셀 데이터 Sheet 개수
                ExcelTable[] ets = new ExcelTable[shtCnt];              //리턴할 ExcelTable 배열 준비

                //전체 Sheet를 Loop
                for (int shtIndex = 0; shtIndex < shtCnt; shtIndex++)
                {
                    //Sheet 이름
                    string shtName = sheetNames[shtIndex];

                    //Sheet 이름에 $이 붙어있을 경우 제거
                    int dollarIndex = shtName.IndexOf('$', 0);


                    // Names from GetExcelSheetNames already have '$' removed, so they take this
                    // branch and are queried with '$' re-appended.
                    if (dollarIndex == -1)
                    {
                        //데이터 가져오기 SQL문 준비
                        string sqlCommand = "Select * From" + '[' + shtName + "$]";

                        //SQL문 실행
                        OleDbCommand objCmd = new OleDbCommand(sqlCommand, objConn);
                        OleDbDataReader objDR = objCmd.ExecuteReader();
                        if (objDR != null)
                        {
                            //DataReader에서 Field의 개수 획득
                            int fieldCnt = objDR.FieldCount;

                            //Sheet 데이터를 담아 사용할 ExcelTable 인스턴스 생성
                            ExcelTable et = new ExcelTable(shtName, fieldCnt);

                            int readResult = 0;
                            //DataReader에서 한줄씩 읽어 Sheet내용 로드
                            while (objDR.Read())
                            {
                                string[] record = new string[fieldCnt];

                                if (readResult == 0)
                                {
                                    //Field를 미리 할당함(ExcelTable의 첫번째 Row는 Column이름임)
                                    for (int fieldIndex = 0; fieldIndex < objDR.FieldCount; fieldIndex++)
                                    {
                                        et.SetFieldName(objDR[fieldIndex].ToString(), fieldIndex);
                                    }
                                }
                                else
                                {
                                    //데이터 입력

                                    for (int fieldIndex = 0; fieldIndex < fieldCnt; fieldIndex++)
                                    {
                                        record[fieldIndex] = objDR[fieldIndex].ToString();
                                    }
                                    et.AddRecord(record);
                                }

                                readResult++;
                            }

                            ets[shtIndex] = et;
                        }
                    }
                    else if (dollarIndex != -1)
                    {

                        //해당 쉬트명의 위치를 ($)표로 구분함.... 
                        // 붙어있는 "$"표 제거
                        shtName = shtName.Remove(dollarIndex);

                        //Sheet 이름에 '이 들어있을 경우 제거 2011.12.01 추가
                        shtName = shtName.Replace("'", "");

                        //데이터 가져오기 SQL문 준비
                        string sqlCommand = "Select * From" + '[' + shtName + "$]";

                        //SQL문 실행
                        OleDbCommand objCmd = new OleDbCommand(sqlCommand, objConn);
                        OleDbDataReader objDR = objCmd.ExecuteReader();
                        if (objDR != null)
                        {
                            //DataReader에서 Field의 개수 획득
                            int fieldCnt = objDR.FieldCount;

                            //Sheet 데이터를 담아 사용할 ExcelTable 인스턴스 생성
                            ExcelTable et = new ExcelTable(shtName, fieldCnt);

                            int readResult = 0;
                            //DataReader에서 한줄씩 읽어 Sheet내용 로드
                            while (objDR.Read())
                            {
                                string[] record = new string[fieldCnt];

                                if (readResult == 0)
                                {
                                    //Field를 미리 할당함(ExcelTable의 첫번째 Row는 Column이름임)
                                    for (int fieldIndex = 0; fieldIndex < objDR.FieldCount; fieldIndex++)
                                    {
                                        et.SetFieldName(objDR[fieldIndex].ToString(), fieldIndex);
                                    }
                                }
                                else
                                {
                                    //데이터 입력

                                    for (int fieldIndex = 0; fieldIndex < fieldCnt; fieldIndex++)
                                    {
                                        record[fieldIndex] = objDR[fieldIndex].ToString();
                                    }
                                    et.AddRecord(record);
                                }

                                readResult++;
                            }

                            ets[shtIndex] = et;
                        }
                    }
                }
                //연결 해제
                objConn.Close();
                objConn.Dispose();
                return ets;
            }
            else
            {
                //연결 해제
                objConn.Close();
                objConn.Dispose();
                return null;
               
            }
        }

        /// <summary>
        /// Unlike the other readers, this one sets no field names. Every row, including the first,
        /// is added as a record.
        /// </summary>
        public ExcelTable[] GetMSCExcelTables(string xlspath)
        {
            string excelFilePath = xlspath;
           
            string strCon = GetExcelConnectionString(excelFilePath);
            if (strCon == null)
            {
                return null;
            }

            //엑셀 연결
            OleDbConnection objConn = new OleDbConnection(strCon);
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

            //엑셀 Sheet 리스트 구하기
            string[] sheetNames = GetExcelSheetNames(objConn);

            if (sheetNames == null)
            {
                objConn.Dispose();
                return null;
            }

            int shtCnt = sheetNames.Length;                         //엑셀 데이터 Sheet 개수
            ExcelTable[] ets = new ExcelTable[shtCnt];              //리턴할 ExcelTable 배열 준비

            //전체 Sheet를 Loop
            for (int shtIndex = 0; shtIndex < shtCnt; shtIndex++)
            {
                //Sheet 이름
                string shtName = sheetNames[shtIndex];

                // GetExcelSheetNames gives the names without '$'; the query appends it again.
                //Sheet 이름에 '이 들어있을 경우 제거 2011.12.01 추가
                shtName = shtName.Replace("'", "");
                //데이터 가져오기 SQL문 준비
                string sqlCommand = "Select * From" + '[' + shtName + "$]";

                //SQL문 실행
                OleDbCommand objCmd = new OleDbCommand(sqlCommand, objConn);
                OleDbDataReader objDR = objCmd.ExecuteReader();
                if (objDR == null)
                {
                    continue;
                }

                //DataReader에서 Field의 개수 획득
                int fieldCnt = objDR.FieldCount;

                //Sheet 데이터를 담아 사용할 ExcelTable 인스턴스 생성
                ExcelTable et = new ExcelTable(shtName, fieldCnt);

                int readResult = 0;
                //DataReader에서 한줄씩 읽어 Sheet내용 로드
                while (objDR.Read())
                {
                    string[] record = new string[fieldCnt];

                    for (int fieldIndex = 0; fieldIndex < fieldCnt; fieldIndex++)
                    {
                        record[fieldIndex] = objDR[fieldIndex].ToString();
                    }
                    et.AddRecord(record);
                    readResult++;
                }

                ets[shtIndex] = et;
            }

            //연결 해제
            objConn.Close();
            objConn.Dispose();
            return ets;
        }

        /// <summary>
        /// Result shape is sheet name, then row index, then column index, then cell text. Row
        /// indexes start at 0 with the sheet's first row, because HDR=NO and no header row is split
        /// off. For example, a sheet "Data" whose first row is Name, Qty gives dic["Data"][0][1] ==
        /// "Qty".
        /// </summary>
        public Dictionary<string, Dictionary<int, Dictionary<int, string>>>GetMSCExceldicTables(string xlspath)
        {
            Dictionary<string, Dictionary<int, Dictionary<int, string>>> dic_readdata= new Dictionary<string,Dictionary<int,Dictionary<int,string>>>();
            string excelFilePath = xlspath;

            string strCon = GetExcelConnectionString(excelFilePath);
            if (strCon == null)
            {
                return null;
            }

            //엑셀 연결
            OleDbConnection objConn = new OleDbConnection(strCon);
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

            //엑셀 Sheet 리스트 구하기
            string[] sheetNames = GetExcelSheetNames(objConn);

            if (sheetNames == null)
            {
                objConn.Dispose();
                return null;
            }

            string sqlCommand;
            OleDbCommand objCmd;
            OleDbDataReader objDR;
            

            //전체 Sheet를 Loop
            foreach (string shtIndex in sheetNames)
            {
                //Sheet 이름
                string shtName = shtIndex;

                string tempStr = shtName;

                //해당 쉬트명의 위치를 ($)표로 구분함.... 
                int dollarIndex = tempStr.IndexOf('$', 0);

                //없을경우
                if (dollarIndex == -1)
                {
                    //Sheet 이름에 '이 들어있을 경우 제거 2011.12.01 추가
                    tempStr = tempStr.Replace("'", "");
                    //데이터 가져오기 SQL문 준비
                    sqlCommand = "Select * From" + '[' + tempStr + "$]";

                    //SQL문 실행
                    objCmd = new OleDbCommand(sqlCommand, objConn);
                    objDR = objCmd.ExecuteReader();
                    if (objDR == null)
                    {
                        continue;
                    }
                    // One entry per distinct sheet name. A repeated name reuses the existing entry
                    // instead of throwing on Add.
                    if (!dic_readdata.ContainsKey(tempStr))
                    {
                        dic_readdata.Add(tempStr, new Dictionary<int, Dictionary<int, string>>());                      
                    }
                    //DataReader에서 Field의 개수 획득
                    int fieldCnt = objDR.FieldCount;
                    int readResult = 0;


                    //DataReader에서 한줄씩 읽어 Sheet내용 로드
                    while (objDR.Read())
                    {
                        string[] record = new string[fieldCnt];

                        for (int fieldIndex = 0; fieldIndex < fieldCnt; fieldIndex++)
                        {
                            // A row's inner dictionary is created when its first column is
                            // visited. The later columns of that row take the else branch.
                            if (!dic_readdata[tempStr].ContainsKey(readResult))
                            {
                                dic_readdata[tempStr].Add(readResult, new Dictionary<int, string>());
                                
                                // The reader returns DBNull.Value for an empty cell, and its
                                // ToString gives "". Empty cells are therefore stored as empty
                                // strings.
                                if (objDR[fieldIndex] == null)
                                continue;
                                    dic_readdata[tempStr][readResult].Add(fieldIndex, objDR[fieldIndex].ToString());
                            
                            }
                            else
                            {
                                if (objDR[fieldIndex] == null)
                                    continue;

                                // If two listed names reduce to the same sheet key, their rows
                                // share indexes from 0. The value read first for a given row and
                                // column is kept, and later ones are ignored instead of making Add
                                // throw.
                                if(!dic_readdata[tempStr][readResult].ContainsKey(fieldIndex))
                                dic_readdata[tempStr][readResult].Add(fieldIndex, objDR[fieldIndex].ToString());
                            }
                        }
                        readResult++;
                    }
                }
                else if (dollarIndex != -1)
                {
                    //붙어있는 "$"표 제거
                    tempStr = tempStr.Remove(dollarIndex);

                    
                    //Sheet 이름에 '이 들어있을 경우 제거 2011.12.01 추가
                    tempStr = tempStr.Replace("'", "");
                    //데이터 가져오기 SQL문 준비
                    sqlCommand = "Select * From" + '[' + tempStr + "$]";

                    //SQL문 실행
                    objCmd = new OleDbCommand(sqlCommand, objConn);
                    objDR = objCmd.ExecuteReader();
                    if (objDR == null)
                    {
                        continue;
                    }
                    if (!dic_readdata.ContainsKey(tempStr))
                    {
                        dic_readdata.Add(tempStr, new Dictionary<int, Dictionary<int, string>>());                      
                    }
                    //DataReader에서 Field의 개수 획득
                    int fieldCnt = objDR.FieldCount;
                    int readResult = 0;


                    //DataReader에서 한줄씩 읽어 Sheet내용 로드
                    while (objDR.Read())
                    {
                        string[] record = new string[fieldCnt];

                        for (int fieldIndex = 0; fieldIndex < fieldCnt; fieldIndex++)
                        {
                            if (!dic_readdata[tempStr].ContainsKey(readResult))
                            {
                                dic_readdata[tempStr].Add(readResult, new Dictionary<int, string>());
                                
                                if (objDR[fieldIndex] == null)
                                continue;
                                    dic_readdata[tempStr][readResult].Add(fieldIndex, objDR[fieldIndex].ToString());
                            
                            }
                            else
                            {
                                if (objDR[fieldIndex] == null)
                                    continue;

                                if(!dic_readdata[tempStr][readResult].ContainsKey(fieldIndex))
                                dic_readdata[tempStr][readResult].Add(fieldIndex, objDR[fieldIndex].ToString());
                            }
                        }
                        readResult++;
                    }
                }
            }

            //연결 해제
            objConn.Close();
            objConn.Dispose();
            return dic_readdata;
        }

        #endregion

        #region 엑셀파일의 연결문자열 가져오기
        /// <summary>
        /// 엑셀파일의 연결문자열 가져오기
        /// </summary>
        /// <returns>생성된 연결 문자열</returns>
        public string GetExcelConnectionString()
        {
            //엑셀 파일경로 대화창 표시
            OpenFileDialog tmp = new OpenFileDialog();
            // This dialog offers only *.xls. ShowOpenExcelDialog also allows *.xlsx.
            tmp.Filter = "엑셀파일(*.xls)|*.xls";


            string xlfilepath = "";

            if (tmp.ShowDialog() == DialogResult.OK)
            {
                xlfilepath = tmp.FileName;
                // FileName changes only when the user confirms. A cancel leaves the previous
                // value.
                FileName = xlfilepath;
            }
            else
                return null;

            if (string.IsNullOrEmpty(xlfilepath))
            {
                return null;
            }

            //First Row가 해더인지 아닌지 결정하는 HDR값
            string[] yn = new string[] { "NO", "YES" };
            string hasHeader = string.Empty;
            hasHeader = yn[0];

            //연결할 엑셀 버전 획득
            int ver = GetExcelFileVersion(xlfilepath);

            // -2 means the file could not be read and -1 means the header matched neither known
            // pattern. This overload throws for both, while the path overload shows a message and
            // returns null.
            if (ver == -2)
            {
                throw new Exception(xlfilepath + "의 형식검사중 오류가 발생하였습니다.");
            }
            else if (ver == -1)
            {
                throw new Exception(xlfilepath + "은 엑셀 파일형식이 아닙니다.");
            }

            //연결 문자열 생성을 위한 변수 선언
            string strCon = string.Empty;

            //엑셀 파일 버전에 따른 연결 문자열 생성
            switch (ver)
            {
                //엑셀 2003 이하버전
                case 0:
                    // Version 0 uses the Excel 8.0 property set and version 1 uses Excel 12.0.
                    // Both use the same path, HDR and IMEX arguments. GetExcelFileVersion returns
                    // only -2 to 1, so after the checks above one case always applies.
                    strCon = string.Format(ConnectStrFrm_Excel97_2003, xlfilepath, hasHeader, "1");
                    break;
                //엑셀 2007 버전과 호환
                case 1:
                    strCon = string.Format(ConnectStrFrm_Excel, xlfilepath, hasHeader, "1");
                    break;
            }

            return strCon;
        }
        #endregion

        //Excel File의 검증
        /// <summary>
        /// Xls파일의 형식별 연결문자열을 반환한다.
        /// </summary>
        /// <param name="Path">입력한 파일의 전체경로</param>
        /// <returns>해당파일의 연결문자열</returns>
        public string GetExcelConnectionString(string Path)
        {
            string xlfilepath = Path;

            //First Row가 해더인지 아닌지 결정하는 HDR값
            string[] yn = new string[] { "NO", "YES" };
            string hasHeader = string.Empty;
            hasHeader = yn[0];

            //연결할 엑셀 버전 획득
            int ver = GetExcelFileVersion(xlfilepath);

            if (ver == -2)
            {
                XtraMessageBox.Show(xlfilepath + "의 형식검사중 오류가 발생하였습니다.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;

            }
            else if (ver == -1)
            {
                XtraMessageBox.Show(xlfilepath + "은 엑셀 파일형식이 아닙니다.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            //연결 문자열 생성을 위한 변수 선언
            string strCon = string.Empty;

            //엑셀 파일 버전에 따른 연결 문자열 생성
            switch (ver)
            {
                //엑셀 2003 이하버전
                case 0:
                    strCon = string.Format(ConnectStrFrm_Excel97_2003, xlfilepath, hasHeader, "1");
                    break;
                //엑셀 2007 버전과 호환
                case 1:
                    strCon = string.Format(ConnectStrFrm_Excel, xlfilepath, hasHeader, "1");
                    break;
            }

            return strCon;
        }

        /// <summary>
        /// Xls 파일의 버전 정보를 획득
        /// </summary>
        /// <returns>파일에러-2, 포멧에러-1, 엑셀2000포멧 또는 이하버전 0, 엑셀 2007포멧 또는 2007과 호환되는버전 1</returns>
        public int GetExcelFileVersion(string XlsFile)
        {
            //엑셀파일의 Header는 정해진 길이만큼의 바이트열이 있으며,
            // 그 중에서 판별식별이 되는 바이트의 고유조합을 아래 배열로 획득
            byte[,] ExcelHeader = new byte[,]{
                                                { 0xD0, 0xCF, 0x11, 0xE0, 0xA1 }
                                                ,{ 0x50, 0x4B, 0x03, 0x04, 0x14 }
                                             }; 
            // Stays -1 when neither row matches, which callers read as "not an Excel file".
            int intRetVal = -1;

            // The FileInfo constructor never yields null. A missing or locked file makes Open
            // throw instead, and that is reported as -2.
            System.IO.FileInfo fi = new System.IO.FileInfo(XlsFile);
            if (fi != null)
            {
                try
                {
                    FileStream fs = fi.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    fi = null;

                    byte[] byDatas = new byte[5];
                    fs.Read(byDatas, 0, 5);

                    // The row index of ExcelHeader is the value returned: a match on row 0 gives
                    // 0, and a match on row 1 gives 1.
                    for (int i = 0; i < 2; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            // The first differing byte abandons that row. Only a match on all five
                            // leading bytes sets intRetVal.
                            if (byDatas[j] != ExcelHeader[i, j])
                            {
                                break;
                            }
                            if (j == 4) intRetVal = i;
                        }

                        //파일이 엑셀포멧인게 식별되면 검사중단
                        if (intRetVal >= 0)
                        {
                            break;
                        }
                    }

                    fs.Close();
                }
                catch (Exception ex)
                {
                    // Any read failure is reported as -2, distinct from the -1 format mismatch.
                    intRetVal = -2;
                    Debug.WriteLine(ex.Message);
                }
            }

            return intRetVal;
        }

         /// <summary>
         /// Set only by the parameterless GetExcelConnectionString and copied into ParentFileName
         /// by GetExcelTables().
         /// </summary>
         public string FileName { get; set; }

         /// <summary>
         /// 엑셀 파일 열기 대화창 표시
         /// </summary>
         public string ShowOpenExcelDialog(string title)
         {
             // Returns string.Empty on cancel, not null.
             string  exceFilePath = string.Empty;
             OpenFileDialog tmp=new OpenFileDialog();
             tmp.Filter="Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
             tmp.Title = title;
             if (tmp.ShowDialog() == DialogResult.OK)
             {
                  exceFilePath = tmp.FileName;                
                  return  exceFilePath;
             }
             return string.Empty;
         }
    }
}
