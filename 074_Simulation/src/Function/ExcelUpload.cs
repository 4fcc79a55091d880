/*
 * Reads two-column criteria tables from the first sheet of an Excel workbook into name-to-number
 * dictionaries, using NPOI. Workbook picks the reader from the file extension, and the two
 * Get*Criteria methods share one flow: open the file, check the header row against fixed captions,
 * then collect the data rows. A null result signals an unreadable file or a wrong header, as
 * distinct from an empty dictionary for a valid sheet with no data.
 */
using System;
using System.IO;
using System.Collections.Generic;

using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Simulation.Function
{
    public static class ExcelUpload
    {

        /// <summary>
        /// Only an exact, case-sensitive ".xls" is opened with the legacy binary reader (HSSF);
        /// every other extension goes to the OOXML reader (XSSF). A parse failure in the chosen
        /// reader returns null rather than trying the other reader.
        /// </summary>
        public static IWorkbook Workbook(FileStream fs, string fileExtension)
        {

            if (fileExtension.Equals(".xls"))
                try
                {
                    return new HSSFWorkbook(fs);
                }
                catch (Exception e)
                {
                    return null;
                }


            try
            {
                return new XSSFWorkbook(fs);
            }
            catch (Exception e)
            {
                return null;
            }
                     
        }

        /// <summary>
        /// Reads load names and voltage-drop values from the first sheet. Returns null if the
        /// file cannot be parsed or the header row does not match, and otherwise a dictionary
        /// that may be empty.
        /// </summary>
        public static Dictionary<string, double> GetVoltageCriteria(string path)
        {

            Dictionary<string, double> dic = new Dictionary<string, double>();

            string fileExtension;
            fileExtension = Path.GetExtension(path);

            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))

            {
                IWorkbook workbook;        
                ISheet sheet;       

                // Returning from inside the using block still closes the file stream.
                workbook = Workbook(fs,fileExtension);
                if (workbook == null)
                    return null;
                sheet = workbook.GetSheetAt(0);       
                
                
                // LastRowNum is the zero-based index of the last row, so the loop runs up to it
                // inclusively; for example, a header plus three data rows gives 3, and rows 1, 2
                // and 3 are read.
                int rows = sheet.LastRowNum;
                IRow header;        
                string name, caption;   

                header = sheet.GetRow(0);    

                name = (header.GetCell(0) != null) ? header.GetCell(0).ToString() : string.Empty;
                caption = (header.GetCell(1) != null) ? header.GetCell(1).ToString() : string.Empty;

                // Both captions must match these literals exactly, or the whole sheet is rejected.
                if (name != "Load Name" || caption != "Voltage Drop")
                    return null;
                
                for (int i = 1; i <= rows; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                        continue;
                    string cellname = (row.GetCell(0) != null) ? row.GetCell(0).ToString() : string.Empty;
                    Double value = (row.GetCell(1) != null) ? Convert.ToDouble(row.GetCell(1).ToString()) : 0;

                    if (cellname == "")
                        continue;

                    // For duplicate names the first row wins and later rows are ignored.
                    if (!dic.ContainsKey(cellname))
                       dic.Add(cellname, value);
                }
            }

            return dic;
                             
        }
        /// <summary>
        /// Follows the same flow as GetVoltageCriteria, but for a sheet headed by fuse names and
        /// current criteria; the second caption must match its literal as written, character for
        /// character.
        /// </summary>
        public static Dictionary<string, double> GetCurrentCriteria(string path)
        {

            Dictionary<string, double> dic = new Dictionary<string, double>();

            string fileExtension;
            fileExtension = Path.GetExtension(path);

            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))

            {
                IWorkbook workbook;       
                ISheet sheet;        
                
                
                
                workbook = Workbook(fs, fileExtension);
                if (workbook == null)
                    return null;
                sheet = workbook.GetSheetAt(0);    
                
                
                int rows = sheet.LastRowNum;
                IRow header;        
                
                string name, caption;   

                header = sheet.GetRow(0);    

                
                name = (header.GetCell(0) != null) ? header.GetCell(0).ToString() : string.Empty;
                caption = (header.GetCell(1) != null) ? header.GetCell(1).ToString() : string.Empty;

                if (name != "Fuse Name" || caption != "Currnet Criteria(%)")
                    return null;

                // As in GetVoltageCriteria, rows that are missing, have a blank name, or repeat an
                // earlier name are skipped, and a missing value cell counts as 0.
                for (int i = 1; i <= rows; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                        continue;
                    string cellname = (row.GetCell(0) != null) ? row.GetCell(0).ToString() : string.Empty;
                    Double value = (row.GetCell(1) != null) ? Convert.ToDouble(row.GetCell(1).ToString()) : 0;

                    if (cellname == "")
                        continue;
                    
                    if (!dic.ContainsKey(cellname))
                        dic.Add(cellname, value);

                }
            }

            return dic;

        }
    }
}
