/*
 * Builds an Excel sheet that shows which unique IDs each key of a map contains, and saves it under
 * a given file name. The constructor only stores its inputs, and Save does all the work. Save
 * first builds a matrix in memory, with one row per map key in dictionary order and one column per
 * unique ID in list order. It then reuses a running Excel instance or starts a new one, and writes
 * the matrix, the row labels, the per-row counts and the rotated ID headers. Afterwards it quits
 * or restores that instance, and it releases every COM object it obtained while the splash form
 * stayed open.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor
{	
	/// <summary>
	/// 만들어진 유니크 ID를 어떤 파츠가 포함하는지를
	/// 테이블 형태로 엑셀로 저장하는 클래스
	/// </summary>
	public class UniqueExclusivePrtExcelSaver
	{
        // <구조체Description, 배정된 Unique ID 리스트>
		Dictionary<string, List<string>>		m_ptnMap;
		/// <summary>
		/// The order of this list sets the column order of the matrix and of the header row.
		/// </summary>
		List<string>							m_uniqList;
        string m_saveFileName = "";
        /// <summary>
        /// Appended after a hyphen to every row label, so key "A" with revision "R1" is written as
        /// "A-R1".
        /// </summary>
        string revNo = "";
		/// <summary>
		/// Save reads all four values when it runs. The map's enumeration order fixes the rows, and
		/// the list's order fixes the columns.
		/// </summary>
		public UniqueExclusivePrtExcelSaver( List<string> uniqList , Dictionary<string,List<string>> ptnMap, string saveFileName, string rev )
		{
			m_uniqList = uniqList;
			m_ptnMap = ptnMap;
            m_saveFileName = saveFileName;
            revNo = rev;
		}
        public void Save()
        {	
            // The wait form stays open for the whole export and is closed only in the finally
            // block at the end.
            SplashScreenManager.ShowForm(typeof(Gui.LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("조견표 생성");
            SplashScreenManager.Default.SetWaitFormDescription("조견표 작성중 ...");


			int ptnCnt = m_ptnMap.Count;
			int uniqCnt = m_uniqList.Count;
			// Example: map {A:[u1,u2], B:[u2]} with list [u1,u2,u3] gives rows A = ○,○,"" and B =
			// "",○,"".
			string[,] drawMatrix = new string[ptnCnt, uniqCnt];

            // Unique ID 리스트 포맷 enumeration
            for (int uniqIdx = 0; uniqIdx < uniqCnt; uniqIdx++)
            {
                int rowIndex = 0;
                // rowIndex follows the dictionary enumeration order. The later label loop walks
                // the unchanged map in the same order, so the labels line up with the matrix rows.
                foreach (KeyValuePair<string, List<string>> kvp in m_ptnMap)
                {
                    // 구조체 Description
                    if (kvp.Value.Contains(m_uniqList[uniqIdx]))
                    {
                        // 찾았으면
                        drawMatrix[rowIndex, uniqIdx] = "○";
                    }
                    else
                    {
                        // An empty string is stored rather than leaving null, so the unmarked
                        // cells are written as blanks.
                        drawMatrix[rowIndex, uniqIdx] = "";
                    }

                    rowIndex++;
                }
            }

            // Keyed by matrix row index, this counts the marks in each row. With the example
            // above, row A gives 2 and row B gives 1.
            Dictionary<int, int> posFlagDic = new Dictionary<int, int>();
            for (int uniqPntIdx = 0; uniqPntIdx < ptnCnt; uniqPntIdx++)
            {
                int tempCnt = 0;
                for (int uniqIdx = 0; uniqIdx < uniqCnt; uniqIdx++)
                {
                    if (!string.IsNullOrEmpty(drawMatrix[uniqPntIdx, uniqIdx]))
                        tempCnt++;
                }

                // Row indices are unique, so Add never meets a duplicate key.
                posFlagDic.Add(uniqPntIdx, tempCnt);
            }

            Excel.Application objApp = null;
            bool createdApp = false;
            Excel.Workbooks objBooks = null;
            Excel.Workbook objBook = null;

            Excel.Sheets objSheets = null;
            int nSheet = 1;
            Excel.Worksheet objSheet = null;
            Excel.Range range = null;
            // Every Range obtained below is collected here so it can be released at the end.
            List<object> releaseObj = new List<object>();
            // These start as true and are overwritten with the instance's real settings before
            // anything is changed. The finally block writes them back when the instance was not
            // created here.
            bool prevVisible = true;
            bool prevDisplayAlerts = true;

            try
            {
            try
            {
                // Uses a running Excel instance first, and starts a new one only if that lookup
                // throws. Quit below is called only on an instance started here.
                objApp = (Excel.Application)Marshal.GetActiveObject("Excel.Application");
            }
            catch
            {
                // 엑셀이 동작되고 있지 않는 경우 새로 만듬.
                Type objClsType;
                // The COM class created from this ID is cast to Excel.Application on the next
                // line.
                objClsType = Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));

                // Excel Application Object 생성
                objApp = (Excel.Application)(Activator.CreateInstance(objClsType));
                // This marks the instance as owned by this method, so the finally block quits it
                // instead of restoring its settings.
                createdApp = true;
            }
            prevVisible = objApp.Visible;
            prevDisplayAlerts = objApp.DisplayAlerts;

            // The instance stays hidden while the sheet is filled, including when an already
            // running instance is borrowed.
            objApp.Visible = false;

            objBooks = objApp.Workbooks;
            objBook = objBooks.Add();
            objSheets = objBook.Worksheets;


            // The first worksheet of the new workbook receives the whole table.
            objSheet = (Excel.Worksheet)(objSheets[nSheet]);
            range = objSheet.Cells;
            // With alerts off, the SaveAs call below does not stop for a prompt, for example when
            // the target file already exists.
            objApp.DisplayAlerts = false; // 위치가 겹칠 수 있으니 ... 

            // Row 1, column 1 holds the label over the row labels.
            range[1, 1] = "P/N";

            // <<<<<<<<< 1. Part Number 리스트 >>>>>>>>>>>>
            // orientation(요소의 방향) = xlDownward (default) 
            // IDNO가 여러개 배정이 됨.
            string[,] prtMRow = new string[ptnCnt, 1];

            // <<<<<<<<< 2. Unique 리스트 수량 >>>>>>>>>>>>
            // IDNO가 여러개 배정이 됨.
            int[,] prtMRowQty = new int[ptnCnt, 1];
            int indexx = 0;
            foreach (KeyValuePair<string, List<string>> kvp in m_ptnMap)
            {
                // 구조체 Description
                prtMRow[indexx, 0] = kvp.Key+"-"+revNo;
                // This row count comes from posFlagDic using the same running index, so it matches
                // the row label written beside it.
                prtMRowQty[indexx, 0] = posFlagDic[indexx];
                indexx++;
            }

            string currentPos = WiringSystem.Presentor.Tool.ExcelWriteUtil.GetCellString(2, 1);
            Excel.Range currRange = objSheet.get_Range(currentPos, Type.Missing);
            releaseObj.Add(currRange);

            // Resizing to ptnCnt by 1 lets the whole label column be written in one call from the
            // 2-D array.
            currRange = currRange.get_Resize(ptnCnt, 1);
            releaseObj.Add(currRange);
            currRange.set_Value(Type.Missing, prtMRow);

            currRange = currRange.EntireColumn;
            currRange.AutoFit();
            releaseObj.Add(currRange);

            currentPos = WiringSystem.Presentor.Tool.ExcelWriteUtil.GetCellString(2, 2);
            currRange = objSheet.get_Range(currentPos, Type.Missing);
            releaseObj.Add(currRange);

            currRange = currRange.get_Resize(ptnCnt, 1);
            releaseObj.Add(currRange);
            // The counts block has the same height as the label block and sits next to it.
            currRange.set_Value(Type.Missing, prtMRowQty);
            // 각각 한개의 IDNO가 아닌 여러개의 IDNO가 잡히는 경우
            // Unique Id 리스트와 해당 구조체 (구조체 아님 파츠 갯수가 꼭 3개는 아니므로 ) (여러개 IDNO )
            string[] uniqStr = new string[uniqCnt+1];
            // This array is only filled with zeros and is not written to the sheet.
            int[] uniqQty = new int[uniqCnt];
            // Slot 0 is a caption. The IDs follow at slots 1 to uniqCnt, so the header block is
            // one cell wider than the matrix.
            uniqStr[0] = "Unique ID 수";
            for (int uniqIdx = 1; uniqIdx < uniqCnt+1; uniqIdx++)
            {
                int tempIdxx = uniqIdx - 1;
                uniqStr[uniqIdx] = m_uniqList[tempIdxx];
                uniqQty[tempIdxx] = 0;
            }

            // <<<<<<<<<<< 3. Uniq Name 리스트 >>>>>>>>>>>>
            // orientation(요소의 방향) = xlUpward 
            currentPos = WiringSystem.Presentor.Tool.ExcelWriteUtil.GetCellString(1, 2);
            currRange = objSheet.get_Range(currentPos, Type.Missing);
            releaseObj.Add(currRange);

            // One row of uniqCnt + 1 cells takes the caption followed by every unique ID.
            currRange = currRange.get_Resize(1, uniqCnt + 1);
            releaseObj.Add(currRange);

            currRange.set_Value(Type.Missing, uniqStr); // 여러 IDNO가 배정됨.
            // Orientation 90 rotates the header text to vertical, which keeps long IDs from
            // widening the columns.
            currRange.Orientation = 90;

            currRange = currRange.EntireRow;
            currRange.AutoFit();
            releaseObj.Add(currRange);

            currRange = currRange.EntireColumn;
            currRange.AutoFit();
            releaseObj.Add(currRange);

            // <<<<<<<<<<4. 유니크 표시 출력>>>>>>>>>>
            currentPos = WiringSystem.Presentor.Tool.ExcelWriteUtil.GetCellString(2, 3);
            currRange = objSheet.get_Range(currentPos, Type.Missing);
            releaseObj.Add(currRange);

            // The matrix block is ptnCnt by uniqCnt, matching the size of drawMatrix exactly.
            currRange = currRange.get_Resize(ptnCnt, uniqCnt);
            releaseObj.Add(currRange);

            currRange.set_Value(Type.Missing, drawMatrix);
            currRange = currRange.EntireColumn;
            currRange.AutoFit();
            releaseObj.Add(currRange);

            try
            {                
                // xlNoChange keeps the workbook's access mode. The other arguments are left at
                // Excel's defaults.
                objBook.SaveAs(m_saveFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                       Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // Close runs only if SaveAs succeeds; on an error a message is shown and the
                // instance is still quit or restored.
                objBook.Close(true, Type.Missing, Type.Missing);
            }
            catch (System.Exception e)
            {                
                // Only SaveAs and Close failures are caught here. An exception from the writing
                // steps above skips this handler, passes through the finally block and reaches the
                // caller.
                XtraMessageBox.Show("Error : " + e.Message);
            }
            }
            finally
            {
                if (objApp != null)
                {
                    if (createdApp)
                    {
                        // Only an instance started by this method is quit. A borrowed one keeps
                        // running with its old settings.
                        objApp.Quit();
                    }
                    else
                    {
                        objApp.DisplayAlerts = prevDisplayAlerts;
                        objApp.Visible = prevVisible;
                    }
                }

                // Every range, including each EntireRow and EntireColumn object, is released
                // first, and then the sheet, collections, workbook and application are released
                // from the innermost outwards.
                foreach (object o in releaseObj)
                    Marshal.ReleaseComObject(o);
                if (range != null) Marshal.ReleaseComObject(range);
                if (objSheet != null) Marshal.ReleaseComObject(objSheet);
                if (objSheets != null) Marshal.ReleaseComObject(objSheets);
                if (objBook != null) Marshal.ReleaseComObject(objBook);
                if (objBooks != null) Marshal.ReleaseComObject(objBooks);
                if (objApp != null) Marshal.ReleaseComObject(objApp);

                // The wait form closes even when an exception leaves the method.
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            }
        }
    }

}
