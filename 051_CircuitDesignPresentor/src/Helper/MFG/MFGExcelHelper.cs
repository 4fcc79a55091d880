/*
 * Converts tabular data between DevExpress grid views, Excel workbooks or pasted clipboard text
 * loaded into DataTables, and ZenbeNex drawing figures. Excel files are read with NPOI. When NPOI
 * rejects a file, the readers fall back to the ACE OLE DB provider and turn its first row into
 * column names. The loaded DataTables are mapped by header name onto connector, wire or
 * part-number objects, and a wire list can then have its splice endpoints marked.
 * GetTableFigureByDatatable draws a DataTable as a grid of boxed text cells, can merge equal cells
 * vertically, and stores the table as JSON in the figure's tag. No state is shared between calls:
 * each method builds its own tables, figures and ViewHandler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPackage;
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.Kernel.ObjectData; (no file declares this namespace)
// using ZenbeNex.Kernel.Shape; (no file declares this namespace)
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// Stateless helpers. Every public method can be called on its own, in any order.
    /// </summary>
    public static class MFGExcelHelper
    {
        /// <summary>
        /// Copies the grid's visible columns into a new DataTable. Nullable column types are
        /// replaced by their underlying type because DataTable columns cannot be declared as
        /// Nullable&lt;T&gt;, so empty values are stored as DBNull.
        /// </summary>
        public static DataTable GetDataTableByGridview(GridView view)
        {
            var dt = new DataTable();

            foreach (GridColumn c in view.Columns)
                if (c.Visible)
                    dt.Columns.Add(c.FieldName, Nullable.GetUnderlyingType(c.ColumnType) ?? c.ColumnType);

            // Rows are fetched by row handle from 0 to RowCount - 1. Values are looked up by field
            // name, so the DataTable's column order only has to match itself.
            for (var ri = 0; ri < view.RowCount; ri++)
            {
                var vals = new object[dt.Columns.Count];
                for (var ci = 0; ci < dt.Columns.Count; ci++) vals[ci] = view.GetRowCellValue(ri, dt.Columns[ci].ColumnName);
                dt.Rows.Add(vals);
            }

            return dt;
        }

        /// <summary>
        /// Draws a table with a header row of column names and one row per DataRow. Each cell is a
        /// closed rectangle as wide as the widest text in its column, with the text centred, or
        /// left-aligned where alignMap says "Left". A null table returns null. The caller's table
        /// has its TableName changed, and its JSON ends up in the result's Tag.
        /// </summary>
        public static CompoundFigure GetTableFigureByDatatable(DataTable dt, bool merge = false,
            Dictionary<int, Dictionary<int, string>> alignMap =null)
        {
            if (dt == null)
                return null;

            // These layout values must agree with GetMaxStr, which measures widths with Arial at
            // size 2. The gaps are padding added around the measured text in GetBaseBox.
            var fontName = "Arial";
            var vh = new ViewHandler(500);
            var fontSize = 2;
            var heightGap = 0.5;
            var widthGap = 1;
            var backColor = Color.White;
            var frontColor = Color.White;

            // Row 0 of baseList holds the header. Columns with an empty name are left out, and
            // their row values are never read.
            var baseList = new List<List<string>>();
            var row0Strs = new List<string>();
            foreach (DataColumn dc in dt.Columns)
            {
                if (string.IsNullOrEmpty(dc.ColumnName))
                {
                    continue;
                }

                row0Strs.Add(dc.ColumnName);
            }

            baseList.Add(row0Strs);

            foreach (DataRow dr in dt.Rows)
            {
                var strList = new List<string>();
                // Values are read by column name in header order, so every row has exactly as many
                // strings as the header, and DBNull becomes "".
                foreach (var s in row0Strs) strList.Add(dr[s].ToString());
                baseList.Add(strList);
            }

            var colCount = baseList[0].Count;
            // Transposes baseList into one list per column, header included, so the header text
            // also counts toward the column width. For example, a column "Name" with values "A"
            // and "Connector1" is sized by whichever of the three measures widest.
            var colListMap = new Dictionary<int, List<string>>();
            foreach (var b in baseList)
                for (var i = 0; i < colCount; i++)
                {
                    var str = b[i].ToString();
                    if (colListMap.ContainsKey(i))
                        colListMap[i].Add(str);
                    else
                        colListMap.Add(i, new List<string> { str });
                }

            // Widest measured string per column index. Every cell in that column is later sized
            // from this one string, so all cells in a column share one width.
            var maxStrMap = new Dictionary<int, string>();
            foreach (var p in colListMap)
            {
                var maxStr = GetMaxStr(p.Value);
                maxStrMap.Add(p.Key, maxStr);
            }


            // Holds one list of cell figures per row, parallel to baseList. toHeight starts at 0
            // and drops by one cell height per row, so rows stack downward.
            var baseFiguresList = new List<List<IFigure>>();
            double toHeight = 0;
            var rowCount = 0;
            foreach (var b in baseList)
            {
                double TotalWidth = 0;
                double maxHeight = 0;
                var aaa = new List<IFigure>();
                for (var i = 0; i < colCount; i++)
                {
                    var comF = new CompoundFigure(new List<IFigure>());
                    var str = b[i];

                    // Only the header row has "(2)" removed, and only from the text that is shown
                    // and tagged. The column width was measured before removal, so the cell keeps
                    // the wider size.
                    if (b == baseList[0]) //row0 mgf Text not include  add(2)
                        if (str.Contains("(2)"))
                            str = str.Replace("(2)", "");

                    var basestr = maxStrMap[i];


                    // Every cell is built from its column's widest string rather than its own
                    // text. This keeps the column edges aligned from row to row.
                    var polylineF = GetBaseBox(basestr, vh, fontName, fontSize, heightGap, widthGap);
                    polylineF.SetBoundBoxes();
                    // Puts the box's left edge at the running row width and its top at the current
                    // row height. For example, the second cell of the first row lands at x = width
                    // of column 0, top = 0.
                    polylineF.Move(new Vector2D(TotalWidth - polylineF.FitBox.Left, toHeight - polylineF.FitBox.Top));
                    comF.Figures.Add(polylineF);


                    // The row step is taken from the box just built. After the loop it holds the
                    // height of the last cell in the row.
                    maxHeight = polylineF.FitBox.Height;
                    // Empty cells get only the box, with no text figure. This also keeps them out
                    // of VercitalMerge, which needs a text figure on both sides.
                    if (!string.IsNullOrEmpty(str)) //Text box
                    {
                        var textF = new TextFigure(str, fontName, new PointD(0, 0), fontSize);
                        textF.FillColor = frontColor;
                        textF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textF, vh));
                        // A non-empty alignMap is indexed by row (0 = header) and then column, so
                        // it must have entries for every row and column or the lookup throws.
                        // "Left" puts the text 1 unit inside the left edge. Any other value
                        // centres it. Both cases centre the text vertically.
                        if (alignMap != null && alignMap.Count != 0)
                        {
                            var aa = alignMap[rowCount][i];
                            if (aa == "Left")
                                textF.Move(new Vector2D(
                                                        polylineF.FitBox.Left - textF.FitBox.Left + 1,
                                                        polylineF.FitBox.CenterY - textF.FitBox.CenterY));
                            else
                                textF.Move(new Vector2D(
                                                        polylineF.FitBox.CenterX - textF.FitBox.CenterX,
                                                        polylineF.FitBox.CenterY - textF.FitBox.CenterY));
                        }
                        else
                        {
                            textF.Move(new Vector2D(
                                                    polylineF.FitBox.CenterX - textF.FitBox.CenterX,
                                                    polylineF.FitBox.CenterY - textF.FitBox.CenterY));
                        }

                        textF.Tag = "";
                        comF.Figures.Add(textF);
                    }

                    // The cell's Tag carries its text. VercitalMerge compares these tags between
                    // rows.
                    if (!string.IsNullOrEmpty(str))
                        comF.Tag = str;
                    else
                        comF.Tag = string.Empty;


                    aaa.Add(comF);
                    // TotalWidth restarts at 0 for each row and adds each box's width. Because of
                    // this, column i begins at the same x in every row.
                    TotalWidth = TotalWidth + polylineF.FitBox.Width;
                }

                baseFiguresList.Add(aaa);
                toHeight -= maxHeight;
                rowCount++;
            }


            // Merging runs before flattening, because it needs the cells still grouped by row and
            // column.
            if (merge)
                VercitalMerge(ref baseFiguresList);


            // Flattens every cell into one compound figure. Each cell's children, its box and any
            // text, are added directly, so the result has no nested compounds.
            var CompoundF = new CompoundFigure(new List<IFigure>());
            foreach (var baseFiguresList1 in baseFiguresList)
            foreach (var fi in baseFiguresList1)
                if (fi is CompoundFigure c)
                {
                    foreach (var figure in c.Figures) CompoundF.Figures.Add(figure);
                }
                else
                {
                    CompoundF.Figures.Add(fi);
                }

            CompoundF.SetBoundBoxes();

            // Json.NET writes a DataTable as an array of row objects, so the Tag keeps the table's
            // data alongside the drawing.
            dt.TableName = "MfgTable";
            var dtJasonString = JsonConvert.SerializeObject(dt);
            CompoundF.Tag = dtJasonString;
            CompoundF.Category = -89;
            return CompoundF;
        }

        /// <summary>
        /// Walks each pair of consecutive rows. A cell is merged with the one below it in the same
        /// column when their tags and texts are equal and both boxes share a left edge. The pair
        /// becomes one rectangle from the upper top to the lower bottom, stored in the lower row,
        /// and the upper slot is set to null. Because the merged cell moves down, runs grow: equal
        /// "A" cells in rows 1, 2 and 3 become one box spanning all three.
        /// </summary>
        private static void VercitalMerge(ref List<List<IFigure>> list)
        {
            var vh = new ViewHandler(500);
            var rowCount = 0;
            while (rowCount < list.Count)
            {
                var nextRow = rowCount + 1;
                // The last row has no row below it, so the walk stops there.
                if (nextRow > list.Count - 1)
                {
                    break;
                }

                var rowindex = 0;
                while (rowindex < list[rowCount].Count)
                {
                    // Null slots are skipped. They are only removed after the walk, so column
                    // indexes stay aligned between the two rows while it runs.
                    if (list[rowCount][rowindex] == null)
                    {
                        rowindex++;
                        continue;
                    }
                    if (list[rowCount][rowindex].Tag == null || list[nextRow][rowindex].Tag == null)
                    {
                        rowindex++;
                        continue;
                    }

                    // Indexing the lower row by the same position requires it to have at least as
                    // many cells as the upper one. This holds for rows built by
                    // GetTableFigureByDatatable, which all have colCount cells.
                    var tagvalue = list[rowCount][rowindex].Tag.ToString();
                    var nextTagValue = list[nextRow][rowindex].Tag.ToString();

                    if (tagvalue == nextTagValue)
                    {
                        var PreComF = list[rowCount][rowindex] as CompoundFigure;
                        var NextComF = list[nextRow][rowindex] as CompoundFigure;

                        var prepolylineF = GetPolylineF(PreComF);
                        var nextpolylineF = GetPolylineF(NextComF);

                        if (prepolylineF == null)
                        {
                            rowindex++;
                            continue;
                        }

                        if (nextpolylineF == null)
                        {
                            rowindex++;
                            continue;
                        }


                        // Cells that start at different x positions are not treated as the same
                        // column and are never merged.
                        if (prepolylineF.FitBox.Left != nextpolylineF.FitBox.Left) //값이 이전 col과 맞지 않으면.
                        {
                            rowindex++;
                            continue;
                        }

                        var preTextF = GetTextFigure(PreComF);
                        var nextTextF = GetTextFigure(NextComF);

                        // Empty cells have no text figure, so equal empty tags never merge.
                        if (preTextF == null)
                        {
                            rowindex++;
                            continue;
                        }

                        if (nextTextF == null)
                        {
                            rowindex++;
                            continue;
                        }

                        if (preTextF.Text != nextTextF.Text)
                        {
                            rowindex++;
                            continue;
                        }

                        // The new rectangle keeps the upper box's width. After an earlier merge,
                        // its top is already that of the first cell in the run.
                        var mergpolylineF = new PolylineFigure(new PointD[]
                        {
                            new PointD(prepolylineF.FitBox.Left, prepolylineF.FitBox.Top),
                            new PointD(prepolylineF.FitBox.Right, prepolylineF.FitBox.Top),
                            new PointD(prepolylineF.FitBox.Right, nextpolylineF.FitBox.Bottom),
                            new PointD(prepolylineF.FitBox.Left, nextpolylineF.FitBox.Bottom)
                        }, true);

                        mergpolylineF.SetBoundBoxes();

                        // Moves the text only vertically, to the middle of the merged box, so a
                        // left or centred alignment is kept. Its bounds are then measured again.
                        preTextF.Move(new Vector2D(0, mergpolylineF.FitBox.CenterY - preTextF.FitBox.CenterY));
                        preTextF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(preTextF, vh));

                        var mergregedF = new CompoundFigure(new List<IFigure> {mergpolylineF, preTextF});
                        mergregedF.Tag = tagvalue;


                        // The merged cell replaces the lower one, so the next pass can extend the
                        // run further down.
                        list[rowCount][rowindex] = null;
                        list[nextRow][rowindex] = mergregedF;
                    }

                    rowindex++;
                }

                rowCount++;
            }

            // Drops the nulls left by merges. The remaining cells keep their positions in the
            // drawing, because only list slots are removed.
            foreach (var l in list)
            {
                l.RemoveAll(item => item == null);
            }

            list.RemoveAll(item => item == null);
        }

        /// <summary>
        /// Returns the first polyline child, which for a cell built here is its box, or null if
        /// there is none.
        /// </summary>
        private static PolylineFigure GetPolylineF(CompoundFigure comF)
        {
            foreach (var f in comF.Figures)
                if (f is PolylineFigure p)
                    return p;

            return null;
        }

        /// <summary>
        /// Returns the first text child, or null for empty cells, which have only a box.
        /// </summary>
        private static TextFigure GetTextFigure(CompoundFigure comF)
        {
            foreach (var f in comF.Figures)
                if (f is TextFigure p)
                    return p;

            return null;
        }

        /// <summary>
        /// Measures each string as Arial size-2 text and keeps the widest. Only a strictly wider
        /// string replaces the current one, so among equal widths the first wins. An empty list, or
        /// one where nothing measures wider than 0, returns "".
        /// </summary>
        private static string GetMaxStr(List<string> list)
        {
            var vh = new ViewHandler(500);

            var maxstr = "";
            double maxWidth = 0;

            foreach (var i in list)
            {
                var textF = new TextFigure(i, "Arial", new PointD(0, 0), 2);

                textF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textF, vh));

                if (maxWidth < textF.FitBox.Width)
                {
                    maxstr = i;
                    maxWidth = textF.FitBox.Width;
                }
            }

            return maxstr;
        }

        /// <summary>
        /// Measures the text, then builds a closed rectangle that adds widthGap at left and right
        /// and heightGap above and below. For example, text 10 wide and 2 high becomes a 12 by 3
        /// box with the default gaps 1 and 0.5. Callers reposition the box from its FitBox, so only
        /// its size matters to them.
        /// </summary>
        private static PolylineFigure GetBaseBox(string str, ViewHandler vh, string fontName, double fontSize,
            double heightGap, double widthGap)
        {
            var textF = new TextFigure(str, fontName, new PointD(0, 0), fontSize);

            textF.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textF, vh));

            var polylineF = new PolylineFigure(new PointD[]
            {
                new PointD(textF.FitBox.Left - widthGap, textF.FitBox.Top + heightGap),
                new PointD(textF.FitBox.Right + widthGap, textF.FitBox.Top + heightGap),
                new PointD(textF.FitBox.Right + widthGap, textF.FitBox.Bottom - heightGap),
                new PointD(textF.FitBox.Left - widthGap, textF.FitBox.Bottom - heightGap)
            }, true);

            polylineF.SetBoundBoxes();
            polylineF.Move(new Vector2D(0 - polylineF.FitBox.Left, 0 - polylineF.FitBox.Height));
            return polylineF;
        }


        
        /// <summary>
        /// Asks for a connector list file. It returns null if the dialog is cancelled or the file
        /// cannot be read into a table, and otherwise returns the mapped list.
        /// </summary>
        public static List<MFGConnectorData> GetMFGPlugDataListInExcelForDialog()
        {
            var ofd = new OpenFileDialog();
            {
                ofd.Title = "Select connectorlist file";
                ofd.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            }
            if (ofd.ShowDialog() != DialogResult.OK)
                return null;

            var dt = GetDataTableInExcelByFilename(ofd.FileName);
            if (dt == null)
                return null;

            return DataTableToConnectorList(dt);
        }

        /// <summary>
        /// Turns each row into an MFGConnectorData. Headers are matched with their spaces removed,
        /// so "Vendor Part Number" matches VendorPartNumber. A row is kept only if it yields a Name
        /// or a VendorPartNumber.
        /// </summary>
        public static List<MFGConnectorData> DataTableToConnectorList(DataTable dt)
        {
            var connectorList = new List<MFGConnectorData>();
            
            var columnNames = new List<string>();
            foreach (DataColumn dc in dt.Columns)
            {
                if (string.IsNullOrEmpty(dc.ColumnName))
                {
                    continue;
                }

                // Empty and repeated header names are dropped, so each column is read once.
                if(!columnNames.Contains(dc.ColumnName))
                    columnNames.Add(dc.ColumnName);
            }
            
            foreach (DataRow dr in dt.Rows)
            {
                var connectorO = new ConnectorData();
                var connector = new MFGConnectorData(connectorO);

                // A header is considered only when the object has a public property with exactly
                // that name, case included. The PartNumber branch below therefore takes effect
                // only if such a property exists.
                var props = connector.GetType().GetProperties();
                var propNames = new List<string>();
                foreach (var prop in props)
                {
                    propNames.Add(prop.Name);
                }

                foreach (var colName in columnNames)
                {
                    var colNameReplase = colName.Replace(" ", "");
                    if (!propNames.Contains(colNameReplase))
                        continue;

                    // Empty cells are skipped, so the property keeps the value the constructor
                    // gave it.
                    var str = dr[colName].ToString();
                    if (string.IsNullOrEmpty(str))
                        continue;

                    if (colNameReplase == "DesignId")
                        connector.DesignId = dr[colName].ToString();
                    if (colNameReplase == "Id")
                        connector.Id = dr[colName].ToString();
                    if (colNameReplase == "Item")
                        connector.Item = dr[colName].ToString();
                    if (colNameReplase == "Harness")
                        connector.Harness = dr[colName].ToString();
                    if (colNameReplase == "Name")
                        connector.Name = dr[colName].ToString();
                    if (colNameReplase == "Series")
                        connector.Series = dr[colName].ToString();
                    if (colNameReplase == "QUARIRENPartNumber")
                        connector.QUARIRENPartNumber = dr[colName].ToString();
                    if (colNameReplase == "VendorPartNumber")
                        connector.VendorPartNumber = dr[colName].ToString();
                    // Both PartNumber and VendorPartNumber columns fill VendorPartNumber. When
                    // both are present and non-empty, the one later in header order wins.
                    if (colNameReplase == "PartNumber")
                        connector.VendorPartNumber = dr[colName].ToString();
                    if (colNameReplase == "Opt")
                        connector.Opt = dr[colName].ToString();
                    if (colNameReplase == "AddLen")
                        connector.AddLen = dr[colName].ToString();
                    if (colNameReplase == "Used")
                        connector.Used = dr[colName].ToString();
                }


                if (!string.IsNullOrEmpty(connector.Name) || !string.IsNullOrEmpty(connector.VendorPartNumber))
                    connectorList.Add(connector);
            }

            return connectorList;
        }

        /// <summary>
        /// Asks for a wire list file. Returns null on cancel or when the file cannot be read, and
        /// otherwise returns the mapped list.
        /// </summary>
        public static List<MFGWireData> GetMFGWireDataListInExcelForDialog()
        {
            var ofd = new OpenFileDialog();
            {
                ofd.Title = "Select wirelist file";
                ofd.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            }
            if (ofd.ShowDialog() != DialogResult.OK)
                return null;

            var dt = GetDataTableInExcelByFilename(ofd.FileName);
            if (dt == null)
                return null;

            return DataTableToWireList(dt);
        }
        /// <summary>
        /// Like the connector mapping, but headers must match property names exactly, spaces
        /// included. Rows without a WIRE value are dropped.
        /// </summary>
        public static List<MFGWireData> DataTableToWireList(DataTable dt)
        {
            var wireList = new List<MFGWireData>();

            var columnNames = new List<string>();
            foreach (DataColumn dc in dt.Columns)
            {
                if (string.IsNullOrEmpty(dc.ColumnName))
                {
                    continue;
                }

                if (!columnNames.Contains(dc.ColumnName))
                    columnNames.Add(dc.ColumnName);
            }

            foreach (DataRow dr in dt.Rows)
            {
                var wireDataO = new WireData();
                var wire = new MFGWireData(wireDataO);

                var props = wire.GetType().GetProperties();
                var propNames = new List<string>();
                foreach (var prop in props)
                {
                    propNames.Add(prop.Name);
                }




                // Each header is assigned only if it is also a property name on the wire object
                // and its cell is non-empty.
                foreach (var colName in columnNames)
                {
                    if (!propNames.Contains(colName))
                        continue;
                    var str = dr[colName].ToString();
                    if (string.IsNullOrEmpty(str))
                        continue;

                    if (colName == "DesignId")
                        wire.DesignId = dr[colName].ToString();
                    if (colName == "Id")
                        wire.Id = dr[colName].ToString();
                    if (colName == "Item")
                        wire.Item = dr[colName].ToString();
                    if (colName == "HARN")
                        wire.HARN = dr[colName].ToString();
                    if (colName == "WIRE")
                        wire.WIRE = dr[colName].ToString();
                    if (colName == "SQUA")
                        wire.SQUA = dr[colName].ToString();
                    if (colName == "COL")
                        wire.COL = dr[colName].ToString();
                    if (colName == "MAT")
                        wire.MAT = dr[colName].ToString();
                    if (colName == "FROM_CONNECTOR")
                        wire.FROM_CONNECTOR = dr[colName].ToString();
                    if (colName == "FROM_DEVICE")
                        wire.FROM_DEVICE = dr[colName].ToString();
                    if (colName == "PIN_ID1")
                        wire.PIN_ID1 = dr[colName].ToString();
                    if (colName == "T1")
                        wire.T1 = dr[colName].ToString();
                    if (colName == "DEV_PIN_ID1")
                        wire.DEV_PIN_ID1 = dr[colName].ToString();
                    if (colName == "TO_CONNECTOR")
                        wire.TO_CONNECTOR = dr[colName].ToString();
                    if (colName == "TO_DEVICE")
                        wire.TO_DEVICE = dr[colName].ToString();
                    if (colName == "PIN_ID2")
                        wire.PIN_ID2 = dr[colName].ToString();
                    if (colName == "T2")
                        wire.T2 = dr[colName].ToString();
                    if (colName == "DEV_PIN_ID2")
                        wire.DEV_PIN_ID2 = dr[colName].ToString();
                    if (colName == "APPCODE")
                        wire.APPCODE = dr[colName].ToString();
                    if (colName == "Pair")
                        wire.Pair = dr[colName].ToString();
                    if (colName == "WireType")
                        wire.WireType = dr[colName].ToString();
                    if (colName == "FROM_CONN_LIBID")
                        wire.FROM_CONN_LIBID = dr[colName].ToString();
                    if (colName == "TO_CONN_LIBID")
                        wire.TO_CONN_LIBID = dr[colName].ToString();
                    if (colName == "Len")
                        wire.Len = dr[colName].ToString();
                    if (colName == "AddLen")
                        wire.AddLen = dr[colName].ToString();
                    if (colName == "F_adj")
                        wire.F_adj = dr[colName].ToString();
                    if (colName == "T_adj")
                        wire.T_adj = dr[colName].ToString();
                    if (colName == "F_submat")
                        wire.F_submat = dr[colName].ToString();
                    if (colName == "T_submat")
                        wire.T_submat = dr[colName].ToString();
                    if (colName == "Used")
                        wire.Used = dr[colName].ToString();
                    if (colName == "FROM_TYPE")
                        wire.FROM_TYPE = dr[colName].ToString();
                    if (colName == "TO_TYPE")
                        wire.TO_TYPE = dr[colName].ToString();

                }

                if (!string.IsNullOrEmpty(wire.WIRE))
                    wireList.Add(wire);
            }

            return wireList;
        }

        /// <summary>
        /// Marks FROM_TYPE or TO_TYPE as "Splice" when the connector is named "SP" followed by a
        /// digit and is not the name of any wire in the list. For example, "SP3" qualifies, while
        /// "SPA" and "sp3" do not. The wires are changed in place, and the returned BindingList
        /// wraps the same list. An empty list returns null.
        /// </summary>
        public static BindingList<MFGWireData> SplicCheckWireList(List<MFGWireData> wirelist)
        {
            if (wirelist.Count == 0)
                return null;


            // Names of all wires in the list. A connector whose name equals one of these is not
            // treated as a splice.
            var wirelistName = wirelist.Select(w => w.WIRE).ToList();
            foreach (var wire in wirelist)
            {
                // A FROM side shorter than three characters or matching a wire name is skipped,
                // and the TO side is still examined for that wire.
                if (wire.FROM_CONNECTOR.Length >= 3 && !wirelistName.Contains(wire.FROM_CONNECTOR) &&
                    wire.FROM_CONNECTOR[0].ToString() + wire.FROM_CONNECTOR[1].ToString() == "SP")
                {
                    var isParse = int.TryParse(wire.FROM_CONNECTOR[2].ToString(), out var num);

                    // Only the digit after "SP" is checked, so "SP1A" also qualifies.
                    if (isParse && !string.IsNullOrEmpty(wire.TO_TYPE))
                        wire.FROM_TYPE = "Splice";
                }

                // The TO-side checks use continue, which ends the work for this wire. Any
                // FROM-side marking has already been done by then.
                if(wire.TO_CONNECTOR.Length < 3)continue;
                if(wirelistName.Contains(wire.TO_CONNECTOR)) continue;
                if (wire.TO_CONNECTOR[0].ToString() + wire.TO_CONNECTOR[1].ToString() == "SP")
                {
                    var isParse = int.TryParse(wire.TO_CONNECTOR[2].ToString(), out var num);

                    if (isParse && !string.IsNullOrEmpty(wire.TO_TYPE))
                        wire.TO_TYPE = "Splice";
                }
            }

            var bindingList = new BindingList<MFGWireData>(wirelist);

            return bindingList;
        }

        /// <summary>
        /// Asks for a part-number list file. Returns null on cancel or when the file cannot be
        /// read, and otherwise returns the mapped list.
        /// </summary>
        public static List<MFGPartNumberData> GetMFGPartnumberDataListInExcelForDialog()
        {
            var ofd = new OpenFileDialog();
            {
                ofd.Title = "Select partnumberlist file";
                ofd.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            }
            if (ofd.ShowDialog() != DialogResult.OK)
                return null;

            var dt = GetDataTableInExcelByFilename(ofd.FileName);
            if (dt == null)
                return null;

            return DataTableToPartnumberList(dt);
        }

        /// <summary>
        /// Turns each row into an MFGPartNumberData. Headers, with spaces removed, are matched
        /// against fixed names in two casings, and "P/NO" also counts as a part number. Circuit
        /// columns are ignored. Every other header becomes an option flag keyed by that header.
        /// Rows without a PartNumber are dropped.
        /// </summary>
        public static List<MFGPartNumberData> DataTableToPartnumberList(DataTable dt)
        {
            var pnList = new List<MFGPartNumberData>();

            var columnNames = new List<string>();
            foreach (DataColumn dc in dt.Columns)
            {
                if (string.IsNullOrEmpty(dc.ColumnName))
                {
                    continue;
                }

                if (!columnNames.Contains(dc.ColumnName))
                    columnNames.Add(dc.ColumnName);
            }

            foreach (DataRow dr in dt.Rows)
            {
                var pn = new MFGPartNumberData();
                foreach (var colName in columnNames)
                {
                    var colNameReplase = colName.Replace(" ", "");
                    var str = dr[colName].ToString();
                    // Unlike the connector and wire mappings, empty cells are assigned too. So a
                    // later matching column overwrites an earlier value even when it is blank.
                    if (colNameReplase == "PartNumber" || colNameReplase == "PARTNUMBER" || colNameReplase == "P/NO")
                        pn.PartNumber = str;
                    else if (colNameReplase == "Description" || colNameReplase == "DESCRIPTION")
                        pn.Description = str;
                    else if (colNameReplase == "Item" || colNameReplase == "ITEM")
                        pn.Item = str;
                    else if (colNameReplase == "Alias" || colNameReplase == "ALIAS")
                        pn.Alias = str;
                    else if (colNameReplase == "Circuit" || colNameReplase == "CIRCUIT")
                        continue;
                    else if (colNameReplase == "NumberOfCircuits" || colNameReplase == "NUMBEROFCIRCUITS")
                        continue;
                    else
                    {
                        var isCheck = false;
                        // Only these exact marks count as checked. Any other text, including a
                        // blank cell, stores false. For example, header "Opt A" with cell "O"
                        // gives OptionFair["OptA"] = true.
                        if (str == "ㅇ" || str == "o" || str == "O" || str == "○" || str == "Check" ||
                            str == "Checked")
                            isCheck = true;
                        // When two headers reduce to the same key, the first column's value is
                        // kept.
                        if (!pn.OptionFair.ContainsKey(colNameReplase))
                            pn.OptionFair.Add(colNameReplase, isCheck);
                    }
                }

                if (!string.IsNullOrEmpty(pn.PartNumber))
                    pnList.Add(pn);
            }

            return pnList;
        }

        /// <summary>
        /// Returns an empty table on cancel, whereas the other dialog methods return null. A
        /// missing file still returns null.
        /// </summary>
        public static DataTable GetDataTableInExcelForDialog()
        {
            var ofd = new OpenFileDialog();
            ofd.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";

            if (ofd.ShowDialog() != DialogResult.OK)
                return new DataTable();

            return GetDataTableInExcelByFilename(ofd.FileName);
        }

        /// <summary>
        /// Reads one sheet, the named one or else the first, with NPOI. The first row that exists
        /// among rows 0 to 999 becomes the header. All values are stored as strings. Returns null
        /// if the file is missing or no header row is found.
        /// </summary>
        public static DataTable GetDataTableInExcelByFilename(string fileName, string sheetName = null)
        {
            if (!File.Exists(fileName))
                return null;


            try
            {
                IWorkbook workbook = null;
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    workbook = WorkbookFactory.Create(fs);
                    ISheet sheet;
                    if (!string.IsNullOrEmpty(sheetName)) sheet = workbook.GetSheet(sheetName);
                    else sheet = workbook.GetSheetAt(0);
                    // The DataTable is named after the sheet.
                    DataTable dt = new DataTable(sheet.SheetName);

                    IRow headerRow = sheet.GetRow(0);

                    if (headerRow == null)
                    {
                        for (var i = 1; i < 1000; i++)
                        {
                            headerRow = sheet.GetRow(i);
                            if (headerRow != null)
                            {
                                break;
                            }
                        }
                    }

                    if (headerRow == null) return null;

                    foreach (ICell headerCell in headerRow)
                    {
                        DataColumn column = new DataColumn();
                        // A repeated header name gets "|" and its column index. For example, two
                        // "Name" headers at columns 0 and 3 become "Name" and "Name|3".
                        if (dt.Columns.Contains(headerCell.ToString())) column.ColumnName = headerCell.ToString() + "|" + headerCell.ColumnIndex.ToString();
                        else column.ColumnName = headerCell.ToString();
                        column.Caption = headerCell.ToString();
                        dt.Columns.Add(column);
                    }

                    var iHeader = 0;
                    // The sheet enumerator yields only rows that exist, and none exist before the
                    // header row found above. So skipping the first enumerated row skips exactly
                    // the header, and missing rows add no blank DataRows.
                    foreach (IRow curRow in sheet)
                    {
                        if (iHeader++ == 0)
                            continue;
                        DataRow dr = dt.NewRow();
                        // Each row is read only under the header's cells. Cells to the right
                        // of the last header cell are ignored, and missing cells become "".
                        string[] cells = new string[dt.Columns.Count];
                        int i = 0;
                        foreach (ICell headerCell in headerRow)
                        {
                            // RETURN_NULL_AND_BLANK gives null for a cell that doesn't exist,
                            // which is stored as "".
                            ICell cell = curRow.GetCell(headerCell.ColumnIndex, MissingCellPolicy.RETURN_NULL_AND_BLANK);
                            if (cell != null) cells[i] = cell.ToString();
                            else cells[i] = "";
                            i++;
                        }

                        // The values are set in header-cell order, which matches the order the
                        // columns were added in.
                        dr.ItemArray = cells;
                        dt.Rows.Add(dr);
                    }

                    return dt;
                }
            }
            catch(NPOI.HSSF.OldExcelFormatException excelException)
            {
                return GetDataTableInExcelByFilename_OLEDB(fileName,sheetName);
                
            }
            
        }

        /// <summary>
        /// Builds a table from text copied from a spreadsheet: lines split on '\n', cells on '\t',
        /// and the first line holds the headers. All values are strings. Example:
        /// "A\tB\r\n1\t2\r\n" gives columns A and B and one row with 1 and 2.
        /// </summary>
        public static DataTable GetDataTableByClipboardStr(string clipboardStr)
        {
            try
            {
                var strs = clipboardStr.Split('\n');

                var dt = new DataTable();
                var iLength = strs.Length;
                // The last split piece is skipped, since copied text normally ends with a newline
                // and leaves an empty piece. Text without a trailing newline loses its last line.
                for (var i = 0; i < iLength - 1; i++)
                {
                    var splitData = strs[i].Split('\t');
                    var jLength = splitData.Length;
                    if (i == 0)
                        foreach (var s in splitData)
                        {
                            // Headers have carriage returns and spaces removed. Repeated headers
                            // get "|column index" added.
                            var scaped = s.Replace("\r", "").Replace(" ", "");
                            // The suffix is the current column count. For example, headers "A" and
                            // "A" become "A" and "A|1".
                            if (!dt.Columns.Contains(scaped))
                                dt.Columns.Add(scaped);
                            else
                                dt.Columns.Add(scaped + "|" + dt.Columns.Count.ToString());
                        }
                    else
                    {
                        var newDr = dt.NewRow();
                        for (var j = 0; j < jLength; j++)
                        {
                            // Values are assigned by position. Cells past the column count are
                            // dropped.
                            if (dt.Columns.Count - 1 < j)
                                continue;
                            newDr[j] = splitData[j].Replace("\r", "");
                        }

                        dt.Rows.Add(newDr);
                    }
                }

                return dt;
            }
            catch (FormatException fe)
            {
                XtraMessageBox.Show("The data you pasted is in the wrong format.\r\nPlease paste it in excel format.");
                return null;
            }
        }

        /// <summary>
        ///     All Sheet DatatTable Return
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Dictionary<string, DataTable> GetDataTableMapInExcelAllSheetsByFilename(string fileName)
        {
            if (!File.Exists(fileName))
                return null;
            IWorkbook workbook = null;
            try
            {
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                workbook = WorkbookFactory.Create(fs);
            }
            catch (Exception e)
            {
               return GetDataTableMapInExcelAllSheetsByFilename_OLEDB(fileName);
            } 


            // One table per sheet, keyed by sheet name. Sheets with no row among 0 to 999 are left
            // out.
            var dtMap = new Dictionary<string, DataTable>();
            for (var m = 0; m < workbook.NumberOfSheets; m++)
            {
                var sheetName = workbook.GetSheetName(m);
                ISheet sheet = workbook.GetSheetAt(m);
                DataTable dt = new DataTable(sheet.SheetName);
                IRow headerRow = sheet.GetRow(0);
                if (headerRow == null) {

                    for (var i = 1; i < 1000; i++) {
                        headerRow = sheet.GetRow(i);
                        if (headerRow != null)
                        {
                            break;
                        }
                    }
                }

                if (headerRow == null)
                    continue;


                foreach (ICell headerCell in headerRow)
                {
                    DataColumn column = new DataColumn();
                    if (dt.Columns.Contains(headerCell.ToString())) column.ColumnName = headerCell.ToString() + "|" + headerCell.ColumnIndex.ToString();
                    else column.ColumnName = headerCell.ToString();
                    // This assignment replaces the one before it, so every column here is named
                    // "header|columnIndex". For example, "Name" in column 2 becomes "Name|2", and
                    // the plain header text stays in Caption.
                    column.ColumnName = headerCell.ToString() + "|" + headerCell.ColumnIndex.ToString();
                    column.Caption = headerCell.ToString();

                    dt.Columns.Add(column);
                }

                var iHeader = 0;
                foreach (IRow curRow in sheet)
                {
                    if (iHeader++ == 0)
                        continue;
                    DataRow dr = dt.NewRow();
                    string[] cells = new string[dt.Columns.Count];
                    int i = 0;
                    foreach (ICell headerCell in headerRow)
                    {
                        ICell cell = curRow.GetCell(headerCell.ColumnIndex, MissingCellPolicy.RETURN_NULL_AND_BLANK);
                        if (cell != null) cells[i] = cell.ToString();
                        else cells[i] = "";
                        i++;
                    }

                    dr.ItemArray = cells;
                    dt.Rows.Add(dr);
                }

                // When sheet names repeat, the first sheet's table is kept.
                if (!dtMap.ContainsKey(sheetName))
                    dtMap.Add(sheetName, dt);
            }

            return dtMap;
        }

        /// <summary>
        /// Needs the ACE OLE DB provider. HDR=NO makes the first row come back as data, and IMEX=1
        /// reads mixed-type columns as text. That first row is then turned into column names and
        /// removed. Connection errors propagate to the caller.
        /// </summary>
        public static DataTable GetDataTableInExcelByFilename_OLEDB(string fileName, string sheetName = null)
        {
            if (!File.Exists(fileName))
                return null;

            string strExcel =
                "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + fileName +
                ";Extended Properties='Excel 12.0;HDR=NO;IMEX=1'";

            OleDbConnection oledbConn = new OleDbConnection(strExcel);

            oledbConn.Open();
            var schemaTable = oledbConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

            // With no sheet given, the first table in the provider's schema list is used.
            if (string.IsNullOrEmpty(sheetName))
                sheetName = schemaTable.Rows[0]["TABLE_NAME"].ToString();

            // "]" is removed because the sheet name is quoted in square brackets in the query.
            var strSQL = "SELECT * FROM [" + sheetName.Replace("]", "") + "]";
            OleDbCommand cmd = new OleDbCommand(strSQL, oledbConn);
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);

            var data = new DataTable();


            adapter.Fill(data);
            // An empty sheet is returned with the provider's default column names, since there is
            // no row to take headers from.
            if (data.Rows.Count == 0)
            {
                adapter.Dispose();
                cmd.Dispose();
                oledbConn.Close();
                oledbConn.Dispose();
                return data;
            }
            // Renames columns from the first row. An empty header becomes its index, and a name
            // already in use gets "|index". For example, the row "Name", "", "Name" gives "Name",
            // "1" and "Name|2".
            var headerCount = 0;
            foreach (DataColumn dc in data.Columns)
            {
                var colName = data.Rows[0].ItemArray[headerCount].ToString();
                if (string.IsNullOrEmpty(colName))
                    colName = headerCount.ToString();

                if (data.Columns.Contains(colName))
                    colName = colName + "|" + headerCount.ToString();

                dc.ColumnName = colName;
                headerCount++;
            }

            // The header row is removed so only data rows remain.
            data.Rows.Remove(data.Rows[0]);


            adapter.Dispose();
            cmd.Dispose();
            oledbConn.Close();
            oledbConn.Dispose();

            return data;
        }

         /// <summary>
        ///  OLEDB All Sheet Return
        /// sheet Name return
         /// </summary>
         /// <param name="fileName"></param>
         /// <returns></returns>
        public static Dictionary<string, DataTable> GetDataTableMapInExcelAllSheetsByFilename_OLEDB(string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            var dtMap = new Dictionary<string, DataTable>();
            string strExcel =
                "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + fileName +
                ";Extended Properties='Excel 12.0;HDR=NO;IMEX=1'";


            var schemaTable = new DataTable();
            OleDbConnection oledbConn = new OleDbConnection(strExcel);
            try
            {
                oledbConn.Open();
                schemaTable = oledbConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message);
                return null;
            }

            // Each table the provider reports is queried by its reported name, and the same name
            // becomes its key in the map.
            var sheetNames = new List<string>();
            foreach (DataRow dr in schemaTable.Rows)
            {
                var sheetName = dr["TABLE_NAME"].ToString();
                if (!string.IsNullOrEmpty(sheetName))
                    sheetNames.Add(sheetName);
            }

            foreach (var sheetName in sheetNames)
            {
                var strSQL = "SELECT * FROM [" + sheetName.Replace("]", "") + "]";
                var data = new DataTable();
                OleDbCommand cmd = new OleDbCommand(strSQL, oledbConn);
                OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                adapter.Fill(data);
                adapter.Dispose();
                cmd.Dispose();
                // An empty sheet is left out of the map, as in the NPOI reader.
                if (data.Rows.Count == 0)
                    continue;
                var headerCount = 0;
                foreach (DataColumn dc in data.Columns)
                {
                    var colName = data.Rows[0].ItemArray[headerCount].ToString();
                    if (string.IsNullOrEmpty(colName))
                        colName = headerCount.ToString();

                    if (data.Columns.Contains(colName))
                        colName = colName + "|" + headerCount.ToString();

                    dc.ColumnName = colName;
                    headerCount++;
                }

                data.Rows.Remove(data.Rows[0]);


                dtMap.Add(sheetName, data);
            }

            // The one connection serves every sheet query and is closed only after all sheets are
            // read.
            oledbConn.Close();
            oledbConn.Dispose();

            return dtMap;
        }
    }
}
