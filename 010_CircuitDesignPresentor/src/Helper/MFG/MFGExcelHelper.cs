/*
 * Turns DevExpress grid views, Excel workbooks and tab-separated clipboard text into DataTables,
 * and turns DataTables into either a drawn table figure or typed MFG connector, wire and
 * part-number lists. Excel reading goes through NPOI first and falls back to the ACE OLE DB
 * provider when NPOI rejects the file. The dialog methods chain a file picker, the single-sheet
 * reader and one DataTableTo…List mapper. The figure builder measures each column's widest text
 * with GetMaxStr and sizes one box per cell with GetBaseBox. It can then hand the grid of cells to
 * VercitalMerge, which joins equal cells that sit above one another.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// Holds no fields, so its methods share no state and can be called in any order.
    /// </summary>
    public static class MFGExcelHelper
    {
        /// <summary>
        /// Copies only the visible columns, in the order of view.Columns, and reads each cell by
        /// row handle and field name, so the table holds what the grid returns for those handles.
        /// </summary>
        public static DataTable GetDataTableByGridview(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            DataTable dt = new DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
            {
                if (column.Visible == true)
                    dt.Columns.Add(column.FieldName, Nullable.GetUnderlyingType(column.ColumnType) ?? column.ColumnType);
            }
            // Row handles run from 0 to RowCount - 1; each handle becomes one DataRow whose values
            // follow the order of dt.Columns.
            for (int i = 0; i < view.RowCount; i++)
            {
                Object[] objs = new Object[dt.Columns.Count];
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    objs[j] = view.GetRowCellValue(i, dt.Columns[j].ColumnName);
                }
                dt.Rows.Add(objs);
            }
            return dt;
        }

        /// <summary>
        /// Lays out a DataTable as boxed text: a header row of column names, then one row per
        /// DataRow, with all cells in a column as wide as that column's widest text. Each cell is a
        /// CompoundFigure tagged with its text. Returns null for a null table.
        /// </summary>
        public static CompoundFigure GetTableFigureByDatatable(DataTable dt, bool merge = false)
        {
            if (dt == null) return null;

            string fontName = "Arial";
            ViewHandler vhl = new ViewHandler(Math.Max(500, 500));

            double fontSize = 2.0;
            double heightGap = 0.5;
            double widthGap = 1;

            Color borderColor = Color.White;
            Color fillcolor = Color.White;

            List<List<string>> tableList = new List<List<string>>();
            List<string> columnNames = new List<string>();
            foreach (DataColumn column in dt.Columns)
            {
                // A column without a name gets no figure, and columnNames fixes both the order and
                // the set of columns drawn.
                if (string.IsNullOrEmpty(column.ColumnName))
                {
                    continue;
                }
                columnNames.Add(column.ColumnName);
            }
            tableList.Add(columnNames);
            foreach (DataRow row in dt.Rows)
            {
                List<string> rowStrs = new List<string>();
                foreach (string str in columnNames)
                {
                    // Every value is drawn through ToString(), so DBNull shows as an empty string
                    // and gets an empty box.
                    rowStrs.Add(row[str].ToString());
                }
                tableList.Add(rowStrs);
            }

            // Every entry of tableList has exactly columnNames.Count strings, so the header's
            // count is safe to use as the width of every row.
            int columnCount = tableList[0].Count;
            Dictionary<int, List<string>> columnStrs = new Dictionary<int, List<string>>();
            foreach (List<string> rows in tableList)
            {
                for (int j = 0; j < columnCount; j++)
                {
                    string cellStr = rows[j].ToString();
                    if (columnStrs.ContainsKey(j))
                        columnStrs[j].Add(cellStr);
                    else
                        columnStrs.Add(j, new List<string>() { cellStr });
                }
            }
            // The widest string includes the header text. For example, a column headed "Pin" whose
            // values are "1" and "120" takes whichever of the three measures widest.
            Dictionary<int, string> maxStrs = new Dictionary<int, string>();
            foreach (KeyValuePair<int, List<string>> kvp in columnStrs)
            {
                // Width is measured, not counted, so "WW" can beat "iiii" even though it has fewer
                // characters.
                string maxStr = GetMaxStr(kvp.Value);
                maxStrs.Add(kvp.Key, maxStr);
            }

            List<List<IFigure>> figureTable = new List<List<IFigure>>();
            double y = 0;
            foreach (List<string> rows in tableList)
            {
                double x = 0;
                double maxH = 0;
                List<IFigure> figures = new List<IFigure>();
                for (int j = 0; j < columnCount; j++)
                {
                    CompoundFigure compoundF = new CompoundFigure(new List<IFigure>());

                    string cellStr = rows[j];

                    string maxStr = maxStrs[j];

                    // The box is sized from the column's widest string rather than from cellStr,
                    // which is what keeps a column's boxes equal in width. With a text bound box
                    // 10 wide and 2 high, widthGap 1 and heightGap 0.5 give a 12 × 3 box.
                    PolylineFigure boxFigure = GetBaseBox(maxStr, vhl, fontName, fontSize, heightGap, widthGap);
                    boxFigure.SetBoundBoxes();
                    // GetBaseBox places the box at an arbitrary spot, so it is moved until its
                    // top-left corner lands on the running (x, y). The bound boxes are then
                    // refreshed so the FitBox reads used next match the new spot.
                    boxFigure.Move(new Vector2D(x - boxFigure.FitBox.Left, y - boxFigure.FitBox.Top));
                    boxFigure.SetBoundBoxes();

                    compoundF.Figures.Add(boxFigure);
                    // maxH ends up as the height of the row's last box and becomes the step down
                    // to the next row.
                    maxH = boxFigure.FitBox.Height;

                    // An empty cell keeps its box and gets no TextFigure. VercitalMerge relies on
                    // this, since it will not merge a cell that has no text.
                    if (!string.IsNullOrEmpty(cellStr))
                    {
                        TextFigure textF = new TextFigure(cellStr, fontName, new PointD(0, 0), fontSize);
                        textF.FillColor = fillcolor;
                        textF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textF, vhl));
                        // Centres the text on the box in both axes. The measured bound box is
                        // refreshed after the move so later moves in VercitalMerge start from the
                        // right centre.
                        textF.Move(new Vector2D(boxFigure.FitBox.CenterX - textF.FitBox.CenterX, boxFigure.FitBox.CenterY - textF.FitBox.CenterY));
                        textF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textF, vhl));
                        textF.Tag = "";

                        compoundF.Figures.Add(textF);
                    }

                    // The cell's Tag holds its text, and VercitalMerge compares these tags between
                    // vertically adjacent cells.
                    if (!string.IsNullOrEmpty(cellStr))
                        compoundF.Tag = cellStr;
                    else
                        compoundF.Tag = string.Empty;

                    figures.Add(compoundF);
                    // Cells are placed left to right, each starting at the previous cell's right
                    // edge. With widths 12 and 8 the columns start at x = 0, 12 and 20.
                    x += boxFigure.FitBox.Width;
                }
                figureTable.Add(figures);
                // Rows go downward by lowering y. With a row height of 3, the header starts at y =
                // 0, the first data row at -3 and the second at -6.
                y -= maxH;
            }
            // Merging works on the grid of rows, before the rows are flattened, because it needs
            // to know which cell lies below which.
            if (merge) VercitalMerge(ref figureTable);

            CompoundFigure resultFigure = new CompoundFigure(new List<IFigure>());
            foreach (List<IFigure> figures in figureTable)
            {
                resultFigure.Figures.AddRange(figures);
            }
            resultFigure.SetBoundBoxes();

            // Renames the caller's DataTable and keeps it as the figure's Tag, so the figure
            // carries its source data.
            dt.TableName = "MFGDatatable";
            resultFigure.Tag = dt;
            return resultFigure;
        }

        /// <summary>
        /// For each column, walks down the rows and joins a cell with the one below when their
        /// tags, left edges and text all match. The joined cell is stored in the lower row and
        /// taken as the upper cell on the next pass, so a run chains. Three stacked "A" cells end
        /// as one box spanning all three, placed in the third row.
        /// </summary>
        private static void VercitalMerge(ref List<List<IFigure>> list)
        {
            ViewHandler vhl = new ViewHandler(Math.Max(500, 500));
            for (int i = 0; i < list.Count; i++)
            {
                int nextRowIndex = i + 1;
                // The last row has no row below it to merge with.
                if (nextRowIndex > list.Count - 1)
                {
                    continue;
                }

                for (int j = 0; j < list[i].Count; j++)
                {
                    // An entry nulled by an earlier merge in this pass is skipped.
                    if (list[i][j] == null)
                    {
                        continue;
                    }

                    // This check uses the next row at the same index j, so it assumes both rows
                    // have at least j + 1 cells, as rows from GetTableFigureByDatatable do.
                    if (list[i][j].Tag == null || list[nextRowIndex][j].Tag == null)
                    {
                        continue;
                    }
                    string oldItem = list[i][j].Tag.ToString();
                    string newItem = list[nextRowIndex][j].Tag.ToString();

                    if (oldItem == newItem)
                    {
                        CompoundFigure oldCompoundF = list[i][j] as CompoundFigure;
                        CompoundFigure newCompoundF = list[nextRowIndex][j] as CompoundFigure;

                        PolylineFigure oldPolylineF = GetPolylineF(oldCompoundF);
                        PolylineFigure newPolylineF = GetPolylineF(newCompoundF);

                        if (oldPolylineF == null || newPolylineF == null)
                        {
                            continue;
                        }

                        // Cells that do not start at the same x are not treated as one column.
                        if (oldPolylineF.FitBox.Left != newPolylineF.FitBox.Left)
                        {
                            continue;
                        }

                        TextFigure oldTextF = GetTextFigure(oldCompoundF);
                        TextFigure newTextF = GetTextFigure(newCompoundF);

                        // Empty cells have no TextFigure, so two blank cells with equal empty tags
                        // are never merged.
                        if (oldTextF == null || newTextF == null)
                        {
                            continue;
                        }

                        if (oldTextF.Text != newTextF.Text)
                        {
                            continue;
                        }

                        // The merged box keeps the upper box's left and right edges and top, and
                        // takes the lower box's bottom, so it covers both cells and any gap
                        // between them.
                        PolylineFigure mergedPolylineF = new PolylineFigure(new PointD[]
                        {
                            new PointD(oldPolylineF.FitBox.Left, oldPolylineF.FitBox.Top),
                            new PointD(oldPolylineF.FitBox.Right, oldPolylineF.FitBox.Top),
                            new PointD(oldPolylineF.FitBox.Right, newPolylineF.FitBox.Bottom),
                            new PointD(oldPolylineF.FitBox.Left, newPolylineF.FitBox.Bottom),
                        }, true);
                        mergedPolylineF.SetBoundBoxes();
                        // Only the vertical centre is moved, because both cells share the same
                        // left edge and width and the text is already centred horizontally.
                        oldTextF.Move(new Vector2D(0, mergedPolylineF.FitBox.CenterY - oldTextF.FitBox.CenterY));
                        oldTextF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(oldTextF, vhl));
                        CompoundFigure mergedFigure = new CompoundFigure(new List<IFigure>() { mergedPolylineF, oldTextF });
                        mergedFigure.Tag = oldItem;

                        // The upper slot is nulled and the merged cell replaces the lower one.
                        // When row i + 1 is later compared with row i + 2, it therefore offers the
                        // merged cell and its tag, which lets a run keep growing.
                        list[i][j] = null;
                        list[nextRowIndex][j] = mergedFigure;

                    }
                }
            }
            // Drops the nulled slots, so rows can end up with different lengths; the caller only
            // flattens them afterwards.
            foreach (List<IFigure> rows in list)
            {
                rows.RemoveAll(item => item == null);
            }
            list.RemoveAll(item => item == null);
        }

        /// <summary>
        /// Returns the first PolylineFigure among the compound's children, or null. The box is
        /// added first in GetTableFigureByDatatable, so that box is what this finds.
        /// </summary>
        private static PolylineFigure GetPolylineF(CompoundFigure comF)
        {
            foreach (IFigure figure in comF.Figures)
            {
                PolylineFigure polyF = figure as PolylineFigure;
                if (polyF != null)
                    return polyF;
            }
            return null;
        }

        /// <summary>
        /// Returns the first TextFigure child, or null when the cell was empty and never got one.
        /// </summary>
        private static TextFigure GetTextFigure(CompoundFigure comF)
        {
            foreach (IFigure figure in comF.Figures)
            {
                TextFigure textF = figure as TextFigure;
                if (textF != null)
                    return textF;
            }
            return null;
        }

        /// <summary>
        /// Measures each string as Arial at size 2, the same font and size
        /// GetTableFigureByDatatable draws with. It keeps the first string whose width is strictly
        /// larger than the widest so far. An empty list, or a list whose strings all measure zero
        /// wide, yields "".
        /// </summary>
        private static string GetMaxStr(List<string> list)
        {
            ViewHandler vhl = new ViewHandler(Math.Max(500, 500));
            string maxStr = "";
            double maxLength = 0;
            foreach (string str in list)
            {
                TextFigure t = new TextFigure(str, "Arial", new PointD(0, 0), 2);
                t.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(t, vhl));
                if (maxLength < t.FitBox.Width)
                {
                    maxStr = str;
                    maxLength = t.FitBox.Width;
                }
            }
            return maxStr;
        }

        /// <summary>
        /// Builds a closed four-point box around the measured text, padded by widthGap on the left
        /// and right and by heightGap above and below. Only its size matters to the caller, which
        /// moves it to its cell position straight after.
        /// </summary>
        private static PolylineFigure GetBaseBox(string str, ViewHandler vh, string fontName, double fontSize, double heightGap, double widthGap)
        {
            TextFigure text = new TextFigure(str, fontName, new PointD(0, 0), fontSize);
            text.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text, vh));

            PolylineFigure basePolylineF = new PolylineFigure(new PointD[]{
                                                    new PointD(text.FitBox.Left - widthGap, text.FitBox.Top + heightGap),
                                                    new PointD(text.FitBox.Right + widthGap, text.FitBox.Top + heightGap),
                                                    new PointD(text.FitBox.Right + widthGap, text.FitBox.Bottom - heightGap),
                                                    new PointD(text.FitBox.Left - widthGap, text.FitBox.Bottom - heightGap),
                                                },
                                                true);
            basePolylineF.SetBoundBoxes();
            // Moves the box so its left edge is at x = 0 and shifts it vertically by its own
            // height; the bound boxes are then recomputed for the new position.
            basePolylineF.Move(new Vector2D(0 - basePolylineF.FitBox.Left, 0 - basePolylineF.FitBox.Height));
            basePolylineF.SetBoundBoxes();
            return basePolylineF;
        }

        /// <summary>
        /// Returns null if the user cancels or the chosen file cannot be read. Otherwise it returns
        /// the connector records read from the workbook's first sheet.
        /// </summary>
        public static List<CircuitDesignPackage.Report.MFGConnectorData> GetMFGPlugDataListInExcelForDialog()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Title = "Select connectorlist file";
            openFileDialog1.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return null;

            DataTable dt = GetDataTableInExcelByFilename(openFileDialog1.FileName);
            if (dt == null) return null;

            return DataTableToConnectorList(dt);
        }

        /// <summary>
        /// Maps each row to an MFGConnectorData by matching column names, with spaces removed, to a
        /// fixed set of property names. A row is kept only when it yields a Name or a
        /// VendorPartNumber.
        /// </summary>
        public static List<CircuitDesignPackage.Report.MFGConnectorData> DataTableToConnectorList(DataTable dt)
        {
            List<CircuitDesignPackage.Report.MFGConnectorData> mfgConnectorList = new List<CircuitDesignPackage.Report.MFGConnectorData>();

            List<string> columnNames = new List<string>();
            foreach (DataColumn column in dt.Columns)
            {
                if (string.IsNullOrEmpty(column.ColumnName))
                    continue;
                else
                {
                    // Duplicate column names are listed once, so each property is read from the
                    // first column with that name.
                    if (!columnNames.Contains(column.ColumnName))
                        columnNames.Add(column.ColumnName);
                }
            }

            foreach (DataRow row in dt.Rows)
            {
                CircuitDesignPackage.Report.ConnectorData cd = new CircuitDesignPackage.Report.ConnectorData();
                CircuitDesignPackage.Report.MFGConnectorData mfgCd = new CircuitDesignPackage.Report.MFGConnectorData(cd);

                // The property names come from reflection on the record type, so a column is
                // considered only if MFGConnectorData has a property with that exact name.
                PropertyInfo[] propInfos = mfgCd.GetType().GetProperties();
                List<string> propNames = new List<string>();
                foreach (PropertyInfo propInfo in propInfos)
                {
                    propNames.Add(propInfo.Name);
                }

                foreach (string str in columnNames)
                {
                    // A header such as "Vendor Part Number" matches VendorPartNumber. The row is
                    // still indexed by the original name str.
                    string propName = str.Replace(" ", "");
                    if (!propNames.Contains(propName))
                        continue;
                    string value = row[str].ToString();
                    // Empty cells are skipped, so the record keeps whatever value its constructor
                    // gave for that property.
                    if (string.IsNullOrEmpty(value))
                        continue;

                    // Only the eleven names below are assigned; a column that matches any other
                    // property of MFGConnectorData is read and then ignored.
                    if (propName == "DesignId") mfgCd.DesignId = row[str].ToString();
                    if (propName == "Id") mfgCd.Id = row[str].ToString();
                    if (propName == "Item") mfgCd.Item = row[str].ToString();
                    if (propName == "Harness") mfgCd.Harness = row[str].ToString();
                    if (propName == "Name") mfgCd.Name = row[str].ToString();
                    if (propName == "Series") mfgCd.Series = row[str].ToString();
                    if (propName == "QUARIRENPartNumber") mfgCd.QUARIRENPartNumber = row[str].ToString();
                    if (propName == "VendorPartNumber") mfgCd.VendorPartNumber = row[str].ToString();
                    if (propName == "Opt") mfgCd.Opt = row[str].ToString();
                    if (propName == "AddLen") mfgCd.AddLen = row[str].ToString();
                    if (propName == "Used") mfgCd.Used = row[str].ToString();
                }
                // Rows without a Name or a VendorPartNumber, such as blank spreadsheet rows, are
                // dropped.
                if (!string.IsNullOrEmpty(mfgCd.Name) ||
                    !string.IsNullOrEmpty(mfgCd.VendorPartNumber))
                    mfgConnectorList.Add(mfgCd);
            }
            return mfgConnectorList;
        }

        /// <summary>
        /// Returns null on cancel or an unreadable file. Otherwise it returns the wire records from
        /// the first sheet.
        /// </summary>
        public static List<CircuitDesignPackage.Report.MFGWireData> GetMFGWireDataListInExcelForDialog()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Title = "Select wirelist file";
            openFileDialog1.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return null;

            DataTable dt = GetDataTableInExcelByFilename(openFileDialog1.FileName);
            if (dt == null) return null;

            return DataTableToWireList(dt);
        }

        /// <summary>
        /// Works like DataTableToConnectorList, but column names must equal the property names
        /// exactly, spaces included, because no spaces are stripped here. A row is kept only when
        /// WIRE is not empty.
        /// </summary>
        public static List<CircuitDesignPackage.Report.MFGWireData> DataTableToWireList(DataTable dt)
        {
            List<CircuitDesignPackage.Report.MFGWireData> mfgWireList = new List<CircuitDesignPackage.Report.MFGWireData>();

            List<string> columnNames = new List<string>();
            foreach (DataColumn column in dt.Columns)
            {
                if (string.IsNullOrEmpty(column.ColumnName))
                    continue;
                else
                {
                    if (!columnNames.Contains(column.ColumnName))
                        columnNames.Add(column.ColumnName);
                }
            }

            foreach (DataRow row in dt.Rows)
            {
                CircuitDesignPackage.Report.WireData wd = new CircuitDesignPackage.Report.WireData();
                CircuitDesignPackage.Report.MFGWireData mfgWd = new CircuitDesignPackage.Report.MFGWireData(wd);

                PropertyInfo[] propInfos = mfgWd.GetType().GetProperties();
                List<string> propNames = new List<string>();
                foreach (PropertyInfo propInfo in propInfos)
                {
                    propNames.Add(propInfo.Name);
                }

                foreach (string propName in columnNames)
                {
                    // A header renamed with a "|index" suffix by the Excel readers, such as
                    // "WIRE|7", matches no property and is skipped.
                    if (!propNames.Contains(propName))
                        continue;
                    string value = row[propName].ToString();
                    if (string.IsNullOrEmpty(value))
                        continue;

                    if (propName == "DesignId") mfgWd.DesignId = row[propName].ToString();
                    if (propName == "Id") mfgWd.Id = row[propName].ToString();
                    if (propName == "Item") mfgWd.Item = row[propName].ToString();
                    if (propName == "HARN") mfgWd.HARN = row[propName].ToString();
                    if (propName == "WIRE") mfgWd.WIRE = row[propName].ToString();
                    if (propName == "SQUA") mfgWd.SQUA = row[propName].ToString();
                    if (propName == "COL") mfgWd.COL = row[propName].ToString();
                    if (propName == "MAT") mfgWd.MAT = row[propName].ToString();
                    if (propName == "FROM_CONNECTOR") mfgWd.FROM_CONNECTOR = row[propName].ToString();
                    if (propName == "FROM_DEVICE") mfgWd.FROM_DEVICE = row[propName].ToString();
                    if (propName == "PIN_ID1") mfgWd.PIN_ID1 = row[propName].ToString();
                    if (propName == "T1") mfgWd.T1 = row[propName].ToString();
                    if (propName == "DEV_PIN_ID1") mfgWd.DEV_PIN_ID1 = row[propName].ToString();
                    if (propName == "TO_CONNECTOR") mfgWd.TO_CONNECTOR = row[propName].ToString();
                    if (propName == "TO_DEVICE") mfgWd.TO_DEVICE = row[propName].ToString();
                    if (propName == "PIN_ID2") mfgWd.PIN_ID2 = row[propName].ToString();
                    if (propName == "T2") mfgWd.T2 = row[propName].ToString();
                    if (propName == "DEV_PIN_ID2") mfgWd.DEV_PIN_ID2 = row[propName].ToString();
                    if (propName == "APPCODE") mfgWd.APPCODE = row[propName].ToString();
                    if (propName == "Pair") mfgWd.Pair = row[propName].ToString();
                    if (propName == "WireType") mfgWd.WireType = row[propName].ToString();
                    if (propName == "FROM_CONN_LIBID") mfgWd.FROM_CONN_LIBID = row[propName].ToString();
                    if (propName == "TO_CONN_LIBID") mfgWd.TO_CONN_LIBID = row[propName].ToString();
                    if (propName == "Len") mfgWd.Len = row[propName].ToString();
                    if (propName == "AddLen") mfgWd.AddLen = row[propName].ToString();
                    if (propName == "F_adj") mfgWd.F_adj = row[propName].ToString();
                    if (propName == "T_adj") mfgWd.T_adj = row[propName].ToString();
                    if (propName == "F_submat") mfgWd.F_submat = row[propName].ToString();
                    if (propName == "T_submat") mfgWd.T_submat = row[propName].ToString();
                    if (propName == "Used") mfgWd.Used = row[propName].ToString();

                }
                // WIRE is the only field that decides whether a row becomes a record.
                if (!string.IsNullOrEmpty(mfgWd.WIRE))
                    mfgWireList.Add(mfgWd);
            }
            return mfgWireList;
        }

        /// <summary>
        /// Returns null on cancel or an unreadable file. Otherwise it returns the part-number
        /// records from the first sheet.
        /// </summary>
        public static List<CircuitDesignPackage.Report.MFGPartNumberData> GetMFGPartnumberDataListInExcelForDialog()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Title = "Select partnumberlist file";
            openFileDialog1.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return null;

            DataTable dt = GetDataTableInExcelByFilename(openFileDialog1.FileName);
            if (dt == null) return null;

            return DataTableToPartnumberList(dt);
        }

        /// <summary>
        /// Each row becomes an MFGPartNumberData. A small set of known columns fill its fields;
        /// every other column becomes a named option in OptionFair, true when the cell holds one of
        /// the listed check marks. A row is kept only when it has a PartNumber.
        /// </summary>
        public static List<CircuitDesignPackage.Report.MFGPartNumberData> DataTableToPartnumberList(DataTable dt)
        {
            List<CircuitDesignPackage.Report.MFGPartNumberData> mfgPartnumberList = new List<CircuitDesignPackage.Report.MFGPartNumberData>();

            List<string> columnNames = new List<string>();
            foreach (DataColumn column in dt.Columns)
            {
                if (string.IsNullOrEmpty(column.ColumnName))
                    continue;
                else
                {
                    if (!columnNames.Contains(column.ColumnName))
                        columnNames.Add(column.ColumnName);
                }
            }

            foreach (DataRow row in dt.Rows)
            {
                CircuitDesignPackage.Report.MFGPartNumberData mfgPN = new CircuitDesignPackage.Report.MFGPartNumberData();

                foreach (string str in columnNames)
                {
                    string columnName = str.Replace(" ", "");
                    string value = row[str].ToString();
                    // Empty values are not skipped here. If two columns map to the same field, for
                    // example "PartNumber" and "P/NO", the later column wins even when its cell is
                    // blank.
                    if (columnName == "PartNumber" || columnName == "PARTNUMBER" || columnName == "P/NO")
                        mfgPN.PartNumber = value;
                    else if (columnName == "Description" || columnName == "DESCRIPTION")
                        mfgPN.Description = value;
                    else if (columnName == "Item" || columnName == "ITEM")
                        mfgPN.Item = value;
                    else if (columnName == "Alias" || columnName == "ALIAS")
                        mfgPN.Alias = value;
                    else if (columnName == "Circuit" || columnName == "CIRCUIT")
                        continue;
                    else if (columnName == "NumberOfCircuits" || columnName == "NUMBEROFCIRCUITS")
                        continue;
                    else
                    {
                        bool isCheckStr = false;

                        // Only these exact strings count as checked, so "x", "Yes" or " o" with a
                        // space all give false.
                        if (value == "ㅇ" ||
                            value == "o" ||
                            value == "O" ||
                            value == "○" ||
                            value == "Check" ||
                            value == "Checked")
                            isCheckStr = true;

                        // Options are keyed by the space-stripped column name. If "Opt A" and
                        // "OptA" both appear, only the first is recorded.
                        if (!mfgPN.OptionFair.ContainsKey(columnName))
                            mfgPN.OptionFair.Add(columnName, isCheckStr);
                    }
                }
                // A row without a PartNumber, such as a blank or note row, is dropped.
                if (!string.IsNullOrEmpty(mfgPN.PartNumber))
                    mfgPartnumberList.Add(mfgPN);
            }

            return mfgPartnumberList;
        }


        /// <summary>
        /// A cancelled dialog returns an empty DataTable rather than null. A file that cannot be
        /// read can still return null from GetDataTableInExcelByFilename.
        /// </summary>
        public static DataTable GetDataTableInExcelForDialog()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return new DataTable();

            return GetDataTableInExcelByFilename(openFileDialog1.FileName);
        }

        /// <summary>
        /// Reads one sheet with NPOI into a DataTable of strings. The first row that exists gives
        /// the column names and every later row gives one DataRow. Returns null when the file does
        /// not exist or no header row turns up.
        /// </summary>
        public static DataTable GetDataTableInExcelByFilename(string fileName, string sheetName = null)
        {
            if (!File.Exists(fileName)) return null;

            try
            {
                NPOI.SS.UserModel.IWorkbook workbook = null;

                workbook = NPOI.SS.UserModel.WorkbookFactory.Create(new FileStream(fileName, FileMode.Open, FileAccess.Read));
                NPOI.SS.UserModel.ISheet sheet;

                // A named sheet is looked up by name; otherwise the first sheet in the workbook is
                // used.
                if (!string.IsNullOrEmpty(sheetName))
                    sheet = workbook.GetSheet(sheetName);
                else
                    sheet = workbook.GetSheetAt(0);
                DataTable table = new DataTable(sheet.SheetName);

                NPOI.SS.UserModel.IRow headerRow = sheet.GetRow(0);

                // A sheet may not begin at row 0. Rows 1 to 999 are then tried in order, and the
                // first one present becomes the header.
                if (headerRow == null)
                {
                    for (int i = 1; i < 1000; i++)
                    {
                        headerRow = sheet.GetRow(i);
                        if (headerRow != null)
                            break;
                    }
                }
                if (headerRow == null) return null;

                foreach (NPOI.SS.UserModel.ICell headerCell in headerRow)
                {
                    DataColumn column = new DataColumn();
                    // A repeated header gets "|" and its column index. Headers "Name" in column C
                    // and "Name" in column F become "Name" and "Name|5".
                    if (table.Columns.Contains(headerCell.ToString()))
                        column.ColumnName = headerCell.ToString() + "|" + headerCell.ColumnIndex.ToString();
                    else
                        column.ColumnName = headerCell.ToString();
                    // Caption keeps the raw header text even when ColumnName carries the "|index"
                    // suffix, so it can be shown without the suffix.
                    column.Caption = headerCell.ToString();
                    table.Columns.Add(column);
                }

                int rowIndex = 0;
                // Enumerating the sheet yields only rows that exist. The first one yielded is
                // skipped as the header row.
                foreach (NPOI.SS.UserModel.IRow row in sheet)
                {
                    if (rowIndex++ == 0)
                        continue;

                    DataRow dataRow = table.NewRow();

                    string[] rowStr = new string[table.Columns.Count];
                    int k = 0;
                    // Values are taken only from the column indexes the header row has cells in. A
                    // value under a blank, missing header cell is ignored, and a missing cell
                    // becomes "".
                    foreach (NPOI.SS.UserModel.ICell headerCell in headerRow)
                    {
                        var cell = row.GetCell(headerCell.ColumnIndex, NPOI.SS.UserModel.MissingCellPolicy.RETURN_NULL_AND_BLANK);
                        if (cell != null)
                            rowStr[k] = cell.ToString();
                        else
                            rowStr[k] = "";
                        k++;
                    }
                    // Every value is the cell's ToString() text, which fits the string-typed
                    // columns created above.
                    dataRow.ItemArray = rowStr;
                    table.Rows.Add(dataRow);
                }
                return table;
            }
            catch (NPOI.HSSF.OldExcelFormatException ex)
            {
                // Formats NPOI cannot open with this factory are read again through the OLE DB
                // path, for the same sheet name.
                return GetDataTableInExcelByFilename_OLEDB(fileName, sheetName);
            }

        }

        /// <summary>
        /// Parses tab-separated text, such as cells copied from Excel. The first line gives the
        /// column names and each later line gives one row of string values. Returns null and shows
        /// a message box if a FormatException occurs.
        /// </summary>
        public static DataTable GetDataTableByClipboardStr(string clipboardStr)
        {
            try
            {
                string[] rows = clipboardStr.Split('\n');
                DataTable dt = new DataTable();
                int rowCount = rows.Length;
                for (int i = 0; i < rowCount - 1; i++) // 마지막 줄은 항상 \r\n
                {
                    string row = rows[i];
                    // Each line is split on tabs; the '\r' left over from "\r\n" line ends is
                    // removed per value.
                    var columns = row.Split('\t');
                    int columnCount = columns.Length;
                    if (i == 0)
                    {
                        foreach (string column in columns)
                        {
                            // Header names lose spaces and '\r'. Repeated names get "|column index"
                            // added, and any extra values beyond the header are dropped by the
                            // check below.
                            string columnName = column.Replace("\r", "").Replace(" ", "");
                            // The suffix is the column's position. For the header "A\tB\tA" the
                            // columns are "A", "B" and "A|2".
                            if (!dt.Columns.Contains(columnName))
                                dt.Columns.Add(columnName);
                            else
                                dt.Columns.Add(columnName + "|" + dt.Columns.Count.ToString());
                        }
                    }
                    else
                    {
                        // A line with fewer values than there are columns leaves the remaining
                        // columns of that row empty.
                        DataRow r = dt.NewRow();
                        for (int j = 0; j < columnCount; j++)
                        {
                            if (dt.Columns.Count - 1 < j)
                                continue;
                            r[j] = columns[j].Replace("\r", "");
                        }
                        dt.Rows.Add(r);
                    }
                }
                return dt;
            }
            catch (FormatException ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("The data you pasted is in the wrong format.\r\nPlease paste it in excel format.");
                return null;
            }
        }

        /// <summary>
        /// Reads every sheet with NPOI into a map from sheet name to DataTable, building each table
        /// the same way as GetDataTableInExcelByFilename. Returns null when the file is missing.
        /// </summary>
        public static Dictionary<string, DataTable> GetDataTableMapInExcelAllSheetsByFilename(string fileName)
        {
            if (!File.Exists(fileName)) return null;

            NPOI.SS.UserModel.IWorkbook workbook = null;

            // Any failure to open the workbook, not only an old file format, sends the whole read
            // to the OLE DB reader.
            try
            {
                workbook = NPOI.SS.UserModel.WorkbookFactory.Create(new FileStream(fileName, FileMode.Open, FileAccess.Read));
            }
            catch (Exception e)
            {
                return GetDataTableMapInExcelAllSheetsByFilename_OLEDB(fileName);
            }
            Dictionary<string, DataTable> map = new Dictionary<string, DataTable>();
            for (int sheetIndex = 0; sheetIndex < workbook.NumberOfSheets; sheetIndex++)
            {
                string sheetName = workbook.GetSheetName(sheetIndex);
                NPOI.SS.UserModel.ISheet sheet = workbook.GetSheetAt(sheetIndex);
                DataTable table = new DataTable(sheet.SheetName);

                NPOI.SS.UserModel.IRow headerRow = sheet.GetRow(0);
                // The header row is looked for within the first 1000 rows. A sheet without one is
                // left out of the map.
                if (headerRow == null)
                {
                    for (int i = 1; i < 1000; i++)
                    {
                        headerRow = sheet.GetRow(i);
                        if (headerRow != null)
                            break;
                    }
                }
                if (headerRow == null) continue;

                foreach (NPOI.SS.UserModel.ICell headerCell in headerRow)
                {
                    DataColumn column = new DataColumn();
                    if (table.Columns.Contains(headerCell.ToString()))
                        column.ColumnName = headerCell.ToString() + "|" + headerCell.ColumnIndex.ToString();
                    else
                        column.ColumnName = headerCell.ToString();
                    column.ColumnName = headerCell.ToString() + "|" + headerCell.ColumnIndex.ToString();
                    column.Caption = headerCell.ToString();
                    table.Columns.Add(column);
                }

                int rowIndex = 0;
                // As in the single-sheet reader, the first row the sheet yields is the header row
                // and is skipped.
                foreach (NPOI.SS.UserModel.IRow row in sheet)
                {
                    if (rowIndex++ == 0)
                        continue;

                    DataRow dataRow = table.NewRow();

                    string[] rowStr = new string[table.Columns.Count];
                    int k = 0;
                    foreach (NPOI.SS.UserModel.ICell headerCell in headerRow)
                    {
                        var cell = row.GetCell(headerCell.ColumnIndex, NPOI.SS.UserModel.MissingCellPolicy.RETURN_NULL_AND_BLANK);
                        if (cell != null)
                            rowStr[k] = cell.ToString();
                        else
                            rowStr[k] = "";
                        k++;
                    }
                    dataRow.ItemArray = rowStr;
                    table.Rows.Add(dataRow);
                }
                // If two sheets had the same name, the first one read would be kept.
                if (!map.ContainsKey(sheetName))
                    map.Add(sheetName, table);
            }

            return map;
        }

        /// <summary>
        /// Builds a connection string for the ACE OLE DB provider. HDR=NO makes the first row
        /// arrive as data and the columns come named F1, F2 and so on. IMEX=1 reads mixed-type
        /// columns as text.
        /// </summary>
        private static string GetExcelConnectionString(string fileName)
        {
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
            builder.Provider = "Microsoft.ACE.OLEDB.12.0";
            builder.DataSource = fileName;
            builder["Extended Properties"] = "Excel 12.0;HDR=NO;IMEX=1";
            return builder.ConnectionString;
        }

        /// <summary>
        /// Reads one sheet through OLE DB, then promotes the first row to column names and removes
        /// it. Returns null when the file does not exist.
        /// </summary>
        public static DataTable GetDataTableInExcelByFilename_OLEDB(string fileName, string sheetName = null)
        {
            if (!File.Exists(fileName)) return null;

            string connectionString = GetExcelConnectionString(fileName);
            OleDbConnection conn = new OleDbConnection(connectionString);
            conn.Open();
            DataTable schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            // With no sheet name given, the first entry of the provider's table schema is used;
            // sheet names from this schema usually end in '$'.
            if (string.IsNullOrEmpty(sheetName))
                sheetName = schemaTable.Rows[0]["TABLE_NAME"].ToString();

            // Closing brackets are removed so the name can be wrapped in [ ] for the query.
            string ExecStrCombSel = "SELECT * FROM [" + sheetName.Replace("]", "") + "]";
            OleDbCommand cmd = new OleDbCommand(ExecStrCombSel, conn);
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            DataTable dataTable = new DataTable();
            adapter.Fill(dataTable);

            int i = 0;
            // Columns are renamed in order, and the duplicate check looks at every current name,
            // including provider names not yet replaced. A blank header in the fourth column
            // becomes "3". A header "F3" in the first column becomes "F3|0", because the third
            // column is still called F3 at that point.
            foreach (DataColumn column in dataTable.Columns)
            {
                string columnName = dataTable.Rows[0].ItemArray[i].ToString();
                if (string.IsNullOrEmpty(columnName))
                    columnName = i.ToString();
                if (dataTable.Columns.Contains(columnName))
                    columnName = columnName + "|" + i.ToString();
                column.ColumnName = columnName;
                i++;
            }
            // The header row has done its job once the columns are renamed, so it is removed from
            // the data.
            dataTable.Rows.Remove(dataTable.Rows[0]);

            adapter.Dispose();
            cmd.Dispose();
            conn.Close();
            conn.Dispose();
            return dataTable;
        }

        /// <summary>
        /// Reads every sheet through OLE DB into a map from sheet name to DataTable. Each sheet's
        /// first row becomes its column names, as in GetDataTableInExcelByFilename_OLEDB. Returns
        /// null if the file is missing, or after showing a message box when the connection or the
        /// schema read fails.
        /// </summary>
        public static Dictionary<string, DataTable> GetDataTableMapInExcelAllSheetsByFilename_OLEDB(string fileName)
        {
            if (!File.Exists(fileName)) return null;

            Dictionary<string, DataTable> sheetMap = new Dictionary<string, DataTable>();
            string connectionString = GetExcelConnectionString(fileName);
            DataTable schemaTable = new DataTable();
            OleDbConnection conn = new OleDbConnection(connectionString);
            try
            {
                conn.Open();
                schemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            }
            catch (Exception e)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message);
                return null;
            }
            List<string> sheetNames = new List<string>();

            // Sheet names come from the provider's table schema, and rows with an empty TABLE_NAME
            // are skipped.
            foreach (DataRow row in schemaTable.Rows)
            {
                string sheetName = row["TABLE_NAME"].ToString();
                if (!string.IsNullOrEmpty(sheetName))
                    sheetNames.Add(sheetName);
            }

            foreach (string sheetName in sheetNames)
            {
                // Every sheet is queried over the one connection opened above, which is closed
                // only after the last sheet is read.
                string ExecStrCombSel = "SELECT * FROM [" + sheetName.Replace("]", "") + "]";
                DataTable dataTable = new DataTable();
                OleDbCommand cmd = new OleDbCommand(ExecStrCombSel, conn);
                OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                adapter.Fill(dataTable);
                adapter.Dispose();
                cmd.Dispose();
                // An empty sheet is left out of the map, as in the NPOI reader.
                if (dataTable.Rows.Count == 0)
                    continue;

                // Uses the same header promotion as the single-sheet OLE DB reader, including the
                // "|index" suffix for names already present.
                int i = 0;
                foreach (DataColumn column in dataTable.Columns)
                {
                    string columnName = dataTable.Rows[0].ItemArray[i].ToString();
                    if (string.IsNullOrEmpty(columnName))
                        columnName = i.ToString();
                    if (dataTable.Columns.Contains(columnName))
                        columnName = columnName + "|" + i.ToString();
                    column.ColumnName = columnName;
                    i++;
                }
                dataTable.Rows.Remove(dataTable.Rows[0]);

                // Keys are the schema's TABLE_NAME values as returned, so they can differ from the
                // names the NPOI reader uses for the same sheets.
                sheetMap.Add(sheetName, dataTable);
            }
            conn.Close();
            conn.Dispose();

            return sheetMap;
        }
    }
}
