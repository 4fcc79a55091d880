/*
 * Holds a folder picker and an Excel reader. The picker returns the chosen folder path, or an
 * empty string when the dialog does not end with Ok. The reader checks the file's leading bytes to
 * pick a connection string, opens it through OLE DB, and lists sheet names from the schema table.
 * It then reads every sheet with one SELECT into an ExcelTable of string rows, taking the first
 * row as field names and the rest as records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.IO;


namespace CircuitDesignCommands.LibraryCommand
{
    public static class DialoagLuncher
    {
        public static string CommonFileDialogShow()
        {
            var dialog = new CommonOpenFileDialog();
            // With folder picking on, FileName holds the chosen folder rather than a file.
            dialog.IsFolderPicker = true;
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                return dialog.FileName;
            }
            else return "";
        }
    }

    public static class ExcelLoad
    {
        /// <summary>
        /// Returns null for an empty path, an unrecognized file or a failed sheet listing. An array
        /// slot stays null if that sheet's reader is null.
        /// </summary>
        private static ExcelTable[] GetExcelTables(string xlspath)
        {
            if (string.IsNullOrEmpty(xlspath)) return null;

            var filename = xlspath;
            var cstring = GetExcelConnectionString(filename);
            if (cstring == null) return null;
             var conn = new OleDbConnection(cstring);

            try
            {
                conn.Open();
            }
            catch (OleDbException ex)
            {
                // Builds one text block per OleDbError, with index, message, native error, source
                // and SQL state, and writes it to the event log.
                string message = "";
                for (int i = 0; i < ex.Errors.Count; i++)
                {
                    message += "Index #" + i + "\n" +
                        "Message: " + ex.Errors[i].Message + "\n" +
                        "NativeError: " + ex.Errors[i].NativeError + "\n" +
                        "Source: " + ex.Errors[i].Source + "\n" +
                        "SQLState: " + ex.Errors[i].SQLState + "\n";
                }
                System.Diagnostics.EventLog log = new System.Diagnostics.EventLog();
                log.Source = "My Application";
                log.WriteEntry(message);

                System.Console.WriteLine("An exception occurred. Please contact your system administrator.");
            }
            if (conn == null) return null;

            var sheetNames = GetExcelSheetNames(conn);
            if (sheetNames == null) return null;

            int nTables = sheetNames.Length;

            // One ExcelTable per sheet, in the order GetExcelSheetNames returned the names.
            var ets = new ExcelTable[nTables];
            for (int i = 0; i < nTables; i++)
            {
                var tableName = sheetNames[i];
                // The "$" suffix that GetExcelSheetNames stripped is added back to address the
                // sheet.
                var cmd = "Select * From[" + tableName + "$]";
                var objCmd = new OleDbCommand(cmd, conn);
                var objReader = objCmd.ExecuteReader();
                if (objReader == null) continue;

                int nColumns = objReader.FieldCount;
                var et = new ExcelTable(tableName, nColumns);

                int nrows = 0;
                while (objReader.Read())
                {
                    var record = new string[nColumns];
                    // The connection string always sets HDR=NO, so the provider returns the header
                    // row as ordinary data and row 0 is used for field names here. Example: a
                    // header row plus three data rows gives Rows == 3.
                    if (nrows == 0)
                    {
                        for (int j = 0; j < objReader.FieldCount; j++)
                        {
                            et.SetFieldName(objReader[j].ToString(), j);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < nColumns; ++j)
                        {
                            record[j] = objReader[j].ToString();
                        }

                        // AddRecord accepts only arrays of length Columns. Every record here is
                        // sized nColumns, so each one is stored.
                        et.AddRecord(record);
                    }
                    nrows++;
                }

                ets[i] = et;
            }
            conn.Close();
            conn.Dispose();

            return ets;
        }


        /// <summary>
        /// Shows an error box and returns null for results -2 and -1. For 0 and 1 it fills the same
        /// template, with headers off and IMEX 1.
        /// </summary>
        private static string GetExcelConnectionString(string Path)
        {
            string[] sYN = new string[2] { "NO", "YES" };

            // Placeholders: {0} is the file path, {1} the HDR value and {2} the IMEX value.
            string cDefaultConnection="Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"{0}\";Mode=ReadWrite|Share Deny None;Extended Properties='Excel 12.0; HDR={1}; IMEX={2}';Persist Security Info=False";
             
             string cFile            = Path;

            string sContainHeaders = "";
            string sConnectionString = "";

            sContainHeaders = sYN[0];
            int XlsVer = GetExcelFileVersion(cFile);

            if (XlsVer == -2)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show($"{cFile}의 형식검사중 오류가 발생하였습니다.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }  
            else if (XlsVer == -1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show($"{cFile}은 엑셀 파일형식이 아닙니다.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            else if (XlsVer == 0)//***Excel 97 - 2003
            {
                sConnectionString = string.Format(cDefaultConnection, cFile , sContainHeaders , "1" );
            }
            else if (XlsVer == 1)//***Excel 2007 - 2013
            {
                sConnectionString = string.Format(cDefaultConnection, cFile, sContainHeaders, "1" );
            }


            return sConnectionString;
        }


        /// <summary>
        /// Sheet names are cut at the first '$' and stripped of single quotes, and entries without
        /// '$' are skipped. Example: "'Sheet 1$'" becomes "Sheet 1". "Data$" and "Data$Print_Area"
        /// both become "Data" and are kept once, in first-seen order. Any exception shows its
        /// message and returns null.
        /// </summary>
        private static string[] GetExcelSheetNames(OleDbConnection objConn)
        {
            System.Data.DataTable dt = null;
            List<string> TableNames = new List<string>(); 

            try
            {
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                if (dt == null)
                {
                    return null;
                }

                   
               
                foreach (DataRow row in dt.Rows)
                {
                    string TableName = row["TABLE_NAME"].ToString();
                    int TName = TableName.IndexOf('$', 0);
                    if (TName == -1)
                    {
                        continue;
                    }
                    TableName = TableName.Remove(TName);
                    TableName = TableName.Replace("'", "");
                    if (TableNames.Contains(TableName))
                    {
                        continue;
                    }
                   
                    TableNames.Add(TableName);
                }

                string[] sheets = new string[TableNames.Count];
                int i = 0;
                foreach (string t in TableNames)
                {
                    sheets[i] = t;
                    i++;
                }

                return sheets;
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Reads the first five bytes and compares them with each row of pk. The result is the
        /// index of the first fully matching row, -1 when no row matches, and -2 when opening or
        /// reading throws.
        /// </summary>
        private static int GetExcelFileVersion(string XlsFile)
        {

            byte[,] pk = new byte[2, 5]{
            { 0xd0,0xcf,0x11,0xe0,0xa1 },              /* Excel 97-2003*/
            { 0x50,0x4b,0x03,0x04,0x14 }};           /*Excel 2007-2013 */

            int iRC = -1;


            FileInfo fi = new FileInfo(XlsFile);

            if (fi != null)
            {
                try
                {
                    // FileShare.Write allows other handles to write to the file while it is open
                    // here.
                    FileStream fs = fi.Open(FileMode.Open, FileAccess.Read, FileShare.Write);

                    fi = null;
                    byte[] bTest = new byte[5];
                    fs.Read(bTest, 0, 5);

                    // A mismatch breaks the inner loop early. Only reaching j == 4 without a break
                    // records the row, and the outer loop stops once a row has matched.
                    for (int i = 0; i < 2; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            if (bTest[j] != pk[i, j]) { break; }

                            if (j == 4)
                                iRC = i;
                        }
                        if (iRC >= 0) { break; }
                    }
                    fs.Close();
                }
                catch
                {
                    iRC = -2;
                }
            }
            return iRC;
        }

        /// <summary>
        /// A sheet held in memory. Columns is fixed at construction and sizes the field-name array,
        /// and each record must have exactly that many cells.
        /// </summary>
        public class ExcelTable
        {
            public ExcelTable(string tableName, int numOfColumns)
            {
                Name = tableName;
                Columns = numOfColumns;
                m_records = new List<string[]>();
                m_fieldNames = new string[numOfColumns];
                ParentFileName = "";
            }
            public ExcelTable()
            {
                Name = "";
                Columns = 0;
                m_records = new List<string[]>();
                m_fieldNames = new string[0];
                ParentFileName = "";
            }

            public int Columns { get; private set; }
            public int Rows { get { return m_records.Count; } }

            public bool AddRecord(string[] record)
            {
                if (record == null) return false;
                if (record.Length != Columns) return false;

                m_records.Add(record);

                return true;
            }

            /// <summary>
            /// Returns null for an empty table or any row outside 0..Rows-1.
            /// </summary>
            public string[] GetRecord(int row)
            {
                if (Rows < 1) return null;

                if (row >= 0 && row < Rows)
                {
                    return m_records[row];
                }

                return null;
            }


            /// <summary>
            /// An index outside 0..Columns-1 returns false and leaves the names unchanged.
            /// </summary>
            public bool SetFieldName(string fieldName, int columnIdx)
            {
                if (columnIdx >= 0 && columnIdx < Columns)
                {
                    m_fieldNames[columnIdx] = fieldName;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Returns the internal array itself, so writes through it change the table's field
            /// names.
            /// </summary>
            public string[] GetFieldNames { get { return m_fieldNames; } }

            /// <summary>
            /// Unlike SetFieldName, there is no range check. The caller must pass 0..Columns-1, or
            /// the array access throws IndexOutOfRangeException.
            /// </summary>
            public string GetFieldName(int columnIdx) { return m_fieldNames[columnIdx]; }

            private List<string[]> m_records;
            private string[] m_fieldNames;

            public string Name { get; set; }
            public string ParentFileName { get; set; }
        }
    }
}
