/*
 * Static presenter helpers that count earth connectors per topology node for costing, read Excel
 * sheets into DataTables, paint counts into project tree cells, dump object properties by
 * reflection, add copy and Excel export to ListViews, and measure a path from a strip-split joint
 * to a node. The Excel readers try NPOI first and fall back to an OLE DB reader on the ACE
 * provider. That reader opens sheets with HDR=NO and turns each sheet's first row into column
 * names itself. All members are static and share no fields. A ListView only gets its copy and
 * export behaviour after SetRouteListViewKeyDownEvent attaches the handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Lemonade;
using Lemonade.Core;
// using ZenbeNex.Containers; (no file declares this namespace)
// using ZenbeNex.DataContainers; (no file declares this namespace)
// using ZenbeNex.Entities; (no file declares this namespace)
// using ZenbeNex.Entities.Items; (no file declares this namespace)
// using ZenbeNex.SelectionService; (no file declares this namespace)
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using System.Drawing.Drawing2D;
using MongoDB.Bson;
using ZenbeNex;
using System.Reflection;
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
// using ZenbeNex.UndoSupport; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using System.Runtime.InteropServices;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.Helper;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model;
// using WiringSystem.Presentor.Design.Types.FindReplace; (no file declares this namespace)
// using WiringSystem.Presentor.Wire; (no file declares this namespace)
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.Project.Types.CellInfo; (no file declares this namespace)
// using Lemonade.Resources; (no file declares this namespace)
using System.Data;
// using WiringSystem.Presentor.Helper.DataImportExport; (no file declares this namespace)
// using WiringSystem.Model.Tools; (no file declares this namespace)
using System.Data.OleDb;
// using Lemonade.Utility.Extensions; (no file declares this namespace)
// using WiringSystem.Presentor.Bom.Parts; (no file declares this namespace)
using DevExpress.XtraEditors;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.Convert; (no file declares this namespace)
using Microsoft.CSharp;
using System.CodeDom.Compiler;
// using WiringSystem.Presentor.Project.Workgroup; (no file declares this namespace)
using NPOI.SS.UserModel;
// using WiringSystem.Presentor.Repository; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {
        /// <summary>
        /// Win32 import that sets a process's minimum and maximum working set size. SetLastError
        /// lets a caller read the failure code through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern int SetProcessWorkingSetSize(IntPtr process, int minimumWorkingSetSize, int maximumWorkingSetSize);
        /// <summary>
        /// Returns a pair that sums to a per-node count in FirstItem and holds the number of
        /// distinct nodes in SecondItem. Only connector assignments that pass every filter below
        /// are tallied against the node that is their parent relation.
        /// </summary>
        public static Pair<int, int> GetRTMLCountForCost(IHarnessDesign pnDesign)
        {
            // A null design yields (0, 0) rather than null, so callers can always read both items.
            if (pnDesign == null) return new Pair<int, int>()
            {
                FirstItem = 0,
                SecondItem = 0
            };

            // Map from assignment id to its one-to-one relation, used to find the parent node of
            // each connector.
            var oneToOneRelations = pnDesign.RelationContainer.OneToOneRelations;

            IList<ConnectorAssignment> connectors = pnDesign.Document.PartAssignments.GetItems<ConnectorAssignment>();

            Dictionary<string, int> relationConnectorMap = new Dictionary<string, int>();

            foreach (var item in connectors)
            {
                // Connectors without a one-to-one relation are not placed on any node and are
                // skipped.
                if (!oneToOneRelations.ContainsKey(item.Id)) continue;
                // The parent relation id is used as the node id, and it is also the key under
                // which connectors are grouped.
                string relationConnectorId = ((IRelation)pnDesign.RelationContainer.OneToOneRelations[item.Id]).ParentRelationId;

                if (string.IsNullOrEmpty(relationConnectorId))
                {
                    continue;
                }

                // The parent id must resolve to a Node in the topology; parents of other kinds are
                // not counted.
                var node = pnDesign.Document.Topologies.FindItem<Node>(relationConnectorId);
                if (node is null)
                {
                    continue;
                }

                var betConnector = PartLibHelper.Connector(item);

                // Only connectors whose part subtype is exactly "Earth" count. The comparison is
                // case-sensitive.
                string pnType = ConnectorGetter.SubType(betConnector);
                if (pnType != "Earth")
                {
                    continue;
                }

                // Tallies earth connectors per node, starting at 1 on the first hit.
                if (relationConnectorMap.ContainsKey(relationConnectorId)) relationConnectorMap[relationConnectorId] = relationConnectorMap[relationConnectorId] + 1;
                else relationConnectorMap.Add(relationConnectorId, 1);
            }

            int One = 0;
            // SecondItem is the number of distinct nodes holding at least one earth connector.
            int Muli = relationConnectorMap.Count(); ;

            foreach (var data in relationConnectorMap)
            {
                // A node with one connector adds 1, and a node with n > 1 connectors adds n - 1.
                // For example, counts {A:1, B:3, C:2} give 1 + 2 + 1 = 4 for FirstItem and 3 for
                // SecondItem; note that counts of 1 and 2 both add 1.
                if (data.Value == 1) One++;
                else One = One + data.Value - 1;
            }

            return new Pair<int, int>()
            {
                FirstItem = One,
                SecondItem = Muli
            };
        }

        /// <summary>
        /// 엑셀 파일경로를 주면 파일 안의 모든 시트(워크시트의 첫번째 행을 필드로 사용하여)를 DataTable 형태로 객체로 저장하여 딕셔너리로 돌려줍니다.
        /// </summary>
        /// <param name="fileName">엑셀 파일경로를 입력합니다</param>
        /// <returns>엑셀 파일안의 워크시트 이름을 키로 DataTable을 객체로 하여 만든 Dictionary</returns>
        public static Dictionary<string, DataTable> GetDataTableMapInExcelAllSheetsByFilename(string fileName)
        {
            // A missing file gives null, not an empty dictionary.
            if (!File.Exists(fileName)) return null;

            IWorkbook workbook = null;
            try
            {
                // Any failure to open the file with NPOI, for any reason, sends the whole read to
                // the OLE DB reader.
                workbook = WorkbookFactory.Create(new FileStream(fileName, FileMode.Open, FileAccess.Read));
            }
            catch (Exception)
            {
                return GetDataTableMapInExcelAllSheetsByFilename_OLEDB(fileName);
            }
            Dictionary<string, DataTable> DTMAP = new Dictionary<string, DataTable>();

            // Each sheet becomes one DataTable, keyed by the name the workbook reports for it.
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                string sheetName1 = workbook.GetSheetName(i);
                ISheet sheet = workbook.GetSheetAt(i);

                DataTable table = new DataTable(sheet.SheetName);

                // The header is the first row that exists, searching indexes 0 through 999. A
                // sheet with no row in that range is stored as an empty table with no columns.
                IRow headerRow = sheet.GetRow(0);
                if(headerRow == null)
                {
                    for (int n = 1; n < 1000; n++)
                    {
                        headerRow = sheet.GetRow(n);
                        if (headerRow != null)
                            break;
                    }
                }
                if (headerRow == null)
                {
                    // The sheet is added only when its name is not already a key.
                    if (!DTMAP.ContainsKey(sheetName1))
                        DTMAP.Add(sheetName1, table);
                    continue;
                }
                // One column is made per header cell, in the order the row yields its cells.
                foreach (ICell headerCell in headerRow)
                {
                    DataColumn column = new DataColumn();
                    if (table.Columns.Contains(headerCell.ToString()))
                        column.ColumnName = headerCell.ToString() + "|" + headerCell.ColumnIndex.ToString();
                    else
                        column.ColumnName = headerCell.ToString();
                    // Whatever the branch above chose, the column name ends up as the header text
                    // plus "|" plus the cell's column index. A header "Name" in column C becomes
                    // "Name|2", while the Caption keeps the plain text.
                    column.ColumnName = headerCell.ToString() + "|" + headerCell.ColumnIndex.ToString();
                    column.Caption = headerCell.ToString();
                    table.Columns.Add(column);
                }

                int rowCount = 0;

                // Enumerating a sheet yields only the rows that exist. The first row yielded,
                // which is the header found above, is skipped, and every later row becomes data.
                foreach (IRow row in sheet)
                {
                    if (rowCount++ == 0)
                    {

                    }
                    else
                    {
                        DataRow drow = table.NewRow();

                        // One string slot per column. Values are placed by header position, not by
                        // the data row's own cell order.
                        string[] rowValues = new string[table.Columns.Count];

                        int j = 0;
                        foreach (ICell headerCell in headerRow)
                        {
                            // Each value is read at the header cell's column index. Missing cells
                            // become "", so short rows still fill every column.
                            ICell cell = row.GetCell(headerCell.ColumnIndex, MissingCellPolicy.RETURN_NULL_AND_BLANK);

                            if (cell != null)
                                rowValues[j] = cell.ToString();
                            else
                                rowValues[j] = "";
                            j++;
                        }
                        // All values are stored as the text form of the cell, never as typed
                        // values.
                        drow.ItemArray = rowValues;

                        table.Rows.Add(drow);
                    }
                }

                if (!DTMAP.ContainsKey(sheetName1))
                    DTMAP.Add(sheetName1, table);
            }

            return DTMAP;
        }

        /// <summary>
        /// Reads one sheet into a DataTable. A null or empty sheetName picks the first sheet. A
        /// missing file gives null, and a sheet with no row in indexes 0 through 999 gives an empty
        /// table.
        /// </summary>
        public static DataTable GetDataTableInExcelByFilename(string fileName, string sheetName = null)
        {
            if (!File.Exists(fileName)) return null;

            try
            {

                IWorkbook workbook = null;
                // Unlike the all-sheets reader, only the old-format exception falls back to OLE
                // DB. Any other failure propagates to the caller.
                workbook = WorkbookFactory.Create(new FileStream(fileName, FileMode.Open, FileAccess.Read));

                ISheet sheet;
                if (!string.IsNullOrEmpty(sheetName))
                    sheet = workbook.GetSheet(sheetName);
                else
                    sheet = workbook.GetSheetAt(0);

                DataTable table = new DataTable(sheet.SheetName);


                IRow headerRow = sheet.GetRow(0);
                if (headerRow == null)
                {
                    for (int i = 1; i < 1000; i++)
                    {
                        headerRow = sheet.GetRow(i);
                        if (headerRow != null)
                            break;
                    }
                }
                if (headerRow == null)
                    return table;
                foreach (ICell headerCell in headerRow)
                {
                    DataColumn column = new DataColumn();
                    // Here the plain header text is kept, and only a repeated header gets the
                    // column index appended. Two "Qty" headers in columns B and E become "Qty" and
                    // "Qty|4".
                    if (table.Columns.Contains(headerCell.ToString()))
                        column.ColumnName = headerCell.ToString() + "|" + headerCell.ColumnIndex.ToString();
                    else
                        column.ColumnName = headerCell.ToString();
                    column.Caption = headerCell.ToString();
                    table.Columns.Add(column);
                }

                int rowcount = 0;

                // As in the all-sheets reader, the first existing row is treated as the header and
                // skipped.
                foreach (IRow row in sheet)
                {
                    if (rowcount++ == 0)
                    {
                    }
                    else
                    {
                        DataRow drow = table.NewRow();

                        string[] rowValues = new string[table.Columns.Count];

                        int j = 0;
                        foreach (ICell headerCell in headerRow)
                        {
                            // Cells are looked up by the header's column indexes. Missing cells
                            // become "".
                            ICell cell = row.GetCell(headerCell.ColumnIndex, MissingCellPolicy.RETURN_NULL_AND_BLANK);

                            if (cell != null)
                                rowValues[j] = cell.ToString();
                            else
                                rowValues[j] = "";
                            j++;
                        }
                        drow.ItemArray = rowValues;

                        table.Rows.Add(drow);
                    }

                }

                return table;
            }
            catch (NPOI.HSSF.OldExcelFormatException)
            {
                // The same sheet name is passed to the OLE DB reader, and null still means the
                // first sheet.
                return GetDataTableInExcelByFilename_OLEDB(fileName, sheetName);
            }
        }

        /// <summary>
        /// Reads every sheet through OLE DB. A missing file, or a failure to open the connection or
        /// read the schema, gives null; the open or schema failure is first shown in a message box.
        /// </summary>
        public static Dictionary<string, DataTable> GetDataTableMapInExcelAllSheetsByFilename_OLEDB(string fileName)
        {
            if (!File.Exists(fileName)) return null;
            Dictionary<string, DataTable> result = new Dictionary<string, DataTable>();

            // HDR=NO makes the provider return the header row as ordinary data, and IMEX=1 makes
            // it read mixed-type columns as text. The header row is promoted to column names
            // below.
            string connectionString = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + fileName + ";Extended Properties='Excel 12.0;HDR=NO;IMEX=1'";
            DataTable worksheets = new DataTable();
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {
                conn.Open();
                // Get schema of sheets
                worksheets = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return null;
            }

            var sheets = new List<string>();

            foreach (DataRow sheet in worksheets.Rows)
            {
                // Sheets are listed from the schema's TABLE_NAME values, which become the
                // dictionary keys exactly as the provider reports them.
                string SheetNameString = sheet["TABLE_NAME"].ToString();
                if(!string.IsNullOrEmpty(SheetNameString))
                    sheets.Add(SheetNameString);
            }
            
            foreach (var sheet in sheets)
            {
                // The table name is wrapped in brackets so names containing spaces or symbols can
                // be used in the query.
                string sql = "SELECT * FROM [" + sheet + "]";

                DataTable result_table = new DataTable();

                OleDbCommand command = new OleDbCommand(sql, conn);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);

                adapter.Fill(result_table);

                // An empty sheet is stored with the provider's default column names, because there
                // is no row to promote.
                if (result_table.Rows.Count == 0)
                {
                    adapter.Dispose();
                    command.Dispose();
                    result.Add(sheet, result_table);
                    continue;
                }

                // Row 0's values become the column names. A blank value uses the column index, and
                // a name already taken gets "|" plus the index. A first row of "Part", "", "Part"
                // gives "Part", "1", "Part|2".
                int i = 0;
                foreach (DataColumn column in result_table.Columns)
                {
                    string fieldName = result_table.Rows[0].ItemArray[i].ToString();
                    if (string.IsNullOrEmpty(fieldName)) fieldName = i.ToString();
                    if (result_table.Columns.Contains(fieldName)) fieldName = fieldName + "|" + i.ToString();

                    column.ColumnName = fieldName;
                    i++;
                }

                // The promoted header row is removed, so the table holds only data rows.
                result_table.Rows.Remove(result_table.Rows[0]);

                adapter.Dispose();
                command.Dispose();

                result.Add(sheet, result_table);
            }

            // One connection serves every sheet and is closed only after the last one is read.
            conn.Close();
            conn.Dispose();

            return result;
        }

        /// <summary>
        /// Single-sheet OLE DB read with the same header promotion as the all-sheets version.
        /// Exceptions from opening or querying are not caught here and propagate to the caller.
        /// </summary>
        public static DataTable GetDataTableInExcelByFilename_OLEDB(string fileName, string sheetName = null)
        {
            if (!File.Exists(fileName)) return null;

            string connectionString = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + fileName + ";Extended Properties='Excel 12.0;HDR=NO;IMEX=1'";
            OleDbConnection conn = new OleDbConnection(connectionString);
            conn.Open();


            // Get schema of sheets
            DataTable sheets = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
            // With no sheet name given, the first table in the provider's schema list is read.
            if(string.IsNullOrEmpty(sheetName))
                sheetName = sheets.Rows[0]["TABLE_NAME"].ToString();

            string sql = "SELECT * FROM [" + sheetName + "]";

            OleDbCommand command = new OleDbCommand(sql, conn);
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);

            DataTable result_table = new DataTable();
            adapter.Fill(result_table);

            // An empty sheet is returned with default column names after everything is disposed.
            if (result_table.Rows.Count == 0)
            {
                adapter.Dispose();
                command.Dispose();
                conn.Close();
                conn.Dispose();
                return result_table;
            }

            int i = 0;
            foreach (DataColumn column in result_table.Columns)
            {
                // Naming follows the same rules as the all-sheets version: a blank value becomes
                // the index, and a duplicate gets "|" plus the index.
                string fieldName = result_table.Rows[0].ItemArray[i].ToString();
                if (string.IsNullOrEmpty(fieldName)) fieldName = i.ToString();
                if (result_table.Columns.Contains(fieldName)) fieldName = fieldName + "|" + i.ToString();

                column.ColumnName = fieldName;
                i++;
            }

            result_table.Rows.Remove(result_table.Rows[0]);

            adapter.Dispose();
            command.Dispose();

            conn.Close();
            conn.Dispose();

            return result_table;
        }

        /// <summary>
        /// WinForm OpenFileDialog를 띄워 사용자로부터 엑셀파일을 입력받은 후 엑셀 파일 안에 있는 Default 시트에 있는 데이타를 DataTable로 돌려줍니다.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDataTableInExcelForDialog()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";

            // Cancelling returns an empty table rather than null, so callers see the same result
            // as for a sheet with no data.
            if (ofd.ShowDialog() != DialogResult.OK) return new DataTable();

            return GetDataTableInExcelByFilename(ofd.FileName);
        }

        #region Draw Function
        /// <summary>
        /// CustomDrawNodeCell handler for the project tree. It appends a green "(n)" count of
        /// design items to PROJECT rows and the brown Tag text to REVISION rows, placing both just
        /// right of the cell text. Type names are compared after upper-casing, so case does not
        /// matter.
        /// </summary>
        public static void DrawDesignCntInProjectTree(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            TreeList tl = sender as TreeList;
            
            // When the tree has lost focus, the focused cell is still drawn with a focus rectangle
            // and default content, and the event is marked handled.
            if (!tl.ContainsFocus && e.Node == tl.FocusedNode && e.Column == tl.FocusedColumn)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Graphics, e.Bounds, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
                tl.Painter.DefaultPaintHelper.DrawNodeCell(e);
                e.Handled = true;
            }

            // The cast assumes every record bound to this tree is a ProjectTreeItem.
            ProjectTreeItem record = (ProjectTreeItem)tl.GetDataRecordByNode(e.Node);

            if (record == null) return;


            if (record.Type.ToUpper() == "PROJECT")
            {
                // Counting needs the whole bound list, so a data source of any other type draws
                // nothing extra.
                var TreeTablist = tl.DataSource as IList<ProjectTreeItem>;
                if (TreeTablist == null) return;

                List<ProjectTreeItem> ChildItemsList = new List<ProjectTreeItem>();
                // ChildItemsList is filled with items related to this project's ID. Only DESIGN
                // items with a non-empty ID are counted, and a count of zero draws nothing.
                GetChildProjectTreeItemsById(TreeTablist, record.ID, ref ChildItemsList);

                var DesignlistIds = new List<string>();
                foreach (var item in ChildItemsList)
                {
                    if (item.Type.ToUpper() != "DESIGN") continue;
                    if(!string.IsNullOrEmpty(item.ID)) DesignlistIds.Add(item.ID);
                }

                if (DesignlistIds.Count == 0) return;

                Rectangle rectDetailer = GetTextRect(e);
                e.Graphics.DrawString("(" + DesignlistIds.Count.ToString() + ")", e.Appearance.Font, Brushes.ForestGreen, rectDetailer);
            }
            else if (record.Type.ToUpper() == "REVISION")
            {
                // A revision's label comes from its Tag. A null Tag, or one whose text is empty,
                // draws nothing.
                if (record.Tag == null) return;
                string revisionCount = record.Tag.ToString();
                
                if (string.IsNullOrEmpty(revisionCount)) return;
                
                Rectangle rectDetailer = GetTextRect(e);
                e.Graphics.DrawString(revisionCount, e.Appearance.Font, Brushes.Brown, rectDetailer);
            }
        }

        /// <summary>
        /// Returns the area to the right of the cell's own text. For example, with a content left
        /// of 20, a content width of 150 and a measured text width of 40.3, the offset is 41 and
        /// the rectangle starts at 61 with width 109.
        /// </summary>
        private static Rectangle GetTextRect(CustomDrawNodeCellEventArgs e)
        {
            // One pixel is added so the appended text does not touch the cell text.
            int iWidthFont = System.Convert.ToInt32(e.Graphics.MeasureString(e.CellText, e.Appearance.Font).Width + 1);

            Rectangle rectText = new Rectangle(e.EditViewInfo.ContentRect.Left + iWidthFont, e.EditViewInfo.ContentRect.Top,
                                               e.EditViewInfo.ContentRect.Width - iWidthFont, System.Convert.ToInt32(e.Graphics.MeasureString(e.CellText, e.Appearance.Font).Height));

            return rectText;
        }

        #endregion

        /// <summary>
        /// Writes an object's public properties to the console and recurses into nested values. A
        /// null object ends the recursion.
        /// </summary>
        public static void PrintProperties(object obj, int indent)
        {
            if (obj == null) return;
            string indentString = new string(' ', indent);
            Type objType = obj.GetType();
            PropertyInfo[] properties = objType.GetProperties();
            foreach (PropertyInfo property in properties)
            {
                object propValue = null;
                try
                {
                    // A getter that throws has its message written out, and the property then
                    // continues with a null value.
                    propValue = property.GetValue(obj, null);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(exc.Message);
                }
                
                IList list = propValue as IList;
                
                // List-valued properties are expanded item by item at indent + 3, without printing
                // the property's own name.
                if (list != null)
                {
                    foreach (object item in list)
                    {
                        PrintProperties(item, indent + 3);
                    }
                }
                else
                {
                    // Property types declared in the same assembly as the object's type are
                    // treated as nested objects: a "Name:" heading is printed and their properties
                    // follow at indent + 2. Types from other assemblies are printed inline as
                    // "Name: value".
                    if (property.PropertyType.Assembly == objType.Assembly)
                    {
                        Console.WriteLine("{0}{1}:", indentString, property.Name);
                        PrintProperties(propValue, indent + 2);
                    }
                    else
                    {
                        Console.WriteLine("{0}{1}: {2}", indentString, property.Name, propValue);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the single selected figure's properties, and those of the model item sharing its
        /// UniqueName, in a two-tab window. The matched item is also dumped to the console.
        /// </summary>
        public static void ViewObjProperties(IHarnessDesign design)
        {
            if (design == null) return;
            var selectObj = design.Presentor.SelectionService.GetSingleSelectedFigure();
            if(selectObj == null) return;

            List<BaseItem> baseItems = new List<BaseItem>();

            // The UniqueName is looked up among each assignment kind, then segments and nodes,
            // then circuit references and cavity assignments. Misses add null entries.
            baseItems.Add(design.Document.PartAssignments.FindItem<CrossTapeAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<EtcAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<FuseAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<GrommetAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<ProtectionAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<JigAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<MarkingTapeAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<OptionTapeAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<TemplateAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<ConnectorAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<TubeAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<ClipAssignment>(selectObj.UniqueName));
            baseItems.Add(design.Document.PartAssignments.FindItem<DefaultAssignment>(selectObj.UniqueName));


            baseItems.Add(design.Document.Topologies.FindItem<Segment>(selectObj.UniqueName));
            baseItems.Add(design.Document.Topologies.FindItem<Node>(selectObj.UniqueName));

            baseItems.Add(design.Document.Connectivities.FindItem<CircuitReference>(selectObj.UniqueName));
            baseItems.Add(design.Document.Connectivities.FindItem<CavityAssignment>(selectObj.UniqueName));
            
            
            object list = null;
            // The last non-null match wins, so later kinds in the list take precedence. If a
            // ConnectorAssignment and a Node share the name, the Node is shown.
            foreach (var item in baseItems)
                if(item != null)
                    list = item;

            Dictionary<string, object> propertyList1 = new Dictionary<string, object>();

            if (selectObj != null)
            {
                Type selctobjInfo = selectObj.GetType();
                PropertyInfo[] selctobjInfoProperties = selctobjInfo.GetProperties();

                // Property getters are called without a try block here, so a getter that throws
                // ends the method before any window is shown.
                foreach (PropertyInfo property in selctobjInfoProperties)
                    propertyList1.Add(property.Name, property.GetValue(selectObj, null));
            }
            Dictionary<string, object> propertyList2 = new Dictionary<string, object>();

            if (list != null)
            {
                Type listInfo = list.GetType();
                PropertyInfo[] listInfoProperties = listInfo.GetProperties();

                foreach (PropertyInfo property in listInfoProperties)
                    propertyList2.Add(property.Name, property.GetValue(list, null));

            }

            // The console dump of the matched item starts at an indent of 3.
            FindHelper.PrintProperties(list, 3);

            Form frm = new Form();
            frm.Size = new Size(800, 500);

            TabControl control = new TabControl();
            control.Dock = DockStyle.Fill;
            TabPage tab1 = new TabPage("IFigure");
            TabPage tab2 = new TabPage("Assignment");

            control.TabPages.Add(tab1);
            control.TabPages.Add(tab2);

            GridControl gridcontrol1 = new GridControl();
            gridcontrol1.DataSource = propertyList1;
            gridcontrol1.Dock = DockStyle.Fill;
            tab1.Controls.Add(gridcontrol1);

            GridControl gridcontrol2 = new GridControl();
            gridcontrol2.DataSource = propertyList2;
            gridcontrol2.Dock = DockStyle.Fill;
            tab2.Controls.Add(gridcontrol2);

            frm.Controls.Add(control);
            // The window is shown non-modally, so the method returns while the window stays open.
            frm.Show();
        }

        #region list view function

        #region 라우트에서 Ctrl+C 또는 마우스 우클릭하여 엑셀 파일로 저장기능
        /// <summary>
        /// Attaches the copy and export handlers. Each call adds another pair, so calling it once
        /// per ListView keeps events from firing twice.
        /// </summary>
        public static void SetRouteListViewKeyDownEvent(ListView listview1)
        {
            listview1.KeyDown += new KeyEventHandler(listview1_KeyDown);
            listview1.MouseClick += new MouseEventHandler(listview1_MouseClick);
        }

        /// <summary>
        /// Only a right click builds a fresh context menu. The menu item carries the ListView in
        /// its Tag, so the shared click handler knows which list to export.
        /// </summary>
        private static void listview1_MouseClick(object sender, MouseEventArgs e)
        {
            ListView listview1 = sender as ListView;
            if (listview1 == null) return;
            if (!(e.Button == MouseButtons.Right)) return;
            
            ContextMenu ctx = new ContextMenu();
            var item = new MenuItem("Save Excel File");
            item.Tag = listview1;
            item.Click += new EventHandler(mItemSaveXls_Click);
            ctx.MenuItems.Add(item);

            listview1.ContextMenu = ctx;
        }

        private static void mItemSaveXls_Click(object sender, EventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item == null) return;

            ListView lv = item.Tag as ListView;

            // Every item is selected first, so the selected-items conversion below covers the
            // whole list.
            foreach (ListViewItem li in lv.Items)
            {
                li.Selected = true;
            }

            DataTable dt = CopySelectedValuesToClipboard(lv);

            // The table is bound to a grid in a form built only for the export; it is not added to
            // any visible layout.
            Form form = new Form();
            GridControl grdControl = new GridControl();
            GridView gridView = new GridView();
            form.Controls.Add(grdControl);
            grdControl.Dock = DockStyle.Fill;
            grdControl.MainView = gridView;
            grdControl.DataSource = dt;
            grdControl.RefreshDataSource();

            gridView.BestFitColumns();
			gridView.RefreshData();

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Excel files (*.xlsx)|*.xlsx";

			// When the save dialog is cancelled, the form is never shown and no file is written.
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The form is shown just before the grid exports to the chosen .xlsx path and is
				// closed right after.
				form.Show();
				gridView.ExportToXlsx(dlg.FileName);
				form.Close();
				XtraMessageBox.Show("Excel File Save Complete.");
			}
        }

        private static void listview1_KeyDown(object sender, KeyEventArgs e)
        {
            ListView listview1 = sender as ListView;
            if (listview1 == null) return;
            // Ctrl+C puts the selected rows, with a header line, on the clipboard as tab-separated
            // text. Ctrl+A selects every item.
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    DataTable dt = CopySelectedValuesToClipboard(listview1);

                    DataTableToClipboard(dt);
                }
                else if (e.KeyCode == Keys.A)
                {
                    foreach (ListViewItem li in listview1.Items)
                    {
                        li.Selected = true;
                    }
                }
            }
        }

        #region Helper Function

        /// <summary>
        /// Turns the ListView's selected items into a DataTable with one column per header, named
        /// by the header text. Two headers with the same text make Columns.Add throw.
        /// </summary>
        private static DataTable CopySelectedValuesToClipboard(ListView listview)
        {
            DataTable dt = new DataTable();

            foreach (ColumnHeader column in listview.Columns)
            {
                dt.Columns.Add(column.Text);
            }

            foreach (ListViewItem itemRow in listview.SelectedItems)
            {
                DataRow dr = dt.NewRow();
                int i = 0;
                // Sub-item i fills column i, and sub-item 0 is the item's own text. A row with
                // more sub-items than there are columns makes the indexer throw.
                foreach (ListViewItem.ListViewSubItem item in itemRow.SubItems)
                {
                    dr[i] = item.Text;
                    i++;
                }
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// Builds tab-separated text from the table and puts it on the clipboard. Columns A and B
        /// with one row 1, 2 give "A\tB\t\n1\t2\n".
        /// </summary>
        private static void DataTableToClipboard(DataTable dt)
        {
            StringBuilder clipboardString = new StringBuilder();


            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Every header name, including the last, is followed by a tab, so the header line
                // ends with a trailing tab.
                clipboardString.Append(dt.Columns[i].ColumnName + "\t");
            }
            // The header line always ends in "\n", so the text passed to the clipboard is never
            // empty, even with no columns or rows.
            clipboardString.Append("\n");

            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < dr.ItemArray.Length; i++)
                {
                    // Within data rows the last value ends with "\n" instead of a tab, so data
                    // lines have no trailing tab.
                    if (i == dr.ItemArray.Length - 1)
                    {
                        clipboardString.Append(dr.ItemArray[i].ToString() + "\n");
                    }
                    else
                    {
                        clipboardString.Append(dr.ItemArray[i].ToString() + "\t");
                    }
                }
            }

            Clipboard.SetText(clipboardString.ToString());
        }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Length from a strip-split joint to a node. When the node is one of the joint's two head
        /// nodes, that side's stored length is returned directly. Otherwise the result is the
        /// summed virtual length of the path segments plus one joint side's length.
        /// </summary>
        public static double GetLengthBranchNodeToJoint(IHarnessDesign design,StripSplitJointAssignment joint, Node node)
        {
            // The left head node is the start point for the path search.
            var headNode = design.Document.Topologies.FindItem<Node>(joint.LeftJointInfo.HeadNodeId);
            Segment jointSeg = null;
            var segmentitems = design.Document.Topologies.GetItems<Segment>();
            // The joint segment is the one whose ends are the two head nodes, in either direction.
            // If more than one segment matches, the last one wins.
            foreach (var segment in segmentitems)
            {
                if (joint.LeftJointInfo.HeadNodeId == segment.StartNodeId
                    && joint.RightJointInfo.HeadNodeId == segment.EndNodeId)
                {
                    jointSeg = segment;
                }
                else if (joint.LeftJointInfo.HeadNodeId == segment.EndNodeId
                     && joint.RightJointInfo.HeadNodeId == segment.StartNodeId)
                {
                    jointSeg = segment;
                }
            }

            if (joint.LeftJointInfo.HeadNodeId == node.Id)
            {
                return joint.LeftJointInfo.Length.Component;
            }
            else if (joint.RightJointInfo.HeadNodeId == node.Id)
            {
                return joint.RightJointInfo.Length.Component;
            }
            else
            {
                // The path runs from the left head to the node. The code reads pathInfo[0] as
                // segment ids and pathInfo[1] as node ids, both as object arrays.
                var pathInfo = PathFinder.FindPath(headNode, node, design);

                var branchSegList = new List<Segment>();
                var headNodeIds = new List<Node>();

                if (pathInfo != null)
                {
                    foreach (var segmentId in pathInfo[0] as object[])
                    {
                        Segment segment = design.Document.Topologies.FindItem<Segment>(segmentId as string);

                        // The joint segment itself is left out of the sum. Because this line reads
                        // jointSeg.Id, a segment joining the two head nodes must exist whenever
                        // the node is neither head.
                        if(segment.Id == jointSeg.Id)
                        {
                            continue;
                        }

                        branchSegList.Add(segment);
                    }

                    // Only path nodes that touch a kept segment are collected. This shows whether
                    // the left head node lies on the remaining branch.
                    foreach (var headNodeId in pathInfo[1] as object[])
                    {
                        bool hasBranches = false;
                        foreach (var segment in branchSegList)
                        {
                            if (segment.StartNodeId == headNodeId.ToString()
                            || segment.EndNodeId == headNodeId.ToString())
                            {
                                hasBranches = true;
                                break;
                            }
                        }

                        if (!hasBranches)
                        {
                            continue;
                        }

                        var node1 = design.Document.Topologies.FindItem<Node>(headNodeId as string);
                        headNodeIds.Add(node1);
                    }

                }
                
                var length = 0.0d;
                
                foreach (var segment in branchSegList)
                {
                    // Each segment adds the virtual length of its first property entry.
                    length += segment.Properties[0].VirtualLength.Value.Component;
                }
                
                // If the path leaves the left head directly, with kept segments of 10 and 5, the
                // result is 15 plus the left length. If the path first crosses the joint segment
                // to the right head, it is 15 plus the right length. With no path found, only the
                // right length is returned.
                if (headNodeIds.Contains(headNode))
                    length += joint.LeftJointInfo.Length.Component;
                else
                    length += joint.RightJointInfo.Length.Component;

                return length;
            }
        }
    }
}
