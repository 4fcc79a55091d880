// Written for this build because no file of the tree holds it: the designer part of
// ManHourResultFormCrimp (053 Gui/ManHourResultFormCrimp*.cs), which declares its controls but not
// their layout. Laid out from what the other parts use: a menu bar (export to Excel, the settings
// of the semi-automatic seal, double and multi-strip tables, reset), a pop-up menu with the sheet and
// whole-book exports, and two tab pages, the crimping result grid and the equipment detail grid,
// whose banded views take the cell drawing, merging and row style handlers of the form.
namespace WiringSystem.Presentor.Gui
{
    partial class ManHourResultFormCrimp
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_ToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemSet = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemSeal = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDouble = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMStrip = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemReSet = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.repEditNumN2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repEditNumD = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageHome = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.gridControlResult = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewResult = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.xtraTabPageEquipDetail = new DevExpress.XtraTab.XtraTabPage();
            this.labelControlDetail = new DevExpress.XtraEditors.LabelControl();
            this.gridControlEquipDetail = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewEquipDetail = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageHome.SuspendLayout();
            this.xtraTabPageEquipDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.barMenu });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem, this.barButtonItem_ToExcel, this.barSubItemSet, this.barButtonItemSeal,
            this.barButtonItemDouble, this.barButtonItemMStrip, this.barButtonItemReSet,
            this.barButtonItem1, this.barButtonItem2});
            this.barManager.MainMenu = this.barMenu;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repEditNumN2, this.repEditNumD});
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemSet)});
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // barSubItem
            // 
            this.barSubItem.Caption = "File";
            this.barSubItem.Name = "barSubItem";
            this.barSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ToExcel)});
            // 
            // barButtonItem_ToExcel
            // 
            this.barButtonItem_ToExcel.Caption = "Export to Excel";
            this.barButtonItem_ToExcel.Name = "barButtonItem_ToExcel";
            this.barButtonItem_ToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToExcel_ItemClick);
            // 
            // barSubItemSet
            // 
            this.barSubItemSet.Caption = "Settings";
            this.barSubItemSet.Name = "barSubItemSet";
            this.barSubItemSet.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSeal),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDouble),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMStrip),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReSet)});
            // 
            // barButtonItemSeal
            // 
            this.barButtonItemSeal.Caption = "Semi-automatic seal";
            this.barButtonItemSeal.Name = "barButtonItemSeal";
            this.barButtonItemSeal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSeal_ItemClick);
            // 
            // barButtonItemDouble
            // 
            this.barButtonItemDouble.Caption = "Semi-automatic double crimp";
            this.barButtonItemDouble.Name = "barButtonItemDouble";
            this.barButtonItemDouble.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDouble_ItemClick);
            // 
            // barButtonItemMStrip
            // 
            this.barButtonItemMStrip.Caption = "Automatic middle strip";
            this.barButtonItemMStrip.Name = "barButtonItemMStrip";
            this.barButtonItemMStrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMStrip_ItemClick);
            // 
            // barButtonItemReSet
            // 
            this.barButtonItemReSet.Caption = "Reset";
            this.barButtonItemReSet.Name = "barButtonItemReSet";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Export this sheet";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToExcelSheet_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Export all sheets";
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToExcelAll_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.popupMenu1.Manager = this.barManager;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // repEditNumN2, repEditNumD
            // 
            this.repEditNumN2.AutoHeight = false;
            this.repEditNumN2.DisplayFormat.FormatString = "N2";
            this.repEditNumN2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditNumN2.Name = "repEditNumN2";
            this.repEditNumD.AutoHeight = false;
            this.repEditNumD.DisplayFormat.FormatString = "D";
            this.repEditNumD.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repEditNumD.Name = "repEditNumD";
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageHome;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageHome, this.xtraTabPageEquipDetail});
            // 
            // xtraTabPageHome
            // 
            this.xtraTabPageHome.Controls.Add(this.gridControlResult);
            this.xtraTabPageHome.Controls.Add(this.labelControl2);
            this.xtraTabPageHome.Name = "xtraTabPageHome";
            this.xtraTabPageHome.Text = "Result";
            // 
            // labelControl2
            // 
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Crimping man-hours per part number";
            // 
            // gridControlResult
            // 
            this.gridControlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlResult.MainView = this.bandedGridViewResult;
            this.gridControlResult.Name = "gridControlResult";
            this.gridControlResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridViewResult});
            // 
            // bandedGridViewResult
            // 
            this.bandedGridViewResult.GridControl = this.gridControlResult;
            this.bandedGridViewResult.Name = "bandedGridViewResult";
            this.bandedGridViewResult.OptionsView.ShowGroupPanel = false;
            this.bandedGridViewResult.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.bandedGridView_CustomDrawCell);
            // 
            // xtraTabPageEquipDetail
            // 
            this.xtraTabPageEquipDetail.Controls.Add(this.gridControlEquipDetail);
            this.xtraTabPageEquipDetail.Controls.Add(this.labelControlDetail);
            this.xtraTabPageEquipDetail.Controls.Add(this.labelControl1);
            this.xtraTabPageEquipDetail.Name = "xtraTabPageEquipDetail";
            this.xtraTabPageEquipDetail.Text = "Equipment detail";
            // 
            // labelControlDetail
            // 
            this.labelControlDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControlDetail.Name = "labelControlDetail";
            this.labelControlDetail.Text = "Equipment detail";
            // 
            // labelControl1
            // 
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Name = "labelControl1";
            // 
            // gridControlEquipDetail
            // 
            this.gridControlEquipDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlEquipDetail.MainView = this.bandedGridViewEquipDetail;
            this.gridControlEquipDetail.Name = "gridControlEquipDetail";
            this.gridControlEquipDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridViewEquipDetail});
            // 
            // bandedGridViewEquipDetail
            // 
            this.bandedGridViewEquipDetail.GridControl = this.gridControlEquipDetail;
            this.bandedGridViewEquipDetail.Name = "bandedGridViewEquipDetail";
            this.bandedGridViewEquipDetail.OptionsView.AllowCellMerge = true;
            this.bandedGridViewEquipDetail.OptionsView.ShowGroupPanel = false;
            this.bandedGridViewEquipDetail.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.bandedGridViewEquipDetail_CellMerge);
            this.bandedGridViewEquipDetail.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.bandedGridViewEquipDetail_RowStyle);
            this.bandedGridViewEquipDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.bandedGridView_CustomDrawCell);
            // 
            // ManHourResultFormCrimp
            // 
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ManHourResultFormCrimp";
            this.Text = "Crimping Man-Hour Result";
            this.xtraTabPageHome.ResumeLayout(false);
            this.xtraTabPageEquipDetail.ResumeLayout(false);
            this.xtraTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
