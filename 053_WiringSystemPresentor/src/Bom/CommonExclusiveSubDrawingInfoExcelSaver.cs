/*
 * Builds one summary row per virtual part, listing its connectors and circuits, and writes the
 * rows to a single-sheet Excel workbook named XL_SUB.xlsx. Save walks each part's head circuit
 * names. It gathers the left and right option expressions from the circuit union nodes and pulls
 * sub-list records from WireSubListWriter, caching those records per part number. It then reduces
 * the records to bracketed, de-duplicated strings in a DataTable, copies that table cell by cell
 * into an Excel interop workbook, and saves and closes it. The cache lives on the instance, so
 * repeated Save calls reuse earlier WireSubListWriter results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MongoDB.Bson;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Model.Parts;
// using WiringSystem.Presentor.Parts; (no file declares this namespace)
using WiringSystem.Model;
using Lemonade;
using System.Drawing;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// DWG检查表计算，生成Excel
    /// </summary>
    public class CommonExclusiveSubDrawingInfoExcelSaver 
    {
        private List<VirtualPartNumber> m_vtParts;
        /// <summary>
        /// Filled lazily in Save and never cleared, so a part number's records are built once per
        /// instance and reused by later parts and later Save calls.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<object[]>>> m_subListByPartNumbers;//Dictionary<PartNumber,Dictionary<HeadCircuitName,List<object[]>>>（生成所有的subCircuitList）
        private string m_savePath = "";
        /// <summary>
        /// Passed unchanged to WireSubListWriter when sub records are generated.
        /// </summary>
        private bool tWind;
        private string _revID;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="vtParts">vtParts</param>
        /// <param name="savePath">保存excel路径</param>
        public CommonExclusiveSubDrawingInfoExcelSaver(List<VirtualPartNumber> vtParts, string savePath, bool wind, string revId)
        {
            m_vtParts = vtParts;
            m_savePath = savePath;
            tWind = wind;
            _revID = revId;
            m_subListByPartNumbers = new Dictionary<string, Dictionary<string, List<object[]>>>();
        }

        /// <summary>
        /// Returns true when item equals a whole token of str, where tokens are the texts between
        /// '[' and ']'. For example, str "[A][B]" gives the tokens A and B, so item "B" is true and
        /// "AB" is false. An empty str returns false, and an empty item returns true, so callers
        /// never append an empty item.
        /// </summary>
        private bool isExistItem(string str, string item)
        {
            if (string.IsNullOrEmpty(str))
                return false;
            if (string.IsNullOrEmpty(item))
                return true;
            string[] strs = str.Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            if (strs.Contains(item))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 保存Excel（生成excel）
        /// </summary>
        public void Save()
        {
            var dt = new DataTable();
            dt.Columns.Add("P/NO");
            dt.Columns.Add("Conn");
            dt.Columns.Add("CirCuit");
            var xl_Sub = new XL_SubData();
            xl_Sub.Id = _revID;

            foreach (var part in m_vtParts)
            {
                //需要输出的HeadCircuitName                
                var conns = new Dictionary<string, Pair<string, string>>();
                // conns maps each circuit name to its left and right option expression content;
                // Add throws if one circuit name occurs under two head circuits of the same part.
                var headCircuitNames = part.HeadCircuitNames;
                var subRecords = new List<object[]>();
                foreach (var headCircuitName in headCircuitNames)//需要输出的HeadCircuitName
                {
                    // The dictionary indexer throws KeyNotFoundException if a head circuit name
                    // has no mid sub-list entry.
                    var midRecords = part.MidSubListByCircuitNameMap[headCircuitName];                    
                    //所有需要输出的线束对象
                    var unions = midRecords.CircuitUnionNodeMap[headCircuitName];
                    foreach (DoubleLinkNode<WireList> union in unions)//各种引脚组合
                    {
                        // If a node is not a CircuitUnionNode, the as-cast yields null and the
                        // next line throws NullReferenceException.
                        var circuit = union as CircuitUnionNode;
                        var parsedL = circuit.L.Connector.OptionExpression.Content;//左引脚
                        var parsedR = circuit.R.Connector.OptionExpression.Content;//右引脚
                        conns.Add(circuit.CircuitName, new Pair<string, string>(parsedL, parsedR));
                    }

                    //处理同一个part下多个TT0*输出格式 

                    Dictionary<string, List<object[]>> subXLRecordsByHeadCircuit = null;
                    // WireSubListWriter returns records for every head circuit of a part number at
                    // once, so the first lookup builds them and later head circuits reuse the
                    // cached dictionary.
                    if (m_subListByPartNumbers.ContainsKey(midRecords.PartNumber))
                    {
                        subXLRecordsByHeadCircuit = m_subListByPartNumbers[midRecords.PartNumber];
                    }
                    else//生成需要输出的线束数据                       
                    {
                        var l_writer = new WireSubListWriter(midRecords, 0, tWind, null, null, null);
                        subXLRecordsByHeadCircuit = l_writer.GetSubRecordsByHeadCircuitName();
                        m_subListByPartNumbers.Add(midRecords.PartNumber, subXLRecordsByHeadCircuit);
                    }
                    // Only the records of the current head circuit are taken; the indexer throws
                    // if the writer produced none for it.
                    subRecords.AddRange(subXLRecordsByHeadCircuit[headCircuitName]);
                }
                string conn = "";
                string cir = "";

                // In each record, index 1 holds the circuit name, index 38 a connector paired with
                // the left expression, and index 42 a connector paired with the right expression.
                foreach (object[] subRecord in subRecords)
                {
                    string circuit = (string)subRecord[1];
                    if (!string.IsNullOrEmpty(circuit) && !isExistItem(cir, circuit))
                    {
                        // For example, records with circuits C1, C2 and C1 give "[C1][C2]".
                        cir += "[" + circuit + "]";
                    }

                    // A circuit that was not collected into conns above has no option expressions.
                    Pair<string, string> parsedLRs;
                    // Circuits with no entry in conns get an empty pair, so their connectors are
                    // written without an expression suffix.
                    if (string.IsNullOrEmpty(circuit) || !conns.TryGetValue(circuit, out parsedLRs))
                    {
                        parsedLRs = new Pair<string, string>(string.Empty, string.Empty);
                    }
                    var sub_conn = (string)subRecord[38];//Conn
                    if (!string.IsNullOrEmpty(sub_conn) && !isExistItem(conn, sub_conn))
                    {
                        if (string.IsNullOrEmpty(parsedLRs.FirstItem))
                        {
                            conn += "[" + sub_conn + "]";
                        }
                        else
                        {
                            // For example, connector J1 with the left expression X is appended as
                            // "[J1/X]".
                            conn += "[" + sub_conn + "/" + parsedLRs.FirstItem + "]";
                        }
                    }

                    var sub_conn_ota = (string)subRecord[42];
                    // Works like the index 38 step, but uses the right expression from the pair.
                    if (!string.IsNullOrEmpty(sub_conn_ota) && !isExistItem(conn, sub_conn_ota))
                    {
                        if (string.IsNullOrEmpty(parsedLRs.SecondItem))
                        {
                            conn += "[" + sub_conn_ota + "]";
                        }
                        else
                        {
                            conn += "[" + sub_conn_ota + "/" + parsedLRs.SecondItem + "]";
                        }
                    }
                }
                // Each part yields exactly one row, even when conn and cir are empty.
                DataRow drr = dt.NewRow();
                drr["P/NO"] = part.Name;
                drr["Conn"] = conn;
                drr["CirCuit"] = cir;
                dt.Rows.Add(drr);

                var xl_part = new XL_Sub
                {
                    p_no = part.Name,
                    Conn = conn,
                    Circuit = cir,
                };
                xl_Sub.values.Add(xl_part);
            }

            #region excel设置
            Microsoft.Office.Interop.Excel.Application m_xlApp;
            Microsoft.Office.Interop.Excel.Workbook m_xlBook;
            Microsoft.Office.Interop.Excel.Worksheet m_Sheet;

            // Starts an Excel instance through COM interop, so Excel must be installed on the
            // machine.
            m_xlApp = new Microsoft.Office.Interop.Excel.Application();
            m_xlBook = m_xlApp.Workbooks.Add(System.Reflection.Missing.Value);
            m_Sheet = m_xlBook.Worksheets[1] as Microsoft.Office.Interop.Excel.Worksheet;
            m_Sheet.Name = "SubDWG_Data";

            // Turning alerts off stops Delete from showing a confirmation prompt that would block
            // the process.
            m_xlApp.DisplayAlerts = false;
            // Sheets are removed from last to first because each deletion shifts the indexes of
            // the sheets after it.
            for (int i = m_xlApp.ActiveWorkbook.Worksheets.Count; i > 0; i--)
            {
                Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)m_xlApp.ActiveWorkbook.Worksheets[i];
                if (sheet.Name != "SubDWG_Data")
                {
                    sheet.Delete();
                }
            }
            
            //^add table head
            int index = 0;
            foreach (System.Data.DataColumn dc in dt.Columns)
            {
                index++;
                // Row 1 holds the column names as headers, and data starts at row 2.
                m_Sheet.Cells[1, index] = dc.ToString();
            }

            //^add every cell... 
            index = 0;
            foreach (System.Data.DataColumn dc in dt.Columns)
            {
                index++;
                int rowsindex = 0;
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    rowsindex++;
                    // Each cell is written through its own COM call, column by column, so writing
                    // time grows with parts times columns.
                    m_Sheet.Cells[rowsindex + 1, index] = dr[dc];
                }
            }
            //设置单元格属性
            dynamic headerA = m_Sheet.Cells[1, 1];
            dynamic headerB = m_Sheet.Cells[1, 2];
            dynamic headerC = m_Sheet.Cells[1, 3];


            headerA.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Silver);
            headerB.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Silver);
            headerC.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Silver);


            // AutoFit sizes columns to the long bracketed lists; afterwards only B and C are
            // capped at a width of 100.
            m_Sheet.Columns["A:C"].AutoFit();

            if (m_Sheet.Columns["B"].ColumnWidth > 100)
            {
                m_Sheet.Columns["B"].ColumnWidth = 100;
            }
            if (m_Sheet.Columns["C"].ColumnWidth > 100)
            {
                m_Sheet.Columns["C"].ColumnWidth = 100;
            }
            #endregion
            //数据保存
            string excelfileName = m_savePath + "XL_SUB.xlsx";
            // m_savePath is joined without a separator, so it must end with a directory separator.
            // The xlOpenXMLWorkbook format writes an .xlsx file, and with alerts off an existing
            // file is replaced.
            m_xlBook.SaveAs(excelfileName, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook,
System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

            // Close saves the workbook again because its first argument is true, and Quit ends the
            // Excel instance started above.
            m_xlBook.Close(true, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            m_xlApp.Quit();
        }
    }
}
