// Written for this build because no file of the tree holds it: the designer part of CostReportPanelByDB
// (053 Gui/Cost_UI/CostReportPanelByDB*.cs), the saved cost report, which declares its controls but not their layout.
// Laid out from what the other parts do with them: the report's information line and its
// settings (revision, wage rate, exchange rates, wire cost, type, line type) with the Excel and
// database buttons above one tab per sheet (design image, part numbers,
// wire BOM, housing BOM, cover, material, processing and price reference); every sheet has a
// menu whose item exports it to Excel (the handlers of the other parts) above its grid.
// Captions plain English.

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    partial class CostReportPanelByDB
    {
        private void InitializeComponent()
        {
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControlCostReportInfo = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.textEditRev = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEditWageRate = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEditRates = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonToExcel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSaveDb = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEditWireCost = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.textEditType = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.textEditLineType = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControlCostReport = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageDesign = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip4 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.changeImageFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.panelDesignImage = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.xtraTabPagePartNumber = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip8 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlPartnumberTable = new DevExpress.XtraGrid.GridControl();
            this.gridViewPartnumberTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageWireBom = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip7 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlWireList = new DevExpress.XtraGrid.GridControl();
            this.gridViewWireList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageHsgBom = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip5 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlHsgList = new DevExpress.XtraGrid.GridControl();
            this.gridViewHsgList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageCover = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip6 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlCover = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewCover = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.xtraTabPageMatCost = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlMatCost = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewMatCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.xtraTabPageProCost = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlProCost = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewProCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.xtraTabPagePNCost = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip3 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlPNCost = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewPNCost = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.SuspendLayout();
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel7.Height = 100;
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // labelControlCostReportInfo
            // 
            this.labelControlCostReportInfo.Name = "labelControlCostReportInfo";
            this.labelControlCostReportInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Controls.Add(this.labelControlCostReportInfo, 0, 0);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.ColumnCount = 8;
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            // 
            // labelControl3
            // 
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Revision";
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.labelControl3, 0, 0);
            // 
            // textEditRev
            // 
            this.textEditRev.Name = "textEditRev";
            this.textEditRev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.textEditRev, 1, 0);
            // 
            // labelControl4
            // 
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Wage rate";
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.labelControl4, 2, 0);
            // 
            // textEditWageRate
            // 
            this.textEditWageRate.Name = "textEditWageRate";
            this.textEditWageRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.textEditWageRate, 3, 0);
            // 
            // labelControl5
            // 
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Exchange rate";
            this.labelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.labelControl5, 4, 0);
            // 
            // textEditRates
            // 
            this.textEditRates.Name = "textEditRates";
            this.textEditRates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.textEditRates, 5, 0);
            // 
            // simpleButtonToExcel
            // 
            this.simpleButtonToExcel.Name = "simpleButtonToExcel";
            this.simpleButtonToExcel.Text = "Export to Excel";
            this.simpleButtonToExcel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.simpleButtonToExcel, 6, 0);
            // 
            // simpleButtonSaveDb
            // 
            this.simpleButtonSaveDb.Name = "simpleButtonSaveDb";
            this.simpleButtonSaveDb.Text = "Save to database";
            this.simpleButtonSaveDb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.simpleButtonSaveDb, 7, 0);
            // 
            // labelControl6
            // 
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Wire cost";
            this.labelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.labelControl6, 0, 1);
            // 
            // textEditWireCost
            // 
            this.textEditWireCost.Name = "textEditWireCost";
            this.textEditWireCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.textEditWireCost, 1, 1);
            // 
            // labelControl7
            // 
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Type";
            this.labelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.labelControl7, 2, 1);
            // 
            // textEditType
            // 
            this.textEditType.Name = "textEditType";
            this.textEditType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.textEditType, 3, 1);
            // 
            // labelControl8
            // 
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "Line type";
            this.labelControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.labelControl8, 4, 1);
            // 
            // textEditLineType
            // 
            this.textEditLineType.Name = "textEditLineType";
            this.textEditLineType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.textEditLineType, 5, 1);
            // 
            // panelControl1
            // 
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.panelControl1, 6, 1);
            // 
            // panelControl2
            // 
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Controls.Add(this.panelControl2, 7, 1);
            this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel5, 0, 1);
            // 
            // xtraTabControlCostReport
            // 
            this.xtraTabControlCostReport.Name = "xtraTabControlCostReport";
            this.xtraTabControlCostReport.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // xtraTabPageDesign
            // 
            this.xtraTabPageDesign.Name = "xtraTabPageDesign";
            this.xtraTabPageDesign.Text = "Design";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip4
            // 
            this.menuStrip4.Name = "menuStrip4";
            this.menuStrip4.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Text = "Image";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Text = "Save image";
            // 
            // changeImageFileToolStripMenuItem
            // 
            this.changeImageFileToolStripMenuItem.Name = "changeImageFileToolStripMenuItem";
            this.changeImageFileToolStripMenuItem.Text = "Change image file";
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Text = "Print";
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Text = "100%";
            this.toolStripMenuItem8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem9, this.changeImageFileToolStripMenuItem, this.printToolStripMenuItem, this.toolStripComboBox1 });
            this.menuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem8 });
            this.tableLayoutPanel6.Controls.Add(this.menuStrip4, 0, 0);
            // 
            // panelDesignImage
            // 
            this.panelDesignImage.Name = "panelDesignImage";
            this.panelDesignImage.AutoScroll = true;
            this.panelDesignImage.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.panelDesignImage.Controls.Add(this.pictureBox1);
            this.tableLayoutPanel6.Controls.Add(this.panelDesignImage, 0, 1);
            this.xtraTabPageDesign.Controls.Add(this.tableLayoutPanel6);
            // 
            // xtraTabPagePartNumber
            // 
            this.xtraTabPagePartNumber.Name = "xtraTabPagePartNumber";
            this.xtraTabPagePartNumber.Text = "Part Numbers";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.RowCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip8
            // 
            this.menuStrip8.Name = "menuStrip8";
            this.menuStrip8.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Text = "File";
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Text = "Export to Excel";
            this.toolStripMenuItem14.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem15 });
            this.menuStrip8.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem14 });
            this.tableLayoutPanel10.Controls.Add(this.menuStrip8, 0, 0);
            // 
            // gridControlPartnumberTable
            // 
            this.gridControlPartnumberTable.Name = "gridControlPartnumberTable";
            this.gridControlPartnumberTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlPartnumberTable.MainView = this.gridViewPartnumberTable;
            this.gridControlPartnumberTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewPartnumberTable });
            this.gridViewPartnumberTable.GridControl = this.gridControlPartnumberTable;
            this.gridViewPartnumberTable.Name = "gridViewPartnumberTable";
            this.tableLayoutPanel10.Controls.Add(this.gridControlPartnumberTable, 0, 1);
            this.xtraTabPagePartNumber.Controls.Add(this.tableLayoutPanel10);
            // 
            // xtraTabPageWireBom
            // 
            this.xtraTabPageWireBom.Name = "xtraTabPageWireBom";
            this.xtraTabPageWireBom.Text = "Wire BOM";
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip7
            // 
            this.menuStrip7.Name = "menuStrip7";
            this.menuStrip7.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Text = "File";
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Text = "Export to Excel";
            this.toolStripMenuItem12.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem13 });
            this.menuStrip7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem12 });
            this.tableLayoutPanel9.Controls.Add(this.menuStrip7, 0, 0);
            // 
            // gridControlWireList
            // 
            this.gridControlWireList.Name = "gridControlWireList";
            this.gridControlWireList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlWireList.MainView = this.gridViewWireList;
            this.gridControlWireList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewWireList });
            this.gridViewWireList.GridControl = this.gridControlWireList;
            this.gridViewWireList.Name = "gridViewWireList";
            this.tableLayoutPanel9.Controls.Add(this.gridControlWireList, 0, 1);
            this.xtraTabPageWireBom.Controls.Add(this.tableLayoutPanel9);
            // 
            // xtraTabPageHsgBom
            // 
            this.xtraTabPageHsgBom.Name = "xtraTabPageHsgBom";
            this.xtraTabPageHsgBom.Text = "Housing BOM";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip5
            // 
            this.menuStrip5.Name = "menuStrip5";
            this.menuStrip5.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Text = "File";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Text = "Export to Excel";
            this.toolStripMenuItem10.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem11 });
            this.menuStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem10 });
            this.tableLayoutPanel8.Controls.Add(this.menuStrip5, 0, 0);
            // 
            // gridControlHsgList
            // 
            this.gridControlHsgList.Name = "gridControlHsgList";
            this.gridControlHsgList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlHsgList.MainView = this.gridViewHsgList;
            this.gridControlHsgList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewHsgList });
            this.gridViewHsgList.GridControl = this.gridControlHsgList;
            this.gridViewHsgList.Name = "gridViewHsgList";
            this.tableLayoutPanel8.Controls.Add(this.gridControlHsgList, 0, 1);
            this.xtraTabPageHsgBom.Controls.Add(this.tableLayoutPanel8);
            // 
            // xtraTabPageCover
            // 
            this.xtraTabPageCover.Name = "xtraTabPageCover";
            this.xtraTabPageCover.Text = "Cover";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip6
            // 
            this.menuStrip6.Name = "menuStrip6";
            this.menuStrip6.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "File";
            // 
            // toExcelToolStripMenuItem
            // 
            this.toExcelToolStripMenuItem.Name = "toExcelToolStripMenuItem";
            this.toExcelToolStripMenuItem.Text = "Export to Excel";
            this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toExcelToolStripMenuItem });
            this.menuStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem5 });
            this.tableLayoutPanel4.Controls.Add(this.menuStrip6, 0, 0);
            // 
            // gridControlCover
            // 
            this.gridControlCover.Name = "gridControlCover";
            this.gridControlCover.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlCover.MainView = this.bandedGridViewCover;
            this.gridControlCover.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.bandedGridViewCover });
            this.bandedGridViewCover.GridControl = this.gridControlCover;
            this.bandedGridViewCover.Name = "bandedGridViewCover";
            this.tableLayoutPanel4.Controls.Add(this.gridControlCover, 0, 1);
            this.xtraTabPageCover.Controls.Add(this.tableLayoutPanel4);
            // 
            // xtraTabPageMatCost
            // 
            this.xtraTabPageMatCost.Name = "xtraTabPageMatCost";
            this.xtraTabPageMatCost.Text = "Material Cost";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip1
            // 
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "File";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Export to Excel";
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem2 });
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem1 });
            this.tableLayoutPanel1.Controls.Add(this.menuStrip1, 0, 0);
            // 
            // gridControlMatCost
            // 
            this.gridControlMatCost.Name = "gridControlMatCost";
            this.gridControlMatCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMatCost.MainView = this.bandedGridViewMatCost;
            this.gridControlMatCost.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.bandedGridViewMatCost });
            this.bandedGridViewMatCost.GridControl = this.gridControlMatCost;
            this.bandedGridViewMatCost.Name = "bandedGridViewMatCost";
            this.tableLayoutPanel1.Controls.Add(this.gridControlMatCost, 0, 1);
            this.xtraTabPageMatCost.Controls.Add(this.tableLayoutPanel1);
            // 
            // xtraTabPageProCost
            // 
            this.xtraTabPageProCost.Name = "xtraTabPageProCost";
            this.xtraTabPageProCost.Text = "Processing Cost";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip2
            // 
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "File";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "Export to Excel";
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem4 });
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem3 });
            this.tableLayoutPanel2.Controls.Add(this.menuStrip2, 0, 0);
            // 
            // gridControlProCost
            // 
            this.gridControlProCost.Name = "gridControlProCost";
            this.gridControlProCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlProCost.MainView = this.bandedGridViewProCost;
            this.gridControlProCost.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.bandedGridViewProCost });
            this.bandedGridViewProCost.GridControl = this.gridControlProCost;
            this.bandedGridViewProCost.Name = "bandedGridViewProCost";
            this.tableLayoutPanel2.Controls.Add(this.gridControlProCost, 0, 1);
            this.xtraTabPageProCost.Controls.Add(this.tableLayoutPanel2);
            // 
            // xtraTabPagePNCost
            // 
            this.xtraTabPagePNCost.Name = "xtraTabPagePNCost";
            this.xtraTabPagePNCost.Text = "Price Reference";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip3
            // 
            this.menuStrip3.Name = "menuStrip3";
            this.menuStrip3.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Text = "File";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Text = "Export to Excel";
            this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem7 });
            this.menuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem6 });
            this.tableLayoutPanel3.Controls.Add(this.menuStrip3, 0, 0);
            // 
            // gridControlPNCost
            // 
            this.gridControlPNCost.Name = "gridControlPNCost";
            this.gridControlPNCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlPNCost.MainView = this.bandedGridViewPNCost;
            this.gridControlPNCost.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.bandedGridViewPNCost });
            this.bandedGridViewPNCost.GridControl = this.gridControlPNCost;
            this.bandedGridViewPNCost.Name = "bandedGridViewPNCost";
            this.tableLayoutPanel3.Controls.Add(this.gridControlPNCost, 0, 1);
            this.xtraTabPagePNCost.Controls.Add(this.tableLayoutPanel3);
            this.xtraTabControlCostReport.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPageDesign, this.xtraTabPagePartNumber, this.xtraTabPageWireBom, this.xtraTabPageHsgBom, this.xtraTabPageCover, this.xtraTabPageMatCost, this.xtraTabPageProCost, this.xtraTabPagePNCost });
            this.bandedGridViewMatCost.RowStyle += this.bandedGridViewMatCost_RowStyle;
            this.bandedGridViewPNCost.RowStyle += this.bandedGridViewPNCost_RowStyle;
            this.bandedGridViewProCost.RowStyle += this.bandedGridViewProCost_RowStyle;
            this.changeImageFileToolStripMenuItem.Click += this.changeImageFileToolStripMenuItem_Click;
            this.gridViewHsgList.RowStyle += this.gridViewHsgList_RowStyle;
            this.gridViewPartnumberTable.RowStyle += this.gridViewPartnumberTable_RowStyle;
            this.gridViewWireList.RowStyle += this.gridViewWireList_RowStyle;
            this.pictureBox1.MouseDown += this.pictureBox1_MouseDown;
            this.pictureBox1.MouseMove += this.pictureBox1_MouseMove;
            this.pictureBox1.MouseUp += this.pictureBox1_MouseUp;
            this.printToolStripMenuItem.Click += this.printToolStripMenuItem_Click;
            this.toolStripComboBox1.SelectedIndexChanged += this.toolStripComboBox1_SelectedIndexChanged;
            this.toolStripMenuItem11.Click += this.toolStripMenuItem11_Click;
            this.toolStripMenuItem13.Click += this.toolStripMenuItem13_Click;
            this.toolStripMenuItem15.Click += this.toolStripMenuItem15_Click;
            this.toolStripMenuItem2.Click += this.toolStripMenuItem2_Click;
            this.toolStripMenuItem4.Click += this.toolStripMenuItem4_Click;
            this.toolStripMenuItem7.Click += this.toolStripMenuItem7_Click;
            this.toolStripMenuItem9.Click += this.toolStripMenuItem9_Click;
            // 
            // CostReportPanelByDB
            // 
            this.Size = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.tableLayoutPanel7);
            this.Controls.Add(this.xtraTabControlCostReport);
            this.Name = "CostReportPanelByDB";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
