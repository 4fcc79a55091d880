/*
 * Builds an assembly-material report form with two grids: connectors with their associated
 * sub-materials, and clips/band cables counted by part number and clip code. The constructor reads
 * part assignments from the design, turns them into AssyPart models, builds a DataTable for each
 * grid and binds it. Manufacturer numbers and types are filled in by scanning the shared EtcPart
 * map by internal number. The connector grid merges cells of rows that share a location. Toolbar
 * handlers export or print whichever tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;

namespace WiringSystem.Presentor.Gui
{
    public partial class AssyPartReport : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Source of the connector and clip assignments read by both list builders; it must be set
        /// before either runs.
        /// </summary>
        private IHarnessDesign m_Design;

        /// <summary>
        /// Searched through its values by InternalNumber, never by key, so the key strings play no
        /// part in any lookup here.
        /// </summary>
        private Dictionary<string, EtcPart> _etcMap;

        public AssyPartReport(IHarnessDesign Design, Dictionary<string, EtcPart> etcCache)
        {
            // Runs first so the grids, bands and views exist before the column and data setup
            // below uses them.
            InitializeComponent();

            //initialize
            m_Design = Design;
            // Both fields are set before the list builders run, because getConnList and
            // getClipList read them.
            _etcMap = etcCache;
            
            //Connector
            Dictionary<AssyPart, List<AssyPart>> conDic = getConnList();
            // Columns must exist before the data step, because setDataGridViewConnector creates
            // its DataTable columns from the view's field names.
            setColumnsGridViewConnector();
            setDataGridViewConnector(conDic);

            //Clip
            Dictionary<string, AssyPart> clipDic = getClipList();
            // The clip grid builds its own table and columns in one call, so unlike the connector
            // grid it has no separate column step.
            setGridViewClip(clipDic);

        }

        #region Connector

        /// <summary>
        /// Connector 리스트를 구한다.
        /// </summary>
        /// <returns></returns>
        private Dictionary<AssyPart, List<AssyPart>> getConnList()
        {
            Dictionary<AssyPart, List<AssyPart>> retDic = new Dictionary<AssyPart, List<AssyPart>>();

            IList<ConnectorAssignment> connAssigns = m_Design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            foreach (ConnectorAssignment assign in connAssigns)
            {
                //컷/스트립 스플릿처리
                StripSplitJointAssignment splitJoint = assign as StripSplitJointAssignment;
                // Any assignment that is a StripSplitJointAssignment is left out of the report
                // entirely.
                if (splitJoint != null) continue;

                // Drops a bracketed suffix from the internal number, e.g. "AB12[2]" becomes
                // "AB12". If there is no "[" (index -1), or it is at position 0, the full string
                // is kept.
                int splitIndex = assign.InternalNumber.IndexOf("[");
                string internalNo = (splitIndex > 0) ? assign.InternalNumber.Substring(0, splitIndex) : assign.InternalNumber;
                AssyPart connModel = new AssyPart()
                {
                    _Location = assign.Name,
                    _InternalNumber = internalNo,
                    _ManufactureNo = assign.ManufactureNumber,
                };
                List<AssyPart> conList = new List<AssyPart>();
                // Each associated assignment becomes one sub-material row; entries whose item is
                // not a DefaultAssignment are skipped.
                foreach (var asso in assign.AssociatedPartAssignments)
                {
                    DefaultAssignment assign2 = asso.Value.AssignmentItem as DefaultAssignment;
                    if (assign2 == null) { continue; }

                    AssyPart assyModel = new AssyPart()
                    {
                        _InternalNumber = assign2.Type2
                    };

                    // Scans the EtcPart values twice, once in Any and once in First. When several
                    // parts share an internal number, the first match supplies the manufacturer
                    // number and type.
                    if (_etcMap.Values.Any(e => e.InternalNumber.Equals(assyModel._InternalNumber)))
                    {
                        EtcPart val = _etcMap.Values.First(e => e.InternalNumber.Equals(assyModel._InternalNumber));
                        assyModel._ManufactureNo = val.ManufacturerNumber;
                        assyModel._Type = val.TypeIdentity;
                    }
                    else
                    {
                        // Unregistered parts get a fixed marker string as manufacturer number and
                        // keep an unset _Type.
                        assyModel._ManufactureNo = "정보없음(미등록)";
                    }

                    conList.Add(assyModel);

                }

                // A connector with an empty list is still added, so it shows as a row with blank
                // sub-material cells.
                retDic.Add(connModel, conList);
            }
            return retDic;
        }

        /// <summary>
        ///  connecotr gridview에 Column 세팅한다.
        /// </summary>
        private void setColumnsGridViewConnector()
        {
            // Cleared first so calling this again does not duplicate columns.
            bandedGridViewConnector.Columns.Clear();

            GridBand band_connector = new GridBand() { Caption = "Connector" };
            setGridBandHeader(band_connector, bandedGridViewConnector);

            // These field names must match the keys written in setDataGridViewConnector; the "c"
            // prefix marks connector fields, the "s" prefix sub-material fields.
            string[] connCol = new string[] { "cLocation", "cInternalNumber", "cManufactureNumber" };
            string[] connColCaption = new string[] { "Location", "Internal Number", "Manufacture Number" };
            int conCount = connCol.Length;
            BandedGridColumn[] colConn = new BandedGridColumn[conCount];
            for (int i = 0; i < conCount; i++)
            {
                colConn[i] = bandedGridViewConnector.Columns.AddField(connCol[i]);
                colConn[i].OwnerBand = band_connector;
                colConn[i].Caption = connColCaption[i];
                setGridBandColumn(colConn[i]);
            }

            GridBand band_material = new GridBand() { Caption = "Sub material" };
            setGridBandHeader(band_material, bandedGridViewConnector);

            string[] materialCol = new string[] { "sType", "sInternalNumber", "sManufactureNumber" };
            string[] materialColCaption = new string[] { "Type", "Internal Number", "Manufacture Number" };
            int materialCount = materialCol.Length;
            BandedGridColumn[] colMaterial = new BandedGridColumn[materialCount];
            for (int i = 0; i < materialCount; i++)
            {
                colMaterial[i] = bandedGridViewConnector.Columns.AddField(materialCol[i]);
                colMaterial[i].OwnerBand = band_material;
                colMaterial[i].Caption = materialColCaption[i];
                // Only the sub-material columns are excluded from merging, so just the three
                // connector columns collapse across rows with the same location.
                colMaterial[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                setGridBandColumn(colMaterial[i]);
            }
        }

        /// <summary>
        /// connecotr gridview column 셋팅
        /// </summary>
        /// <param name="column"></param>
        private void setGridBandColumn(BandedGridColumn column)
        {
            // Makes every column read-only with a centered, unwrapped header and left-aligned
            // cells.
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;
            column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }

        private void setGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            // The band is registered with the view before any column is given it as OwnerBand.
            bGridView.Bands.Add(band);
        }

        /// <summary>
        ///  connecotr gridview에 datasource 세팅
        /// </summary>
        /// <param name="conDic"></param>
        private void setDataGridViewConnector(Dictionary<AssyPart, List<AssyPart>> conDic)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            // A DataColumn created with only a name holds strings, so all six connector columns
            // are text.
            foreach (var col in bandedGridViewConnector.Columns)
            {
                BandedGridColumn col_ = col as BandedGridColumn;
                System.Data.DataColumn tCol = new System.Data.DataColumn(col_.FieldName);
                dt.Columns.Add(tCol);
            }
            foreach (var conn in conDic)
            {
                // Without sub-materials the connector gets one row, and its s-columns stay DBNull.
                if (conn.Value.Count == 0)
                {
                    System.Data.DataRow row = dt.NewRow();
                    row["cLocation"] = conn.Key._Location;
                    row["cInternalNumber"] = conn.Key._InternalNumber;
                    row["cManufactureNumber"] = conn.Key._ManufactureNo;
                    dt.Rows.Add(row);
                }
                else
                {
                    // One row per sub-material, each repeating the connector values; a connector
                    // with 3 sub-materials gives 3 rows, which the merge handler shows as one
                    // connector cell.
                    foreach (var item in conn.Value)
                    {
                        System.Data.DataRow row = dt.NewRow();
                        row["cLocation"] = conn.Key._Location;
                        row["cInternalNumber"] = conn.Key._InternalNumber;
                        row["cManufactureNumber"] = conn.Key._ManufactureNo;
                        row["sType"] = item._Type;
                        row["sInternalNumber"] = item._InternalNumber;
                        row["sManufactureNumber"] = item._ManufactureNo;
                        dt.Rows.Add(row);
                    }

                }

            }
            gridControlConnector.DataSource = dt;

            // Sizes columns after binding so the widths fit the actual data.
            bandedGridViewConnector.BestFitColumns();
        }

        #endregion

        #region GridView
        /// <summary>
        /// clip gridview에 Column 세팅한다.
        /// </summary>
        /// <param name="clipDic"></param>
        private void setGridViewClip(Dictionary<string, AssyPart> clipDic)
        {
            // Columns are cleared so the grid takes its columns from the bound table below.
            gridViewClip.Columns.Clear();

            DataTable dt = new DataTable();
            dt.Columns.Add("InternalNumber");
            dt.Columns.Add("Type");
            dt.Columns.Add("Clip Code");
            dt.Columns.Add("Manufacture Number");
            // Qty is typed int, unlike the text columns, so it sorts and aligns as a number.
            dt.Columns.Add("Qty", typeof(int));

            foreach (AssyPart val in clipDic.Values)
            {
                DataRow row = dt.NewRow();
                row["InternalNumber"] = val._InternalNumber;
                row["Type"] = val._Type;
                row["Clip Code"] = val._ClipCode;
                row["Manufacture Number"] = val._ManufactureNo;
                row["Qty"] = val._Qty;
                dt.Rows.Add(row);
            }

            gridControlClip.DataSource = dt;
            // Runs after binding because it styles whatever columns the view holds at that point.
            gridviewColumnset(gridViewClip);
            gridViewClip.BestFitColumns();
        }

        /// <summary>
        /// cilpDic 데이터를 gridview에 표시하기 위한 column fix
        /// </summary>
        /// <param name="gridView"></param>
        private void gridviewColumnset(GridView gridView)
        {
            foreach (var column in gridView.Columns)
            {
                GridColumn column_ = column as GridColumn;
                column_.AppearanceHeader.Options.UseTextOptions = true;
                column_.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                column_.AppearanceHeader.Options.UseFont = true;
                column_.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
                column_.OptionsColumn.ReadOnly = true;
                column_.OptionsColumn.AllowEdit = false;

                // Only Qty gets a cell alignment (right); the other columns keep the default.
                switch (column_.FieldName)
                {
                    case "Qty":
                        column_.AppearanceCell.Options.UseTextOptions = true;
                        column_.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #region Clip List

        /// <summary>
        /// Clip 리스트를 구한다.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, AssyPart> getClipList()
        {
            Dictionary<string, AssyPart> retDic = new Dictionary<string, AssyPart>();

            IList<ClipAssignment> clipAssigns = m_Design.Document.PartAssignments.GetItems<ClipAssignment>();

            foreach (ClipAssignment assign in clipAssigns)
            {
                // Clips with no part number are neither listed nor counted.
                if (string.IsNullOrEmpty(assign.PartNumber)) { continue; }
                // Groups by part number and clip code together: "P1" with codes "A", "A" and "B"
                // yields keys "P1|A" and "P1|B", counted 2 and 1.
                string key = assign.PartNumber + "|" + assign.ClipCode;
                if (!retDic.ContainsKey(key))
                {
                    AssyPart newClip = new AssyPart()
                    {
                        _InternalNumber = assign.PartNumber,
                        _Type = assign.MaterialType,
                        _ClipCode = assign.ClipCode,
                        _ManufactureNo = assign.ManufactureNumber

                    };

                    // A matching EtcPart overrides the manufacturer number and type taken from the
                    // assignment; with no match the assignment's own values stay, with no marker
                    // string.
                    if (_etcMap.Values.Any(e => e.InternalNumber.Equals(newClip._InternalNumber)))
                    {
                        EtcPart val = _etcMap.Values.First(e => e.InternalNumber.Equals(newClip._InternalNumber));
                        newClip._ManufactureNo = val.ManufacturerNumber;
                        newClip._Type = val.TypeIdentity;
                    }

                    retDic.Add(key, newClip);
                }
                // Runs for every assignment including the one that created the entry, so each key
                // is incremented once per occurrence.
                retDic[key]._Qty++;

            }
            return retDic;
        }

        #endregion

        #region Grid View Event

        /// <summary>
        ///  Connector Cell Merge Event Connenctor GridView에서 Cavity 칸은 Merge 하지 않는다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bandedGridViewConnector_CellMerge(object sender, DevExpress.XtraGrid.Views.Grid.CellMergeEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;
            DataRow row1 = view.GetDataRow(e.RowHandle1);
            DataRow row2 = view.GetDataRow(e.RowHandle2);
            // Compares only cLocation. Adjacent rows of a mergeable column merge whenever their
            // locations match, whatever their own cell values are.
            string val1 = row1["cLocation"].ToString();
            string val2 = row2["cLocation"].ToString();
            e.Merge = (val1.Equals(val2));
            // Marks the decision as final so the grid's default value-based comparison is not
            // used.
            e.Handled = true;
        }

        #endregion

        #region Event

        /// <summary>
        /// 엑셀로 변환 버튼 클릭 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Stays null if neither known tab is selected, and the method then returns without a
            // dialog.
            GridControl gridControl = null;
            GridView gridView = null;
            String fileName = "";
            if (xtraTabControl.SelectedTabPage == TabPageConnector)
            {
                gridControl = gridControlConnector;
                gridView = bandedGridViewConnector;
                fileName = "ConnectorAssyPart";
            }
            else if (xtraTabControl.SelectedTabPage == TabPageClip)
            {
                gridControl = gridControlClip;
                gridView = gridViewClip;
                // The suggested file name depends on the tab; the dialog filter supplies the .xlsx
                // extension.
                fileName = "Clip_BandCable";
            }

            if (gridControl == null) return;
            if (gridView == null) return;

            object gridData = gridControl.DataSource;
            // Nothing is exported if the grid was never bound.
            if (gridData == null) return;

            SaveFileDialog saveDialog = new SaveFileDialog() 
                    { 
                        Filter = "Excel files (*.xlsx)|*.xlsx"  , 
                        FileName = fileName
                    };

            if (saveDialog.ShowDialog() == DialogResult.OK)
                gridView.ExportToXlsx(saveDialog.FileName);
        }

        /// <summary>
        /// 프린트 버튼 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Any tab other than the connector tab prints the clip grid.
            GridControl gridControl = (xtraTabControl.SelectedTabPage == TabPageConnector) ? gridControlConnector : gridControlClip;
            string docTitle = (xtraTabControl.SelectedTabPage == TabPageConnector) ? "커넥터 부자재" : "클립/밴드케이블";

            System.Drawing.Printing.PaperKind paperKind = System.Drawing.Printing.PaperKind.A4;
            
            //header
            PageHeaderArea header = new PageHeaderArea();
            header.Content.Add(docTitle);
            header.LineAlignment = BrickAlignment.Center;
            //footer
            PageFooterArea footer = new PageFooterArea();
            // The bracketed tokens are page-number placeholders that the printing system fills in
            // on each page.
            footer.Content.Add("[Page # of Pages #]");
            footer.LineAlignment = BrickAlignment.Center;
            //Header/Footer 조합
            PageHeaderFooter header_footer = new PageHeaderFooter(header, footer);

            object gridData = gridControl.DataSource;
            // Checked after the header and footer are built; an unbound grid prints nothing.
            if (gridData == null) return;

            PrintableComponentLink link =
                new PrintableComponentLink(new PrintingSystem())
                {
                    Component = gridControl
                };
            link.PaperKind = paperKind;
            link.Landscape = false;
            // These are System.Drawing.Printing margins in hundredths of an inch: 0.4 inch top and
            // bottom, 0.1 inch left and right.
            link.Margins.Bottom = 40;
            link.Margins.Left = 10;
            link.Margins.Right = 10;
            link.Margins.Top = 40;
            link.PageHeaderFooter = header_footer;

            // The document must be created before the print tool can show it in the preview
            // dialog.
            link.CreateDocument();
            PrintTool printTool = new PrintTool(link.PrintingSystemBase);
            printTool.ShowPreviewDialog();
        }

        #endregion

    }
}
