using Excel = Microsoft.Office.Interop.Excel;
// using Lemonade.Mathmatics.Geometry.Transform; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
// using WiringSystem.Model.Attribute; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraEditors;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Tool;
// using Lemonade.Geometry; (no file declares this namespace)

namespace WiringSystem.Presentor.Bom {
    /// <summary>
    /// 공용품번에 사용되는 1:1 매칭만 사용된 회선을 대상으로 엑셀 문서를 저장하는 역할을 하는 클래스입니다.
    /// </summary>
    public class CommonExclusivePrtExcelSaver {
        public delegate void ReportProgressHandler(int percent);
        public event ReportProgressHandler ReportProgress;

        public delegate void SaveCompleteHandler();
        public event SaveCompleteHandler SaveComplete;

        private IHarnessDesign m_orgDesign;

        private List<Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput>> m_outputDesigns;
        private List<VirtualPartNumber> m_vtParts;

        private string m_savePath = "";

        /// <summary>
        /// 전송용 문서를 저장하는 새로운 객체를 생성합니다.
        /// </summary>
        /// <param name="orgDesign">하니스 설계 문서 본체입니다. 공용 하니스 이름과 리비전을 참조합니다.</param>
        /// <param name="outputDesigns">전체 도면에서 제거된 회선 도용 조각 도면 컨테이너입니다.</param>
        /// <param name="vtParts">가상품번 목록입니다.</param>
        /// <param name="savePath">문서를 저장할 경로입니다. 항상 슬래쉬나 백슬래쉬로 마쳐야 합니다.</param>
        public CommonExclusivePrtExcelSaver(IHarnessDesign orgDesign,
            List<Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput>> outputDesigns, List<VirtualPartNumber> vtParts, string savePath) {
            m_orgDesign = orgDesign;
            m_outputDesigns = outputDesigns;
            m_vtParts = vtParts;
            m_savePath = savePath;
        }

        /// <summary>
        /// 엑셀이 설치된 PC에서 새로운 엑셀 문서를 생성하며, 매칭 리스트를 출력한 후 문서를 저장하고,
        /// 같은 매칭 리스트를 텍스트 파일로도 저장합니다.
        /// </summary>
        public void Save() {
            // Rows are the shared part numbers in m_outputDesigns order, and columns are virtual
            // parts in m_vtParts order. Bit rIter of each pattern is read as "row rIter uses this
            // virtual part", so both lists must stay in the order the patterns were built against.
            int rCount = m_outputDesigns.Count; // 공용품번 개수만큼 RefenceCount.
            int vpCount = m_vtParts.Count;
            string[,] cellOutputs = new string[rCount, vpCount]; // R/C 엑셀 셀 새로 만들기

            for (int vpIter = 0; vpIter < vpCount; vpIter++) {
                UniteCircuitPattern pattern = m_vtParts[vpIter].PresentUniteCircuitPattern;
                for (int rIter = 0; rIter < rCount; rIter++) {
                    if (pattern.PartNumberUseBitPattern.IsTurnOn(rIter)) {
                        cellOutputs[rIter, vpIter] = Enviroment.SearchMultiLanuageKey("Yes");
                    } else {
                        // The empty string, not null, is what marks an unused cell. The TXT loop
                        // compares with "" directly, and the count loop treats null and "" the
                        // same.
                        cellOutputs[rIter, vpIter] = ""; // 조합되지 않은 경우는 값 없이 ""로 대체.
                    }
                }
            }

            if (ReportProgress != null) {
                ReportProgress(25);
            }

            // Holds the number of virtual parts each row uses. With 3 virtual parts and bits on
            // for two of them, the row's count is 2.
            Dictionary<int, int> rCounts = new Dictionary<int,int>();
            for (int rIter = 0; rIter < rCount; rIter++) { // Row - 품번
                int rCountTmp = 0;
                for (int vpIter = 0; vpIter < vpCount; vpIter++) { // Column - 가상품번
                    if (!string.IsNullOrEmpty(cellOutputs[rIter, vpIter])) rCountTmp++;
                }
                rCounts.Add(rIter, rCountTmp);
            }

            if (ReportProgress != null) {
                ReportProgress(50);
            }

            Excel.Application app;
            bool createdApp = false;
            try {
                // Reuses a running Excel instance when one exists, and starts a new one otherwise.
                // Quit below is called only on an instance started here; a reused one has its
                // state restored.
                app = (Excel.Application)Marshal.GetActiveObject("Excel.Application");
            } catch (Exception) {
                app = (Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(
                  new Guid("00024500-0000-0000-C000-000000000046")));
                createdApp = true;
            }
            bool prevVisible = app.Visible;
            bool prevDisplayAlerts = app.DisplayAlerts;
            app.Visible = false;
            Excel.Workbooks workbooks = app.Workbooks;
            Excel.Workbook workbook = workbooks.Add(Type.Missing);
            Excel.Sheets worksheets = (Excel.Sheets)workbook.Worksheets;
            int index = 1;
            Excel.Worksheet worksheet = (Excel.Worksheet)worksheets[index];
            Excel.Range range = worksheet.Cells;

            // Alerts are turned off so SaveAs overwrites an existing PARTLIST.xlsx without a
            // prompt that would block the hidden instance.
            app.DisplayAlerts = false;
            range[1, 1] = "P/N";

            string[,] rPNameCells = new string[rCount, 1]; // RPN 출력.
            int[,] counts = new int[rCount, 1];
            Revision rev = HarnessProjectHelper.GetRevision(m_orgDesign);
            // A manufacturing revision is appended to every part number, for example "-B". When
            // there is no revision, the names are written bare.
            string revPostFix = rev == null ? "" : "-" + rev.ManufacturingRevision;
            for (int rIndex = 0; rIndex < rCount; rIndex++) {            
                rPNameCells[rIndex, 0] = m_outputDesigns[rIndex].SecondItem.PartNumber + revPostFix;
                counts[rIndex, 0] = rCounts[rIndex];
            }

            if (ReportProgress != null) {
                ReportProgress(75);
            }

            List<object> optimizers = new List<object>();

            // Sheet layout: column 1 from row 3 holds part names, column 2 from row 3 holds usage
            // counts, row 1 from column 2 holds the virtual part header, row 2 from column 3 holds
            // circuit counts, and the matrix starts at (3,3).
            string cell = ExcelWriteUtil.GetCellString(3, 1);
            Excel.Range xRangeR = worksheet.get_Range(cell);
            optimizers.Add(xRangeR);
            // Resize must match the array dimensions exactly. A [rCount,1] array needs a
            // [rCount,1] range, or values are repeated or truncated.
            xRangeR = xRangeR.get_Resize(rCount, 1); // 행, 열 픻요한 확인 사이즈 변경 후 전체 선택
            optimizers.Add(xRangeR);
            xRangeR.Value2 = rPNameCells;
            xRangeR = xRangeR.EntireColumn;
            xRangeR.AutoFit();
            optimizers.Add(xRangeR);

            cell = ExcelWriteUtil.GetCellString(3, 2);
            xRangeR = worksheet.get_Range(cell);
            optimizers.Add(xRangeR);
            xRangeR = xRangeR.get_Resize(rCount, 1); // 행, 열 픻요한 확인 사이즈 변경 후 전체 선택
            optimizers.Add(xRangeR);
            xRangeR.Value2 = counts;

            // 3. 조합 결과 매트릭스 셀 추가,
            // GetCellString(1, 2) -> X축 출력 시작점, GetCellString(3, 1) -> Y축 출력 시작점
            // X축의 서술어는 가상품번 Name으로, Y축의 서술어는 PartNumber.
            string[] vpNames = new string[vpCount + 1];
            int[] vtTimes = new int[vpCount];
            vpNames[0] = Enviroment.SearchMultiLanuageKey("VirtualPartNumberNoString");
            for (int vpNameIter = 1; vpNameIter < vpCount + 1; vpNameIter++) {
                int vpIter = vpNameIter - 1;
                vpNames[vpNameIter] = m_vtParts[vpIter].Name;
                vtTimes[vpIter] = m_vtParts[vpIter].TotalCircuitCount;
            }
            cell = ExcelWriteUtil.GetCellString(1, 2);
            xRangeR = worksheet.get_Range(cell);
            optimizers.Add(xRangeR);
            xRangeR = xRangeR.get_Resize(1, vpCount + 1);
            optimizers.Add(xRangeR);
            xRangeR.Value2 = vpNames;
            xRangeR.Orientation = Excel.XlOrientation.xlUpward;
            xRangeR = xRangeR.EntireRow;
            xRangeR.AutoFit();
            optimizers.Add(xRangeR);
            xRangeR = xRangeR.EntireColumn;
            xRangeR.AutoFit();
            optimizers.Add(xRangeR);

            // 회선용도 먼저 입력...
            cell = ExcelWriteUtil.GetCellString(2, 3);
            // Written from an int array so Excel stores numbers rather than text.
            xRangeR = worksheet.get_Range(cell); // 반드시 숫자 입력!!!!
            optimizers.Add(xRangeR);
            xRangeR = xRangeR.get_Resize(1, vpCount);
            optimizers.Add(xRangeR);
            xRangeR.Value2 = vtTimes;

            cell = ExcelWriteUtil.GetCellString(3, 3);
            xRangeR = worksheet.get_Range(cell);
            optimizers.Add(xRangeR);
            xRangeR = xRangeR.get_Resize(rCount, vpCount);
            optimizers.Add(xRangeR);
            xRangeR.Value2 = cellOutputs;
            xRangeR = xRangeR.EntireColumn;
            xRangeR.AutoFit();
            optimizers.Add(xRangeR);

            // A failed save only shows a message box. Execution continues, so the TXT file is
            // still written and completion is still reported.
            try {
                workbook.SaveAs(m_savePath + @"PARTLIST.xlsx",
                        Excel.XlFileFormat.xlOpenXMLWorkbook, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value,
                        Excel.XlSaveAsAccessMode.xlNoChange,
                        Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value);

                workbook.Close(true, Missing.Value, Missing.Value);
            } catch (Exception ex) {
                XtraMessageBox.Show("Error : " + ex.Message);
            }
            if (createdApp) {
                app.Quit();
            } else {
                app.DisplayAlerts = prevDisplayAlerts;
                app.Visible = prevVisible;
            }

            // optimizations...
            foreach (object opt in optimizers) {
                Marshal.ReleaseComObject(opt);
            }

            Marshal.ReleaseComObject(range);
            Marshal.ReleaseComObject(worksheet);
            Marshal.ReleaseComObject(worksheets);
            Marshal.ReleaseComObject(workbook);
            Marshal.ReleaseComObject(workbooks);
            Marshal.ReleaseComObject(app);

            // Write TXT.
            File.Delete(m_savePath + @"PARTLIST.TXT");
            StreamWriter writer = new StreamWriter(new FileStream(m_savePath + @"PARTLIST.TXT", FileMode.OpenOrCreate, FileAccess.Write),
                                                   Encoding.Default);

            // Starts at 1 to skip the header label, and vpIter-1 maps back to the matrix column.
            // Each line has the form "kind;virtual name;part name", for example "1;XX-C01;PN-B".
            // The kind is 1 when the name contains "C01" and 2 otherwise.
            for (int vpIter = 1; vpIter < vpNames.Count(); vpIter++) {
                for (int rIter = 0; rIter < rCount; rIter++) {
                    if (cellOutputs[rIter, vpIter - 1] == "") {
                        continue;
                    } else {
                        string line = "";
                        line += (vpNames[vpIter].Contains("C01") ? "1" : "2");
                        line += ";";
                        line += vpNames[vpIter];
                        line += ";";
                        line += rPNameCells[rIter, 0];
                        writer.WriteLine(line);
                    }
                }
            }

            writer.Close();
          
            // Write TXT Actually Finished.
                   
            if (ReportProgress != null) {
                // Reported only after the TXT file is closed, so listeners see 100 once both files
                // are finished.
                ReportProgress(100);
            }

            if (SaveComplete != null) {
                SaveComplete();
            }
        }
    }
}
