/*
 * Lists every WhtBundle entity of the active project's loaded designs in a grid and records edits
 * to their length. The constructor builds the controls and then calls SetGrid. SetGrid binds a
 * table from GetDataTable and attaches the grid event handlers. Clicking a row or moving focus to
 * it asks the app to show that bundle's link data through ShowObjectData. Edits in the Length
 * column are not written back to the entities. They are gathered in the public UptSegMap, keyed by
 * entity Id.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
// using CircuitDesignPackage.Message; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.TreeData; (no file declares this namespace)
// using CircuitDesignPresentor.Module.Layer; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.StyleFormatConditions;
using Lemonade;
// using ZenbeNex.Figure; (no file declares this namespace)
// using Lemonade.Geometry.Primitives; (no file declares this namespace)
using LocalizationPackage;
using ZenbeNex.Kernel;
using NetDataAccess;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using AccessConfigService;
using DevExpress.Data.Mask;
using DevExpress.XtraGrid;
using System.Data;
// using CircuitDesignPackage.Message.Document.Design; (no file declares this namespace)
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Gui.Manager
{
    public class PnlSegmentMgr : XtraUserControl
    {
        #region 변수 및 프로퍼티
        /// <summary>
        /// Host application that supplies the active design, the loaded designs, the output pane
        /// and the link-data display used by this panel.
        /// </summary>
        private IApp _app;

        private TableLayoutPanel tableLayoutPanel1;
        private GridControl gcSegment;
        private GridView gvSegment;
        private PanelControl rightPanel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pending length edits keyed by entity Id. A later edit to the same Id replaces the
        /// earlier entry, so only the latest length is kept.
        /// </summary>
        public Dictionary<string, UptSegInfo> UptSegMap { get; set; }
        #endregion

        #region 생성자
        /// <summary>
        /// InitializeComponent must run before SetGrid, because SetGrid uses gcSegment and
        /// gvSegment. UptSegMap is created here so that edit handlers never find it null.
        /// </summary>
        public PnlSegmentMgr(IApp app) {
            InitializeComponent();

            _app = app;
            UptSegMap = new Dictionary<string, UptSegInfo>();
            SetGrid();
        }

        /// <summary>
        /// When there is no active design, the table is null. A message is then written and the
        /// grid is left unbound with no handlers attached, so clicks and edits do nothing.
        /// </summary>
        private void SetGrid() {

            DataTable dt = GetDataTable();
            if (null == dt) {
                _app.AppendOutputTxt(MenuStrings.No_Data);
                return;
            }

            gcSegment.DataSource = dt;
            gvSegment.MouseDown += gvSegment_MouseDown;
            gvSegment.FocusedRowChanged += gvSegment_FocusedRowChanged;
            gvSegment.CellValueChanged += gvSegment_CellValueChanged;
            gvSegment.CustomRowCellEdit += gvSegment_CustomRowCellEdit;

            // Runs after the DataSource is set, because it walks the view's columns, which come
            // from the bound table.
            SetAttributeGrid();
        }

        private DataTable GetDataTable()
        {
            // set DataTable
            if (null == _app.ActiveDesign)
                return null;

            // Loads the project document from the database named for the current domain and
            // module. Its DesignIds keys then select the design documents.
            string prjId = _app.ActiveDesign.Project.Id;
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);

            ProjectDB prjDb = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Documents, prjId);

            var designDic = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Documents, prjDb.DesignIds.Keys);
            // The counter runs across all designs so numbering is continuous. For example, designs
            // with 3 and 2 bundles give rows 0001 to 0005.
            int j = 1;
            DataTable dt = new DataTable();
            // DesignId and Id are hidden later but give each row the keys needed to find its
            // entity.
            dt.Columns.Add("DesignId", typeof(string));
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add(Col.No, typeof(string));
            dt.Columns.Add(Col.Length, typeof(int));

            foreach (var designValuePair in designDic)
            {
                DesignDB designDb = designValuePair.Value;

                string designId = designDb.Id;
                // Designs of the project that are not loaded in LiveDesigns are skipped, because
                // entities are read from the live design.
                if (false == _app.LiveDesigns.ContainsKey(designId))
                    continue;

                ICircuitDesign design = _app.LiveDesigns[designId];

                var entitys = design.CDocument.EntityMgr.Entities.Values;
                foreach (ICircuitEntity ent in entitys)
                {
                    // An entity is listed only if it is a WhtBundle instance and its Type also
                    // equals EntityType.WhtBundle.
                    WhtBundle br = ent as WhtBundle;

                    if (null == br)
                        continue;
                    if (br.Type != (int)EntityType.WhtBundle)
                        continue;

                    // For example, 7 becomes "0007". PadLeft never truncates, so 12345 stays
                    // "12345".
                    string no = j.ToString().PadLeft(4, '0');

                    dt.Rows.Add(designId, br.Id, no, br.Length);
                    j++;
                }
            }
            return dt;
        }
        private void SetAttributeGrid()
        {
            // Views[0] is gvSegment, the only view added to the grid in InitializeComponent.
            foreach (GridColumn gc in gcSegment.Views[0].Columns)
            {
                if (gc.FieldName == "DesignId" || gc.FieldName == "Id")
                    gc.Visible = false;
                    
                gc.AppearanceHeader.Options.UseTextOptions = true;
                gc.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                // The No column is locked. With DesignId and Id hidden, Length is the only visible
                // editable column.
                if (gc.FieldName == Col.No)
                {
                    gc.OptionsColumn.AllowEdit = false;
                    gc.OptionsColumn.ReadOnly = true;
                }
            }
        }
        #endregion

        #region GridEvents
        private void gvSegment_MouseDown(object sender, MouseEventArgs e)
        {
            GridView v = sender as GridView;
            GridHitInfo hInfo = v.CalcHitInfo(e.X, e.Y);
            // Clicks on headers or empty space are ignored. A click on the already-focused row
            // still refreshes the link display, which FocusedRowChanged alone would not do.
            if (!hInfo.InRow) return;

            ShowObjectData(hInfo.RowHandle);
        }
        /// <summary>
        /// Covers focus changes made by keyboard or code, not only by mouse.
        /// </summary>
        private void gvSegment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ShowObjectData(gvSegment.FocusedRowHandle);
        }

        private void ShowObjectData(int rowHandle)
        {
            object idObj = gvSegment.GetRowCellValue(rowHandle, "Id");
            object designIdObj = gvSegment.GetRowCellValue(rowHandle, "DesignId");

            // If either key cell gives no value, nothing is shown.
            if (designIdObj == null || idObj == null) return;

            // Passes the row's bundle Id as a one-item list, together with its design Id and the
            // WhtBundle entity type.
            _app.ShowLinkData(designIdObj.ToString(), new List<string>() { idObj.ToString() }, (int)EntityType.WhtBundle, false, false, false);
        }
        private void gvSegment_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            ColumnView v = (ColumnView)sender;

            // Checks the focused column, not e.Column, so only edits in the Length column are
            // recorded.
            if(v.FocusedColumn.FieldName == Col.Length)
            {
                object idObj = v.GetFocusedRowCellValue("Id");
                object lengthObj = v.GetFocusedRowCellValue(Col.Length);

                // A cleared cell (DBNull) records nothing and leaves any earlier entry for that Id
                // unchanged.
                if (idObj == null || lengthObj == null || lengthObj == DBNull.Value) return;

                string id = idObj.ToString();
                int length = Convert.ToInt32(lengthObj);

                // Only Length is set, so Material and Method stay null in entries made here.
                UptSegInfo info = new UptSegInfo() { Length = length };
                if (UptSegMap.ContainsKey(id))
                    UptSegMap[id] = info;
                else
                    UptSegMap.Add(id, info);
            }
        }
        private void gvSegment_ShownEditor(object sender, EventArgs e)
        {
            ColumnView v = (ColumnView)sender;

            if (v.FocusedColumn.FieldName == Col.Length)
            {
                object idObj = v.GetFocusedRowCellValue("Id");
                object lengthObj = v.GetFocusedRowCellValue(Col.Length);

                if (idObj == null) return;

                string id = idObj.ToString();
                int length = Convert.ToInt32(lengthObj);

                UptSegInfo info = new UptSegInfo() { Length = length };
                if (UptSegMap.ContainsKey(id))
                    UptSegMap[id] = info;
                else
                    UptSegMap.Add(id, info);
            }
        }
        private void gvSegment_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Disposes designer-owned components before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid in a column that takes all remaining width, next to a fixed 100-pixel
        /// right panel in a single full-height row.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.rightPanel = new PanelControl();
            this.gcSegment = new GridControl();
            this.gvSegment = new GridView();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSegment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSegment)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.rightPanel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gcSegment, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(832, 594);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // rightPanel
            // 
            this.rightPanel.Dock = DockStyle.Fill;
            this.rightPanel.Location = new Point(735, 3);
            this.rightPanel.LookAndFeel.SkinName = "Visual Studio 2013 Dark";
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new Size(94, 588);
            this.rightPanel.TabIndex = 2;
            // 
            // gcSegment
            // 
            this.gcSegment.Dock = DockStyle.Fill;
            this.gcSegment.Location = new Point(3, 3);
            this.gcSegment.MainView = this.gvSegment;
            this.gcSegment.Name = "gcSegment";
            this.gcSegment.Size = new Size(726, 588);
            this.gcSegment.TabIndex = 1;
            this.gcSegment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSegment});
            // 
            // gvSegment
            // 
            this.gvSegment.GridControl = this.gcSegment;
            this.gvSegment.Name = "gvSegment";
            this.gvSegment.OptionsView.ShowGroupPanel = false;
            // 
            // PnlSegmentMgr
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SegmentManager";
            this.Size = new Size(832, 594);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSegment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSegment)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Values pending for one segment. This panel fills only Length, while the three-argument
    /// constructor sets all three fields.
    /// </summary>
    public class UptSegInfo
    {
        public int Length { get; set; }
        public string Material { get; set; }
        public string Method { get; set; }
        public UptSegInfo() { }

        public UptSegInfo(int length, string material, string method)
        {
            Length = length;
            Material = material;
            Method = method;
        }
    }
}
