/*
 * Reads a two-column criteria table from the first worksheet of an xls or xlsx file into a
 * name-to-value dictionary. Workbook picks the NPOI reader by extension. GetVoltageCriteria and
 * GetCurrentCriteria then follow the same steps: they check the header row, walk the data rows,
 * and skip blank names. The two differ only in the expected header text. A file that cannot be
 * parsed or has the wrong header gives null rather than an empty dictionary.
 */
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

namespace Simulation.Function
{
    public static class ExcelUpload
    {
        /// <summary>
        /// Any extension other than ".xls" is treated as xlsx. The comparison ignores case, so
        /// ".XLS" also goes to HSSF. A parse failure returns null, which the callers below turn
        /// into a null result.
        /// </summary>
        public static IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            if (fileExtension.Equals(".xls", System.StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    HSSFWorkbook hssfwb = new HSSFWorkbook(fs); //xls
                    return hssfwb;
                }
                catch  
                {
                    return null;
                }
            }
            else
            { 
                try
                {
                    XSSFWorkbook hssfwb = new XSSFWorkbook(fs); //xlsx
                    return hssfwb;
                }
                catch 
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Load제한 조건 입력 값 추출    
        /// </summary>
        /// <param name="path">파일 경로</param>
        /// <returns></returns>
        public static Dictionary<string, double> GetVoltageCriteria(string path)
        {
            Dictionary<string, double> loadVolCri = new Dictionary<string, double>();
            string extension = Path.GetExtension(path);

            // The stream is opened read-only, and the using block closes it on every return path,
            // including the early null returns.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                IWorkbook wb = Workbook(fs, extension);
                if (wb == null) return null;

                ISheet sheet = wb.GetSheetAt(0);

                // LastRowNum is the zero-based index of the last row, so the loop bound is
                // inclusive; a header plus three data rows gives LastRowNum 3 and i runs 1 to 3.
                int rowCnt = sheet.LastRowNum;

                IRow firstRow = sheet.GetRow(0);
                string firstName = (firstRow.GetCell(0) != null) ? firstRow.GetCell(0).ToString() : string.Empty;
                string firstValue = (firstRow.GetCell(1) != null) ? firstRow.GetCell(1).ToString() : string.Empty;

                // Both header cells are compared verbatim and case-sensitively, and a missing cell
                // counts as an empty string.
                if (firstName != "Load Name" || firstValue != "Voltage Drop")
                {
                    return null;
                }

                for (int i = 1; i <= rowCnt; i++)
                {
                    IRow curRow = sheet.GetRow(i);
                    if (curRow == null)
                    {
                        continue;
                    }


                    string name = (curRow.GetCell(0) != null) ? curRow.GetCell(0).ToString() : string.Empty;
                    double value = (curRow.GetCell(1) != null) ? System.Convert.ToDouble(curRow.GetCell(1).ToString()) : 0;

                    // A row without a name is skipped even when it has a value.
                    if (name == "")
                    {
                        continue;
                    }

                    // When a name repeats, the first row's value is kept and later ones are
                    // ignored.
                    if (!loadVolCri.ContainsKey(name)) loadVolCri.Add(name, value);


                }

            }
            return loadVolCri;
        }

        /// <summary>
        /// Fuse제한 조건 입력 값 추출    
        /// </summary>
        /// <param name="path">파일 경로</param>
        /// <returns></returns>
        public static Dictionary<string, double> GetCurrentCriteria(string path)
        {
            Dictionary<string, double> fuseCurCri = new Dictionary<string, double>();
            string extension = Path.GetExtension(path);

            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                IWorkbook wb = Workbook(fs, extension);
                if (wb == null) return null;

                ISheet sheet = wb.GetSheetAt(0);

                int rowCnt = sheet.LastRowNum;

                IRow firstRow = sheet.GetRow(0);
                string firstName = (firstRow.GetCell(0) != null) ? firstRow.GetCell(0).ToString() : string.Empty;
                string firstValue = (firstRow.GetCell(1) != null) ? firstRow.GetCell(1).ToString() : string.Empty;

                if (firstName != "Fuse Name" || firstValue != "Currnet Criteria(%)")
                {
                    return null;
                }

                for (int i = 1; i <= rowCnt; i++)
                {
                    IRow curRow = sheet.GetRow(i);
                    if (curRow == null)
                    {
                        continue;
                    }


                    string name = (curRow.GetCell(0) != null) ? curRow.GetCell(0).ToString() : string.Empty;
                    double value = (curRow.GetCell(1) != null) ? System.Convert.ToDouble(curRow.GetCell(1).ToString()) : 0;

                    if (name == "")
                    {
                        continue;
                    }

                    if (!fuseCurCri.ContainsKey(name)) fuseCurCri.Add(name, value);


                }
            }
            return fuseCurCri;
        }

    }
}
