/*
 * Builds a read-only banded grid from a list of PRET order pools, one grid row per wire, with
 * Excel export and a print preview behind the menu the designer file sets up. The constructor
 * stores the list, then setColumnResultPage defines three bands of columns through
 * setGridBandHeader and setGridBandColumn, fills a DataTable from each pool's nested wire map and
 * binds it. getGridDataTable walks the bound table back into pool objects. The CellMerge handler
 * decides which neighbouring cells join using the hidden pairNo and routeKey columns.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public partial class PRETOrderForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// RouteMap must be stored before setColumnResultPage runs, because that method iterates
        /// tw_RouteMap; a null list makes its foreach throw NullReferenceException.
        /// </summary>
        public PRETOrderForm(List<MFGPretOrderPool> RouteMap)
        {
            InitializeComponent();

            tw_RouteMap = RouteMap;

            setColumnResultPage();

            // The as-cast yields null if the data source isn't a DataTable, and construction ends
            // there; otherwise the table is converted back into a list of pools held in a local
            // variable.
            DataTable originTable = (gridControl.DataSource as DataTable);

            if (originTable == null)
                return;

            List<MFGPretOrderPool> mRouteMap = getGridDataTable(originTable);
        }

        private void setColumnResultPage()
        {
            // Columns are cleared so the view holds only the fields defined below.
            bandedGridView.Columns.Clear();

            GridBand band1 = new GridBand() { Caption = "제작사양" };
            // Bands are appended in call order, so they appear left to right as band1, band0,
            // band2.
            setGridBandHeader(band1, this.bandedGridView);

            // Captions and field names are paired by index. The loop runs over field1's length, so
            // value1 needs at least as many entries; both hold 14 here.
            string[] field1 = new string[] { "PAIRNO", "TALRIMEX P/N", "TALRIMEX NAME", "BRIDELIX P/N", "CONN' P/N", "routeKey", "KEY", "CIR. NAME", "WIRE", "SQ", "COL", "DIM(mm)", "PIN", "HALF STRIP" };
            string[] value1 = new string[] { "pairNo", "internalNumber", "TalrimexName", "bridelix", "conn", "routeKey", "key", "cirName", "wire", "sq", "col", "dim", "pin", "strip" };

            int length1 = field1.Length;
            BandedGridColumn[] column1 = new BandedGridColumn[length1];
            for (int i = 0; i < length1; ++i)
            {
                column1[i] = this.bandedGridView.Columns.AddField(value1[i]);
                column1[i].Caption = field1[i];
                setGridBandColumn(column1[i], band1);
            }

            // This band has an empty caption and carries the single etc column between the other
            // two bands.
            GridBand band0 = new GridBand() { Caption = "" };
            setGridBandHeader(band0, this.bandedGridView);

            string[] field0 = new string[] { "비고" };
            string[] value0 = new string[] { "etc" };

            int length0 = field0.Length;
            BandedGridColumn[] column0 = new BandedGridColumn[length0];
            for (int i = 0; i < length0; ++i)
            {
                column0[i] = this.bandedGridView.Columns.AddField(value0[i]);
                column0[i].Caption = field0[i];
                setGridBandColumn(column0[i], band0);
            }

            GridBand band2 = new GridBand() { Caption = "검증항목" };
            setGridBandHeader(band2, this.bandedGridView);

            // Two captions repeat, which causes no clash because columns are identified by the
            // value2 field names, not by caption.
            string[] field2 = new string[] { "선경", "확인", "선색", "확인", "선종", "도면치수", "ACU보정치", "PRET보정치", "여유길이" };
            string[] value2 = new string[] { "csa", "csa_check", "cColor", "col_check", "wireMat", "a_Dim", "acuAdd", "pretAdd", "addLength" };

            int length2 = field2.Length;
            BandedGridColumn[] column2 = new BandedGridColumn[length2];

            for (int i = 0; i < length2; ++i)
            {
                column2[i] = this.bandedGridView.Columns.AddField(value2[i]);
                column2[i].Caption = field2[i];
                setGridBandColumn(column2[i], band2);
            }

            // The table's columns mirror the grid's field names one to one, 24 in all (14 + 1 +
            // 9). Every row assignment below must use one of those names, or the DataRow indexer
            // throws ArgumentException.
            DataTable gridDataTable = new DataTable();

            foreach (BandedGridColumn column in bandedGridView.Columns)
            {
                BandedGridColumn gridColumn = column as BandedGridColumn;
                DataColumn dataColumn = new DataColumn(gridColumn.FieldName);
                // Each data column takes its type from the matching grid column.
                dataColumn.DataType = gridColumn.ColumnType;

                gridDataTable.Columns.Add(dataColumn);
            }

            // Flattens pool, then route-map entry, then wire into rows: a pool whose map has two
            // keys holding 3 and 2 wires yields 5 rows, each repeating the pool's pairNo, name and
            // connector.
            foreach (MFGPretOrderPool poolRow in tw_RouteMap)
            {
                foreach (var wiresByRouteMap in poolRow.optWiresMap)
                {
                    foreach (PairWires wire in wiresByRouteMap.Value)
                    {
                        DataRow row = gridDataTable.NewRow();
                        row["pairNo"] = poolRow.pairNo;
                        row["TalrimexName"] = poolRow.talrimexName;
                        row["bridelix"] = "";
                        row["conn"] = poolRow.connName;
                        row["internalNumber"] = wire.internalNumber;
                        row["cirName"] = wire.CIR_NAME;
                        row["wire"] = wire.WIR_NAME;
                        row["sq"] = wire.CSA;
                        row["col"] = wire.COL;
                        row["dim"] = wire.DIM;
                        row["pin"] = wire.PIN;
                        row["strip"] = wire.HALF_STRIP;
                        row["routeKey"] = wire.routeKey;
                        // The map key is stored as text in the hidden key column, where
                        // getGridDataTable reads it back.
                        row["key"] = wiresByRouteMap.Key.ToString();
                        row["etc"] = "";

                        // csa and cColor copy the sq and col values into the checking band; the
                        // check cells and bridelix start empty.
                        row["csa"] = wire.CSA;
                        row["csa_check"] = "";
                        row["cColor"] = wire.COL;
                        row["col_check"] = "";
                        row["wireMat"] = wire.c_MAT;
                        row["a_Dim"] = wire.a_dim;

                        row["acuAdd"] = wire.fw_in;
                        row["pretAdd"] = wire.tw_in;
                        row["addLength"] = wire.dim_p;

                        gridDataTable.Rows.Add(row);
                    }
                }
            }

            // Binding happens after all rows are added, and BestFitColumns then sizes the columns
            // to the loaded content.
            gridControl.DataSource = gridDataTable;

            bandedGridView.BestFitColumns();

            return;
        }

        /// <summary>
        /// Rebuilds pools by grouping consecutive rows with the same pairNo. A pairNo that recurs
        /// after a different one starts another pool, so the sequence A, A, B, A gives three pools.
        /// </summary>
        private List<MFGPretOrderPool> getGridDataTable(DataTable dataTable)
        {
            List<MFGPretOrderPool> poolList = new List<MFGPretOrderPool>();

            string pairNo = "";
            string key = "";

            MFGPretOrderPool poolRow = new MFGPretOrderPool();
            List<PairWires> wireList = new List<PairWires>();

            foreach (DataRow row in dataTable.Rows)
            {
                // Only the key of the first row in each run is kept, so every wire of the run goes
                // into that key's single list, whatever the later rows' key cells hold.
                if (!row["pairNo"].ToString().Equals(pairNo))
                {
                    pairNo = row["pairNo"].ToString();
                    key = row["key"].ToString();

                    wireList = new List<PairWires>();
                    poolRow = new MFGPretOrderPool()
                    {
                        connName = row["conn"].ToString(),
                        pairNo = pairNo,
                        talrimexName = row["TalrimexName"].ToString(),
                        optWiresMap = new Dictionary<string, List<PairWires>>()
                    };

                    poolRow.optWiresMap.Add(key, new List<PairWires>());
                    poolList.Add(poolRow);
                }

                PairWires tempWire = new PairWires()
                {
                    internalNumber = row["internalNumber"].ToString(),
                    CIR_NAME = row["cirName"].ToString(),
                    WIR_NAME = row["wire"].ToString(),
                    CSA = Convert.ToDouble(row["sq"].ToString()),
                    COL = row["col"].ToString(),
                    DIM = Convert.ToDouble(row["dim"].ToString()),
                    PIN = row["pin"].ToString(),
                    HALF_STRIP = Convert.ToDouble(row["strip"].ToString()),

                    c_MAT = row["wireMat"].ToString(),
                    a_dim = Convert.ToDouble(row["a_Dim"].ToString()),

                    fw_in = Convert.ToDouble(row["acuAdd"].ToString()),
                    tw_in = Convert.ToDouble(row["pretAdd"].ToString()),
                    dim_p = Convert.ToDouble(row["addLength"].ToString())
                };

                poolRow.optWiresMap[key].Add(tempWire);
            }

            return poolList;
        }

        /// <summary>
        /// Shared header styling for bands gives centred, wrapping captions. The band is added at
        /// the end of the view's band list.
        /// </summary>
        void setGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Every column starts visible, read-only and mergeable, and the switch then applies
        /// per-field exceptions. BestFit runs last so the width reflects the final settings.
        /// </summary>
        void setGridBandColumn(BandedGridColumn column, GridBand ownerBand)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;

            column.OwnerBand = ownerBand;

            switch (column.FieldName)
            {
                // internalNumber is the one editable column and never merges, so each wire's
                // number stays in its own cell.
                case "internalNumber":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
                case "TalrimexName":
                case "bridelix":
                case "conn":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    break;
                // Numeric fields are right-aligned so their digits line up.
                case "sq":
                case "dim":
                case "pin":
                case "strip":
                case "csa":
                case "a_Dim":
                case "acuAdd":
                case "pretAdd":
                case "addLength":
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    break;
                // These fields stay in the data table but are hidden; the CellMerge handler still
                // reads pairNo and routeKey from the row.
                case "pairNo":
                case "routeKey":
                case "key":
                    column.Visible = false;
                    break;
            }

            column.BestFit();
        }

        /// <summary>
        /// Replaces the view's default value comparison. Two vertically adjacent cells in a
        /// mergeable column join when pairNo concatenated with routeKey is the same for both rows.
        /// For example, two wires of pair P1 on route R1 share merged cells even where their values
        /// differ. Setting Handled makes the view use this result.
        /// </summary>
        private void bandedGridViewEquipDetail_CellMerge(object sender, CellMergeEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;

            // GetDataRow returns the underlying rows here because the grid is bound to a
            // DataTable.
            DataRow row1 = view.GetDataRow(e.RowHandle1);
            DataRow row2 = view.GetDataRow(e.RowHandle2);

            string mergeKey1 = row1["pairNo"].ToString() + row1["routeKey"].ToString();
            string mergeKey2 = row2["pairNo"].ToString() + row2["routeKey"].ToString();

            e.Merge = mergeKey1.Equals(mergeKey2);
            e.Handled = true;
        }

        private void barButtonExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The export runs only when the user confirms the dialog; cancelling writes no file.
            SaveFileDialog dlg = new SaveFileDialog() { Filter="Excel files (*.xlsx)|*.xlsx", FileName="PRET요구사양서"};
            if (dlg.ShowDialog() == DialogResult.OK)
                bandedGridView.ExportToXlsx(dlg.FileName);
        }

        private void barButtonPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The header shows the form caption, and the footer text uses the printing library's
            // page-number placeholders.
            PageHeaderArea pageHeaderArea = new PageHeaderArea();
            pageHeaderArea.Content.Add(this.Text);
            pageHeaderArea.LineAlignment = BrickAlignment.Center;

            PageFooterArea pageFooterArea = new PageFooterArea();
            pageFooterArea.Content.Add("[Page # of Pages #]");
            pageFooterArea.LineAlignment = BrickAlignment.Center;

            PageHeaderFooter pageHeaderFooter = new PageHeaderFooter(pageHeaderArea, pageFooterArea);

            //컨트롤명/차원옵션/페이지용지/상하좌우 여백
            PrintableComponentLink linkPrint = new PrintableComponentLink(new PrintingSystem())
            {
                Component = gridControl,
                PaperKind = PaperKind.A3,
                Landscape = true,
                PageHeaderFooter = pageHeaderFooter

            };
            // These margins are in hundredths of an inch, so there is more room at top and bottom
            // for the header and footer and little at the sides of the landscape A3 page.
            linkPrint.Margins.Bottom = 40;
            linkPrint.Margins.Left = 10;
            linkPrint.Margins.Right = 10;
            linkPrint.Margins.Top = 40;

            // CreateDocument must run before the preview so the preview has generated pages to
            // show.
            linkPrint.CreateDocument();
            PrintTool printTool = new PrintTool(linkPrint.PrintingSystemBase);
            printTool.ShowPreviewDialog();
        }
    }
}
