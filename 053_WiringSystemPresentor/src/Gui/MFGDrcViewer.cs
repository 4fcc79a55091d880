/*
 * Shows design-rule-check results for a wiring document in a tabbed window, with five lists each
 * bound to its own grid, and exports the active tab's grid to an .xlsx file. The constructor must
 * call InitializeComponent before dataGridSet, because binding and column setup use the grids and
 * views created there. Four plain grid views get read-only columns, with Category and Name set to
 * 200 pixels wide. The SQ/Color banded view instead has its bands and columns built in code before
 * its data source is assigned. findBomInfo is a separate holder whose strings start empty and
 * whose Result starts false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using WiringSystem.Presentor.Bom;
using DevExpress.XtraGrid;

namespace WiringSystem.Presentor.Gui
{
    /// <summary>
    /// Carries part-number lookup values; the constructor starts all three strings as empty rather
    /// than null, so a reader sees empty text until a caller assigns a value.
    /// </summary>
    public class findBomInfo
    {
        public findBomInfo()
        {
            PartNumberRev = "";
            PartNumber = "";
            RevId = "";
            Result = false;

        }
        public string PartNumberRev { get; set; }
        public string PartNumber { get; set; }
        public string RevId { get; set; }
        public bool Result { get; set; }
    }
    public class MFGDrcViewer : XtraForm
    {
        /// <summary>
        /// The lists are stored as passed, not copied, and dataGridSet assigns each one directly as
        /// a grid data source.
        /// </summary>
        private readonly List<DRC_ErrorInfo> _wireErrList;
        private readonly List<DRC_ErrorInfo> _partErrList;
        private readonly List<DRC_ErrorInfo> _designErrList;
        private readonly List<DRC_DoubleCrimpInfo> _dblErrList;
        private readonly List<DRC_sqColorErrInfo> _sqColErrList;
        /// <summary>
        /// Document name, used only to build the suggested export file name.
        /// </summary>
        string _fileName;

        /// <summary>
        /// A list passed as null leaves its grid without a data source, and the export handler then
        /// does nothing on that tab.
        /// </summary>
        public MFGDrcViewer(List<DRC_ErrorInfo> wireErr, List<DRC_ErrorInfo> partErr,
            List<DRC_ErrorInfo> designErr, List<DRC_DoubleCrimpInfo> dblCrimpErr, 
            List<DRC_sqColorErrInfo> sqColErr, string documentName)
        {
            InitializeComponent();

            _wireErrList = wireErr;
            _partErrList = partErr;
            _designErrList = designErr;
            _dblErrList = dblCrimpErr;
            _sqColErrList = sqColErr;
            _fileName = documentName;

            dataGridSet();
        }

        /// <summary>
        /// Each grid is bound, then its columns are set up, then sized to content with
        /// BestFitColumns.
        /// </summary>
        private void dataGridSet()
        {
            gridControlWireList.DataSource = _wireErrList;
            gridviewColumnset(gridViewWireList);
            gridViewWireList.BestFitColumns();

            gridControlPartList.DataSource = _partErrList;
            gridviewColumnset(gridViewPartList);
            gridViewPartList.BestFitColumns();


            gridControlDesign.DataSource = _designErrList;
            gridviewColumnset(gridViewDesign);
            gridViewDesign.BestFitColumns();

            gridControlDblCrimp.DataSource = _dblErrList;
            gridviewColumnset(gridViewDblCrimp);
            gridViewDblCrimp.BestFitColumns();


            // The order is reversed for SQ/Color: bands and columns are added first, then the data
            // source is assigned.
            bandedGridviewColumnset(bandedgridViewSqColor);
            gridControlSqColor.DataSource = _sqColErrList;
            bandedgridViewSqColor.BestFitColumns();
        }

        /// <summary>
        /// Runs after binding, so it acts on whatever columns the view holds at that point. It
        /// marks every column read-only and sets Category and Name to 200 pixels; the caller then
        /// calls BestFitColumns.
        /// </summary>
        static void gridviewColumnset(DevExpress.XtraGrid.Views.Base.ColumnView gridView)
        {
            foreach (var item in gridView.Columns)
            {
                var col = item as DevExpress.XtraGrid.Columns.GridColumn;
                col.OptionsColumn.ReadOnly = true;
                switch (col.FieldName)
                {
                    case "Category":
                        col.Width = 200;
                        break;
                    case "Name":
                        col.Width = 200;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds four bands in order: wire info, From, To and changeable colour. Each band's
        /// caption array and field array are paired by index, so both arrays of a pair must keep
        /// the same length and order.
        /// </summary>
        static void bandedGridviewColumnset(DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridview)
        {
            DevExpress.XtraGrid.Views.BandedGrid.GridBand wire = new DevExpress.XtraGrid.Views.BandedGrid.GridBand { Caption = "와이어 정보" };
            setGridBandHeader(wire, gridview);

            // Six wire columns; for example, index 3 pairs the caption SQ with the field CSA.
            string[] wireCaption = { "품번", "회로번호", "재질", "SQ", "Color", "Option" };
            string[] wireFieldName = { "PartNumber", "WireName", "Material", "CSA", "Color", "OptionExpression" };
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] colWire = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[wireCaption.Length];
            for (int i = 0; i < wireCaption.Length; i++)
            {
                colWire[i] = gridview.Columns.AddField(wireFieldName[i]);
                colWire[i].Caption = wireCaption[i];
                setGridBandColumn(colWire[i], wire);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand from = new DevExpress.XtraGrid.Views.BandedGrid.GridBand { Caption = "From" };
            setGridBandHeader(from, gridview);

            // The From and To bands both caption their columns Conn and Pin, so only the band
            // header tells them apart.
            string[] connCaptionFrom = { "Conn", "Pin" };
            string[] connFieldNameFrom = { "FromConnectorId", "FromPinId" };
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] colConnFrom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[connCaptionFrom.Length];
            for (int i = 0; i < connCaptionFrom.Length; i++)
            {
                colConnFrom[i] = gridview.Columns.AddField(connFieldNameFrom[i]);
                colConnFrom[i].Caption = connCaptionFrom[i];
                setGridBandColumn(colConnFrom[i], from);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand to = new DevExpress.XtraGrid.Views.BandedGrid.GridBand { Caption = "To" };
            setGridBandHeader(to, gridview);

            string[] connCaptionTo = { "Conn", "Pin" };
            string[] connFieldNameTo = { "ToConnectorId", "ToPinId" };
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] colConnTo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[connCaptionTo.Length];
            for (int i = 0; i < connCaptionTo.Length; i++)
            {
                colConnTo[i] = gridview.Columns.AddField(connFieldNameTo[i]);
                colConnTo[i].Caption = connCaptionTo[i];
                setGridBandColumn(colConnTo[i], to);
            }

            DevExpress.XtraGrid.Views.BandedGrid.GridBand changeColor = new DevExpress.XtraGrid.Views.BandedGrid.GridBand { Caption = "변경가능 색상" };
            setGridBandHeader(changeColor, gridview);

            // A single column under the changeable-colour band, holding the ChangeColor field.
            string[] colorCaption = { "색상"};
            string[] colorFieldName = { "ChangeColor" };
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] colColor = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[colorCaption.Length];
            for (int i = 0; i < colorCaption.Length; i++)
            {
                colColor[i] = gridview.Columns.AddField(colorFieldName[i]);
                colColor[i].Caption = colorCaption[i];
                setGridBandColumn(colColor[i], changeColor);
            }
        }

        /// <summary>
        /// Centres and wraps the band header text, then adds the band to the view so columns can be
        /// placed under it.
        /// </summary>
        static void setGridBandHeader(DevExpress.XtraGrid.Views.BandedGrid.GridBand band, DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Centres and wraps the column header with no trimming, left-aligns cell text, and puts
        /// the column under ownerBand. AutoFillDown lets the column stretch down into empty space
        /// below it in the band.
        /// </summary>
        static void setGridBandColumn(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column, DevExpress.XtraGrid.Views.BandedGrid.GridBand ownerBand)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            column.OwnerBand = ownerBand;
            column.AutoFillDown = true;
        }

        #region barButton
        /// <summary>
        /// Chooses the grid, view and suggested file name from the selected tab. For example,
        /// document "A/B" on the Part List tab suggests "A_B_DRC_PARTLIST"; with no document name
        /// it suggests "_DRC_PARTLIST".
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridControl gridControl = null; 
            DevExpress.XtraGrid.Views.Grid.GridView gridView = null;
            var tabPage = xtraTabControl.SelectedTabPage;
            string reportName = "";
            string filePath = "";
            if (!string.IsNullOrEmpty(_fileName))
            {
                // Slashes are replaced because they act as path separators and cannot appear
                // inside a file name.
                filePath = _fileName.Replace("/", "_");
            }

            if (tabPage == TabPage_WireList)
            {
                gridControl = gridControlWireList;
                gridView = gridViewWireList;
                reportName = filePath + "_DRC_WIRELIST";
            }
            else if (tabPage == TabPage_PartList)
            {
                gridControl = gridControlPartList;
                gridView = gridViewPartList;
                reportName = filePath + "_DRC_PARTLIST";
            }
            else if (tabPage == TabPage_Design)
            {
                gridControl = gridControlDesign;
                gridView = gridViewDesign;
                reportName = filePath + "_DRC_DESIGN";
            }
            else if (tabPage == TabPage_DblCrimp)
            {
                gridControl = gridControlDblCrimp;
                gridView = gridViewDblCrimp;
                reportName = filePath + "_DRC_DOUBLECRIMP";
            }
            else if (tabPage == TabPage_SqCol)
            {
                gridControl = gridControlSqColor;
                gridView = bandedgridViewSqColor;
                reportName = filePath + "_DRC_SQCOL";
            }
            // A selected tab that matches none of the five pages leaves gridControl null, and
            // nothing is exported.
            if (gridControl == null)
                return;

            // Returns without showing a dialog when that tab's list was null.
            if (gridControl.DataSource == null)
                return;
            SaveFileDialog sfd = new SaveFileDialog
            {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                FileName = reportName,
            };
            // Cancelling the dialog writes nothing.
            if (sfd.ShowDialog() != DialogResult.OK) return;

            // The export is taken from the view, so the file follows the view's columns and
            // captions; for SQ/Color those are the banded columns.
            if (gridView != null)
                gridView.ExportToXlsx(sfd.FileName);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container when one exists, then lets the base form release its
        /// controls.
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
        /// Builds a top bar holding one Export button wired to barButtonItem2_ItemClick, and five
        /// tab pages that each hold one grid docked to fill. Every grid view hides the group panel,
        /// shades even rows and turns off column auto-width, so columns keep their set widths. The
        /// BeginInit/EndInit and Suspend/ResumeLayout pairs apply all these settings as a single
        /// batch.
        /// </summary>
        private void InitializeComponent()
        {
            barManager1 = new BarManager();
            bar1 = new Bar();
            barButtonToExcel = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            xtraTabControl = new XtraTabControl();
            TabPage_WireList = new XtraTabPage();
            gridControlWireList = new GridControl();
            gridViewWireList = new DevExpress.XtraGrid.Views.Grid.GridView();
            TabPage_PartList = new XtraTabPage();
            gridControlPartList = new GridControl();
            gridViewPartList = new DevExpress.XtraGrid.Views.Grid.GridView();
            TabPage_Design = new XtraTabPage();
            gridControlDesign = new GridControl();
            gridViewDesign = new DevExpress.XtraGrid.Views.Grid.GridView();
            TabPage_DblCrimp = new XtraTabPage();
            gridControlDblCrimp = new GridControl();
            gridViewDblCrimp = new DevExpress.XtraGrid.Views.Grid.GridView();
            TabPage_SqCol = new XtraTabPage();
            gridControlSqColor = new GridControl();
            bandedgridViewSqColor = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl)).BeginInit();
            xtraTabControl.SuspendLayout();
            TabPage_WireList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlWireList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewWireList)).BeginInit();
            TabPage_PartList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlPartList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewPartList)).BeginInit();
            TabPage_Design.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlDesign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewDesign)).BeginInit();
            TabPage_DblCrimp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlDblCrimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewDblCrimp)).BeginInit();
            TabPage_SqCol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControlSqColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bandedgridViewSqColor)).BeginInit();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] { barButtonToExcel });
            barManager1.MainMenu = bar1;
            barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            bar1.BarName = "Main menu";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonToExcel) });
            bar1.OptionsBar.MultiLine = true;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Main menu";
            // 
            // barButtonToExcel
            // 
            barButtonToExcel.Caption = "Export";
            barButtonToExcel.Id = 6;
            barButtonToExcel.Name = "barButtonToExcel";
            barButtonToExcel.ItemClick += barButtonItem2_ItemClick;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(697, 22);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 503);
            barDockControlBottom.Size = new System.Drawing.Size(697, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            barDockControlLeft.Size = new System.Drawing.Size(0, 481);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(697, 22);
            barDockControlRight.Size = new System.Drawing.Size(0, 481);
            // 
            // xtraTabControl
            // 
            xtraTabControl.Dock = DockStyle.Fill;
            xtraTabControl.Location = new System.Drawing.Point(0, 22);
            xtraTabControl.Name = "xtraTabControl";
            xtraTabControl.SelectedTabPage = TabPage_WireList;
            xtraTabControl.Size = new System.Drawing.Size(697, 481);
            xtraTabControl.TabIndex = 5;
            xtraTabControl.TabPages.AddRange(new XtraTabPage[] { TabPage_WireList, TabPage_PartList, TabPage_Design, TabPage_DblCrimp, TabPage_SqCol });
            // 
            // TabPage_WireList
            // 
            TabPage_WireList.Controls.Add(gridControlWireList);
            TabPage_WireList.Name = "TabPage_WireList";
            TabPage_WireList.Size = new System.Drawing.Size(691, 452);
            TabPage_WireList.Text = "Wire List";
            // 
            // gridControlWireList
            // 
            gridControlWireList.Dock = DockStyle.Fill;
            gridControlWireList.Location = new System.Drawing.Point(0, 0);
            gridControlWireList.MainView = gridViewWireList;
            gridControlWireList.MenuManager = barManager1;
            gridControlWireList.Name = "gridControlWireList";
            gridControlWireList.Size = new System.Drawing.Size(691, 452);
            gridControlWireList.TabIndex = 0;
            gridControlWireList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewWireList });
            // 
            // gridViewWireList
            // 
            gridViewWireList.GridControl = gridControlWireList;
            gridViewWireList.Name = "gridViewWireList";
            gridViewWireList.OptionsPrint.AutoWidth = false;
            gridViewWireList.OptionsView.ColumnAutoWidth = false;
            gridViewWireList.OptionsView.EnableAppearanceEvenRow = true;
            gridViewWireList.OptionsView.ShowGroupPanel = false;
            // 
            // TabPage_PartList
            // 
            TabPage_PartList.Controls.Add(gridControlPartList);
            TabPage_PartList.Name = "TabPage_PartList";
            TabPage_PartList.Size = new System.Drawing.Size(691, 452);
            TabPage_PartList.Text = "Part List";
            // 
            // gridControlPartList
            // 
            gridControlPartList.Dock = DockStyle.Fill;
            gridControlPartList.Location = new System.Drawing.Point(0, 0);
            gridControlPartList.MainView = gridViewPartList;
            gridControlPartList.MenuManager = barManager1;
            gridControlPartList.Name = "gridControlPartList";
            gridControlPartList.Size = new System.Drawing.Size(691, 452);
            gridControlPartList.TabIndex = 1;
            gridControlPartList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewPartList });
            // 
            // gridViewPartList
            // 
            gridViewPartList.GridControl = gridControlPartList;
            gridViewPartList.Name = "gridViewPartList";
            gridViewPartList.OptionsPrint.AutoWidth = false;
            gridViewPartList.OptionsView.ColumnAutoWidth = false;
            gridViewPartList.OptionsView.EnableAppearanceEvenRow = true;
            gridViewPartList.OptionsView.ShowGroupPanel = false;
            // 
            // TabPage_Design
            // 
            TabPage_Design.Controls.Add(gridControlDesign);
            TabPage_Design.Name = "TabPage_Design";
            TabPage_Design.Size = new System.Drawing.Size(691, 452);
            TabPage_Design.Text = "Drawing";
            // 
            // gridControlDesign
            // 
            gridControlDesign.Dock = DockStyle.Fill;
            gridControlDesign.Location = new System.Drawing.Point(0, 0);
            gridControlDesign.MainView = gridViewDesign;
            gridControlDesign.MenuManager = barManager1;
            gridControlDesign.Name = "gridControlDesign";
            gridControlDesign.Size = new System.Drawing.Size(691, 452);
            gridControlDesign.TabIndex = 2;
            gridControlDesign.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewDesign });
            // 
            // gridViewDesign
            // 
            gridViewDesign.GridControl = gridControlDesign;
            gridViewDesign.Name = "gridViewDesign";
            gridViewDesign.OptionsPrint.AutoWidth = false;
            gridViewDesign.OptionsView.ColumnAutoWidth = false;
            gridViewDesign.OptionsView.EnableAppearanceEvenRow = true;
            gridViewDesign.OptionsView.ShowGroupPanel = false;
            // 
            // TabPage_DblCrimp
            // 
            TabPage_DblCrimp.Controls.Add(gridControlDblCrimp);
            TabPage_DblCrimp.Name = "TabPage_DblCrimp";
            TabPage_DblCrimp.Size = new System.Drawing.Size(691, 452);
            TabPage_DblCrimp.Text = "Double Crimp";
            // 
            // gridControlDblCrimp
            // 
            gridControlDblCrimp.Dock = DockStyle.Fill;
            gridControlDblCrimp.Location = new System.Drawing.Point(0, 0);
            gridControlDblCrimp.MainView = gridViewDblCrimp;
            gridControlDblCrimp.MenuManager = barManager1;
            gridControlDblCrimp.Name = "gridControlDblCrimp";
            gridControlDblCrimp.Size = new System.Drawing.Size(691, 452);
            gridControlDblCrimp.TabIndex = 3;
            gridControlDblCrimp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewDblCrimp });
            // 
            // gridViewDblCrimp
            // 
            gridViewDblCrimp.GridControl = gridControlDblCrimp;
            gridViewDblCrimp.Name = "gridViewDblCrimp";
            gridViewDblCrimp.OptionsPrint.AutoWidth = false;
            gridViewDblCrimp.OptionsView.ColumnAutoWidth = false;
            gridViewDblCrimp.OptionsView.EnableAppearanceEvenRow = true;
            gridViewDblCrimp.OptionsView.ShowGroupPanel = false;
            // 
            // TabPage_SqCol
            // 
            TabPage_SqCol.Controls.Add(gridControlSqColor);
            TabPage_SqCol.Name = "TabPage_SqCol";
            TabPage_SqCol.Size = new System.Drawing.Size(691, 452);
            TabPage_SqCol.Text = "SQ/Color";
            // 
            // gridControlSqColor
            // 
            gridControlSqColor.Dock = DockStyle.Fill;
            gridControlSqColor.Location = new System.Drawing.Point(0, 0);
            gridControlSqColor.MainView = bandedgridViewSqColor;
            gridControlSqColor.MenuManager = barManager1;
            gridControlSqColor.Name = "gridControlSqColor";
            gridControlSqColor.Size = new System.Drawing.Size(691, 452);
            gridControlSqColor.TabIndex = 4;
            gridControlSqColor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { bandedgridViewSqColor });
            // 
            // bandedgridViewSqColor
            // 
            bandedgridViewSqColor.GridControl = gridControlSqColor;
            bandedgridViewSqColor.Name = "bandedGridView1";
            bandedgridViewSqColor.OptionsPrint.AutoWidth = false;
            bandedgridViewSqColor.OptionsView.ColumnAutoWidth = false;
            bandedgridViewSqColor.OptionsView.EnableAppearanceEvenRow = true;
            bandedgridViewSqColor.OptionsView.ShowGroupPanel = false;
            // 
            // MFGDrcViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(697, 503);
            Controls.Add(xtraTabControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "MFGDrcViewer";
            Text = "MFG DRC Viewer";
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl)).EndInit();
            xtraTabControl.ResumeLayout(false);
            TabPage_WireList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControlWireList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewWireList)).EndInit();
            TabPage_PartList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControlPartList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewPartList)).EndInit();
            TabPage_Design.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControlDesign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewDesign)).EndInit();
            TabPage_DblCrimp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControlDblCrimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewDblCrimp)).EndInit();
            TabPage_SqCol.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControlSqColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bandedgridViewSqColor)).EndInit();
            ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Controls created in InitializeComponent; the export handler compares the tab pages by
        /// reference to find the active grid.
        /// </summary>
        private IContainer components = null;
        private BarManager barManager1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private XtraTabControl xtraTabControl;
        private XtraTabPage TabPage_WireList;
        private GridControl gridControlWireList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewWireList;
        private XtraTabPage TabPage_PartList;
        private GridControl gridControlPartList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPartList;
        private XtraTabPage TabPage_Design;
        private GridControl gridControlDesign;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDesign;
        private XtraTabPage TabPage_DblCrimp;
        private GridControl gridControlDblCrimp;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDblCrimp;
        private XtraTabPage TabPage_SqCol;
        private GridControl gridControlSqColor;
        private BarButtonItem barButtonToExcel;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedgridViewSqColor;
    }
}
