/*
 * Writes a two-dimensional object array into a new Excel workbook through COM interop and saves it
 * as an .xlsx file, with A1-style address helpers that name the target range. WriteTable starts
 * its own hidden Excel instance and fills the block from A1 to the cell at rows and cols in one
 * assignment. It then autofits those columns, saves and closes the workbook, quits Excel and
 * releases each COM object it obtained. GetColumnString builds single-letter and two-letter lookup
 * tables on first use, and GetCellString joins its result with the row number.
 * ReleaseAllocateExcel and ReleaseExcelObject release Excel objects passed in by the caller.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace WiringSystem.Presentor.Tool
{
    public static class ExcelWriteUtil
    {
        public static void WriteTable(string path, object[,] table,int rows,int cols)
        {
            Microsoft.Office.Interop.Excel.Application excelApp;

            // Starts a new Excel instance of its own from the ProgID, retrying once on failure.
            try
            {
                excelApp = (Microsoft.Office.Interop.Excel.Application)
                  Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application"));
            }
            catch
            {
                Type objClassType;
                objClassType = Type.GetTypeFromProgID("Excel.Application");
                excelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(objClassType);
            }

            // Hidden, so no window appears while the file is built.
            excelApp.Visible = false;

            Microsoft.Office.Interop.Excel.Workbooks workbooks = excelApp.Workbooks;
            Microsoft.Office.Interop.Excel.Workbook workBook = workbooks.Add(Type.Missing);
            
            Microsoft.Office.Interop.Excel.Sheets sheets = workBook.Worksheets;
            int index = 1;
            Microsoft.Office.Interop.Excel.Worksheet worksheet = sheets[index] as Microsoft.Office.Interop.Excel.Worksheet;
            // Held only so it can be released at the end.
            Microsoft.Office.Interop.Excel.Range range = worksheet.Cells;

            // Suppresses Excel prompts, such as the overwrite confirmation, that would otherwise
            // block SaveAs.
            excelApp.DisplayAlerts = false;

            // Range objects created along the way are gathered here so each can be released after
            // Excel quits.
            List<object> allocatedObjects = new List<object>();

            // Corners of the target block: rows 3 and cols 2 give "A1" and "B3", and table is
            // written to that block in a single set_Value call.
            string lastCell = GetCellString(1, 1);
            string firstCell = GetCellString(rows, cols);
            var rg = worksheet.get_Range(lastCell, firstCell);
            rg.set_Value(Type.Missing, table);
            allocatedObjects.Add(rg);

            // EntireColumn returns a new COM object, so it is listed for release too; AutoFit
            // widens the columns to the written text.
            rg = rg.EntireColumn;
            rg.AutoFit();
            allocatedObjects.Add(rg);

            try
            {
                // ".xlsx" is appended to path, so callers pass the name without an extension.
                workBook.SaveAs(path + ".xlsx", Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                workBook.Close(true, Type.Missing, Type.Missing);
            }
            catch (Exception ex)
            {
                // A failed save or close is shown to the user and not rethrown, so Excel is still
                // quit and released below.
                XtraMessageBox.Show("Error : " + ex.Message);
            }

            // Quit closes the instance started by this call.
            excelApp.Quit();

            int allocatedCnt = allocatedObjects.Count;
            // List entries are released newest first, then the remaining objects from the cell
            // range out to the application.
            for (int i = allocatedCnt - 1; i >= 0; i--)
            {
                Marshal.ReleaseComObject(allocatedObjects[i]);
            }

            Marshal.ReleaseComObject(range);
            Marshal.ReleaseComObject(worksheet);
            Marshal.ReleaseComObject(sheets);
            Marshal.ReleaseComObject(workBook);
            Marshal.ReleaseComObject(workbooks);
            Marshal.ReleaseComObject(excelApp);
        }

        /// <summary>
        /// Buffer shared by every GetCellString call; it is cleared before each use.
        /// </summary>
        private static StringBuilder m_sb = new StringBuilder();
        /// <summary>
        /// Function to get the coordinate string from row & column
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public static string GetCellString(int row,int column)
        {
            m_sb.Clear();
            string columnAlphabet = GetColumnString(column);
            m_sb.Append(columnAlphabet);
            m_sb.Append(row.ToString());
            return (m_sb.ToString());
        }
        private static Dictionary<int, char> m_columnCharMap;
        private static List<ExcelCharRange> m_charRanges;
        /// <summary>
        /// Function to convert Column Number to the Column String
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static string GetColumnString(int column)
        {
            // The first call builds the tables: 1 to 26 map to A to Z, and letter number i also
            // gets the two-letter span 26*i+1 to 26*(i+1) it leads. For example, A covers 27 to 52
            // and Z covers 677 to 702.
            if (m_columnCharMap == null)
            {
                char ch = 'A';
                int ascii = (int)ch;
                m_columnCharMap = new Dictionary<int, char>();
                m_charRanges = new List<ExcelCharRange>();

                for (int i = 1; i < 27; i++)
                {
                    char ch1 = (char)(ascii);
                    m_columnCharMap.Add(i, ch1);
                    int min = 26 * (i) + 1;
                    int max = 26 * (i+1);

                    m_charRanges.Add(new ExcelCharRange()
                    {
                        ColumnChar = ch1,
                        Min = min,
                        Max = max
                    });

                    ascii++;
                }
            }

            if (m_columnCharMap.ContainsKey(column))
                return new string(m_columnCharMap[column],1);
            
            char ch0 = ' ';

            int rangeCnt = m_charRanges.Count;
            // Finds the leading letter from the span that holds column; 28 lies in A's span of 27
            // to 52.
            for (int i = 0; i < rangeCnt; i++)
            {
                var range = m_charRanges[i];
                if (column >= range.Min && column <= range.Max)
                {
                    ch0 = range.ColumnChar;
                    break;
                }
            }

            char ch1_1 = ' ';
            // The trailing letter cycles every 26 columns, with a remainder of 0 standing for Z.
            // Column 28 gives 2, so B and "AB"; column 52 gives 0, so Z and "AZ".
            int remain = column % 26;
            if (remain == 0)
                remain = 26;

            ch1_1 = m_columnCharMap[remain];

            return new string(new char[] { ch0,ch1_1 }); 
        }

        /// <summary>
        /// Function to release all the memory associated with an instance 
        /// of Excel.
        /// </summary>
        /// <param name="excelApp"></param>
        /// <param name="workBook"></param>
        /// <param name="workSheet"></param>
        public static void ReleaseAllocateExcel(Microsoft.Office.Interop.Excel._Application excelApp,
            Microsoft.Office.Interop.Excel.Workbook workBook,
            Microsoft.Office.Interop.Excel.Worksheet workSheet)
        {
            // Quit runs inside try so that the finally block still releases the sheet, then the
            // workbook, then the application, even if Quit throws.
            try
            {
                excelApp.Quit();
            }
            finally
            {
                ReleaseExcelObject(workSheet);
                ReleaseExcelObject(workBook);
                ReleaseExcelObject(excelApp);
            }
        }
        /// <summary>
        /// Beyond releasing obj, this forces a garbage collection and waits for pending finalizers.
        /// </summary>
        public static void ReleaseExcelObject(object obj)
        {
            try
            {
                //Release the underlying COM reference to the Excel object
                if (obj != null)
                {
                    Marshal.ReleaseComObject(obj);
                    obj = null;
                }
            }
            catch (Exception ex)
            {
                obj = null;
                throw ex;
            }
            finally
            {
                // Runs on every call, whether or not the release succeeded, so
                // ReleaseAllocateExcel triggers three collections; waiting lets the finalizers of
                // released wrappers run before returning.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }

    /// <summary>
    /// One leading letter with the inclusive column span of its two-letter names.
    /// </summary>
    class ExcelCharRange
    {
        public char ColumnChar { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
    }
}
