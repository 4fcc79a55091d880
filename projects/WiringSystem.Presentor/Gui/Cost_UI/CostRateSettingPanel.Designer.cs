// Written for this build because no file of the tree holds it: the designer part of
// CostRateSettingPanel (053 Gui/Cost_UI/CostRateSettingPanel*.cs), which declares its controls
// but not their layout. Laid out from what the other parts do with them: the save, year,
// revision and folder buttons above four tabs, the yearly rates (wage, exchange, LDC and
// tariff), the rates by revision (loss, scrap, twist/shield management, other cost management),
// the processing cost (one tab per revision, made by the code) and the wire (copper) prices.
// Every table sits in a group with a menu that uploads it from and exports it to Excel (the
// handlers of the other parts). Captions plain English.

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    partial class CostRateSettingPanel
    {
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.simpleButtonSaveDB = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddYear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemoveYear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddRev = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemoveRev = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOpenFolder = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageWage = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupControlWageRate = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.excelUploadToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlWageRate = new DevExpress.XtraGrid.GridControl();
            this.gridViewWageRate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlRates = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip3 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.excelUploadToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toExcelToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlRates = new DevExpress.XtraGrid.GridControl();
            this.gridViewRates = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlLdcRate = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip9 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlLdcRate = new DevExpress.XtraGrid.GridControl();
            this.gridViewLdcRate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlTariffRate = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip10 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlTariffRate = new DevExpress.XtraGrid.GridControl();
            this.gridViewTariffRate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageRev = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.groupControlLossRate = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip4 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.excelUploadToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toExcelToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlLossRate = new DevExpress.XtraGrid.GridControl();
            this.gridViewLossRate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlScrapRate = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip6 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.excelUploadToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toExcelToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlScrapRate = new DevExpress.XtraGrid.GridControl();
            this.gridViewScrapRate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlTwistSldManagement = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip5 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.excelUploadToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toExcelToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlTwistSldManagement = new DevExpress.XtraGrid.GridControl();
            this.gridViewTwistSldManagement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControlEtcCostManagementRate = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip7 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.excelUploadToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toExcelToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridControlEtcCostManagementRate = new DevExpress.XtraGrid.GridControl();
            this.gridViewEtcCostManagementRate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPageProcessingCost = new DevExpress.XtraTab.XtraTabPage();
            this.groupControlProcessingCost = new DevExpress.XtraEditors.GroupControl();
            this.xtraTabControlProcessingCost = new DevExpress.XtraTab.XtraTabControl();
            this.menuStrip8 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.xtraTabPageCopperCost = new DevExpress.XtraTab.XtraTabPage();
            this.groupControlWireCost = new DevExpress.XtraEditors.GroupControl();
            this.gridControlWireCost = new DevExpress.XtraGrid.GridControl();
            this.gridViewWireCost = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.전선가격ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelUploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toExcelToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.전선가격추가ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.전선가격삭제ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Height = 40;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.ColumnCount = 8;
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            // 
            // simpleButtonSaveDB
            // 
            this.simpleButtonSaveDB.Name = "simpleButtonSaveDB";
            this.simpleButtonSaveDB.Text = "Save to database";
            this.simpleButtonSaveDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.simpleButtonSaveDB, 0, 0);
            // 
            // simpleButtonAddYear
            // 
            this.simpleButtonAddYear.Name = "simpleButtonAddYear";
            this.simpleButtonAddYear.Text = "Add year";
            this.simpleButtonAddYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.simpleButtonAddYear, 1, 0);
            // 
            // simpleButtonRemoveYear
            // 
            this.simpleButtonRemoveYear.Name = "simpleButtonRemoveYear";
            this.simpleButtonRemoveYear.Text = "Remove year";
            this.simpleButtonRemoveYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.simpleButtonRemoveYear, 2, 0);
            // 
            // simpleButtonAddRev
            // 
            this.simpleButtonAddRev.Name = "simpleButtonAddRev";
            this.simpleButtonAddRev.Text = "Add revision";
            this.simpleButtonAddRev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.simpleButtonAddRev, 3, 0);
            // 
            // simpleButtonRemoveRev
            // 
            this.simpleButtonRemoveRev.Name = "simpleButtonRemoveRev";
            this.simpleButtonRemoveRev.Text = "Remove revision";
            this.simpleButtonRemoveRev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.simpleButtonRemoveRev, 4, 0);
            // 
            // simpleButtonOpenFolder
            // 
            this.simpleButtonOpenFolder.Name = "simpleButtonOpenFolder";
            this.simpleButtonOpenFolder.Text = "Open folder";
            this.simpleButtonOpenFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.simpleButtonOpenFolder, 5, 0);
            // 
            // panel2
            // 
            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.panel2, 6, 0);
            // 
            // panel4
            // 
            this.panel4.Name = "panel4";
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Controls.Add(this.panel4, 7, 0);
            this.panelControl1.Controls.Add(this.tableLayoutPanel11);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // xtraTabPageWage
            // 
            this.xtraTabPageWage.Name = "xtraTabPageWage";
            this.xtraTabPageWage.Text = "Yearly Rates";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            // 
            // groupControlWageRate
            // 
            this.groupControlWageRate.Name = "groupControlWageRate";
            this.groupControlWageRate.Text = "Wage rate";
            this.groupControlWageRate.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip2
            // 
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Excel";
            // 
            // excelUploadToolStripMenuItem1
            // 
            this.excelUploadToolStripMenuItem1.Name = "excelUploadToolStripMenuItem1";
            this.excelUploadToolStripMenuItem1.Text = "Upload from Excel";
            // 
            // toExcelToolStripMenuItem
            // 
            this.toExcelToolStripMenuItem.Name = "toExcelToolStripMenuItem";
            this.toExcelToolStripMenuItem.Text = "Export to Excel";
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.excelUploadToolStripMenuItem1, this.toExcelToolStripMenuItem });
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem1 });
            this.tableLayoutPanel6.Controls.Add(this.menuStrip2, 0, 0);
            // 
            // gridControlWageRate
            // 
            this.gridControlWageRate.Name = "gridControlWageRate";
            this.gridControlWageRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlWageRate.MainView = this.gridViewWageRate;
            this.gridControlWageRate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewWageRate });
            this.gridViewWageRate.GridControl = this.gridControlWageRate;
            this.gridViewWageRate.Name = "gridViewWageRate";
            this.tableLayoutPanel6.Controls.Add(this.gridControlWageRate, 0, 1);
            this.groupControlWageRate.Controls.Add(this.tableLayoutPanel6);
            this.tableLayoutPanel4.Controls.Add(this.groupControlWageRate, 0, 0);
            // 
            // groupControlRates
            // 
            this.groupControlRates.Name = "groupControlRates";
            this.groupControlRates.Text = "Exchange rate";
            this.groupControlRates.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip3
            // 
            this.menuStrip3.Name = "menuStrip3";
            this.menuStrip3.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Excel";
            // 
            // excelUploadToolStripMenuItem2
            // 
            this.excelUploadToolStripMenuItem2.Name = "excelUploadToolStripMenuItem2";
            this.excelUploadToolStripMenuItem2.Text = "Upload from Excel";
            // 
            // toExcelToolStripMenuItem1
            // 
            this.toExcelToolStripMenuItem1.Name = "toExcelToolStripMenuItem1";
            this.toExcelToolStripMenuItem1.Text = "Export to Excel";
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.excelUploadToolStripMenuItem2, this.toExcelToolStripMenuItem1 });
            this.menuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem2 });
            this.tableLayoutPanel7.Controls.Add(this.menuStrip3, 0, 0);
            // 
            // gridControlRates
            // 
            this.gridControlRates.Name = "gridControlRates";
            this.gridControlRates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlRates.MainView = this.gridViewRates;
            this.gridControlRates.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewRates });
            this.gridViewRates.GridControl = this.gridControlRates;
            this.gridViewRates.Name = "gridViewRates";
            this.tableLayoutPanel7.Controls.Add(this.gridControlRates, 0, 1);
            this.groupControlRates.Controls.Add(this.tableLayoutPanel7);
            this.tableLayoutPanel4.Controls.Add(this.groupControlRates, 1, 0);
            // 
            // groupControlLdcRate
            // 
            this.groupControlLdcRate.Name = "groupControlLdcRate";
            this.groupControlLdcRate.Text = "LDC rate";
            this.groupControlLdcRate.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.RowCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip9
            // 
            this.menuStrip9.Name = "menuStrip9";
            this.menuStrip9.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Text = "Excel";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Text = "Upload from Excel";
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Text = "Export to Excel";
            this.toolStripMenuItem10.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem11, this.toolStripMenuItem12 });
            this.menuStrip9.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem10 });
            this.tableLayoutPanel12.Controls.Add(this.menuStrip9, 0, 0);
            // 
            // gridControlLdcRate
            // 
            this.gridControlLdcRate.Name = "gridControlLdcRate";
            this.gridControlLdcRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlLdcRate.MainView = this.gridViewLdcRate;
            this.gridControlLdcRate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewLdcRate });
            this.gridViewLdcRate.GridControl = this.gridControlLdcRate;
            this.gridViewLdcRate.Name = "gridViewLdcRate";
            this.tableLayoutPanel12.Controls.Add(this.gridControlLdcRate, 0, 1);
            this.groupControlLdcRate.Controls.Add(this.tableLayoutPanel12);
            this.tableLayoutPanel4.Controls.Add(this.groupControlLdcRate, 0, 1);
            // 
            // groupControlTariffRate
            // 
            this.groupControlTariffRate.Name = "groupControlTariffRate";
            this.groupControlTariffRate.Text = "Tariff rate";
            this.groupControlTariffRate.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.ColumnCount = 1;
            this.tableLayoutPanel13.RowCount = 2;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip10
            // 
            this.menuStrip10.Name = "menuStrip10";
            this.menuStrip10.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Text = "Excel";
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Text = "Upload from Excel";
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Text = "Export to Excel";
            this.toolStripMenuItem13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem14, this.toolStripMenuItem15 });
            this.menuStrip10.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem13 });
            this.tableLayoutPanel13.Controls.Add(this.menuStrip10, 0, 0);
            // 
            // gridControlTariffRate
            // 
            this.gridControlTariffRate.Name = "gridControlTariffRate";
            this.gridControlTariffRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlTariffRate.MainView = this.gridViewTariffRate;
            this.gridControlTariffRate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewTariffRate });
            this.gridViewTariffRate.GridControl = this.gridControlTariffRate;
            this.gridViewTariffRate.Name = "gridViewTariffRate";
            this.tableLayoutPanel13.Controls.Add(this.gridControlTariffRate, 0, 1);
            this.groupControlTariffRate.Controls.Add(this.tableLayoutPanel13);
            this.tableLayoutPanel4.Controls.Add(this.groupControlTariffRate, 1, 1);
            this.xtraTabPageWage.Controls.Add(this.tableLayoutPanel4);
            // 
            // xtraTabPageRev
            // 
            this.xtraTabPageRev.Name = "xtraTabPageRev";
            this.xtraTabPageRev.Text = "Rates by Revision";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            // 
            // groupControlLossRate
            // 
            this.groupControlLossRate.Name = "groupControlLossRate";
            this.groupControlLossRate.Text = "Loss rate";
            this.groupControlLossRate.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip4
            // 
            this.menuStrip4.Name = "menuStrip4";
            this.menuStrip4.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "Excel";
            // 
            // excelUploadToolStripMenuItem3
            // 
            this.excelUploadToolStripMenuItem3.Name = "excelUploadToolStripMenuItem3";
            this.excelUploadToolStripMenuItem3.Text = "Upload from Excel";
            // 
            // toExcelToolStripMenuItem2
            // 
            this.toExcelToolStripMenuItem2.Name = "toExcelToolStripMenuItem2";
            this.toExcelToolStripMenuItem2.Text = "Export to Excel";
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.excelUploadToolStripMenuItem3, this.toExcelToolStripMenuItem2 });
            this.menuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem3 });
            this.tableLayoutPanel8.Controls.Add(this.menuStrip4, 0, 0);
            // 
            // gridControlLossRate
            // 
            this.gridControlLossRate.Name = "gridControlLossRate";
            this.gridControlLossRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlLossRate.MainView = this.gridViewLossRate;
            this.gridControlLossRate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewLossRate });
            this.gridViewLossRate.GridControl = this.gridControlLossRate;
            this.gridViewLossRate.Name = "gridViewLossRate";
            this.tableLayoutPanel8.Controls.Add(this.gridControlLossRate, 0, 1);
            this.groupControlLossRate.Controls.Add(this.tableLayoutPanel8);
            this.tableLayoutPanel5.Controls.Add(this.groupControlLossRate, 0, 0);
            // 
            // groupControlScrapRate
            // 
            this.groupControlScrapRate.Name = "groupControlScrapRate";
            this.groupControlScrapRate.Text = "Scrap rate";
            this.groupControlScrapRate.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip6
            // 
            this.menuStrip6.Name = "menuStrip6";
            this.menuStrip6.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "Excel";
            // 
            // excelUploadToolStripMenuItem5
            // 
            this.excelUploadToolStripMenuItem5.Name = "excelUploadToolStripMenuItem5";
            this.excelUploadToolStripMenuItem5.Text = "Upload from Excel";
            // 
            // toExcelToolStripMenuItem4
            // 
            this.toExcelToolStripMenuItem4.Name = "toExcelToolStripMenuItem4";
            this.toExcelToolStripMenuItem4.Text = "Export to Excel";
            this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.excelUploadToolStripMenuItem5, this.toExcelToolStripMenuItem4 });
            this.menuStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem5 });
            this.tableLayoutPanel9.Controls.Add(this.menuStrip6, 0, 0);
            // 
            // gridControlScrapRate
            // 
            this.gridControlScrapRate.Name = "gridControlScrapRate";
            this.gridControlScrapRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlScrapRate.MainView = this.gridViewScrapRate;
            this.gridControlScrapRate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewScrapRate });
            this.gridViewScrapRate.GridControl = this.gridControlScrapRate;
            this.gridViewScrapRate.Name = "gridViewScrapRate";
            this.tableLayoutPanel9.Controls.Add(this.gridControlScrapRate, 0, 1);
            this.groupControlScrapRate.Controls.Add(this.tableLayoutPanel9);
            this.tableLayoutPanel5.Controls.Add(this.groupControlScrapRate, 1, 0);
            // 
            // groupControlTwistSldManagement
            // 
            this.groupControlTwistSldManagement.Name = "groupControlTwistSldManagement";
            this.groupControlTwistSldManagement.Text = "Twist / shield management";
            this.groupControlTwistSldManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip5
            // 
            this.menuStrip5.Name = "menuStrip5";
            this.menuStrip5.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "Excel";
            // 
            // excelUploadToolStripMenuItem4
            // 
            this.excelUploadToolStripMenuItem4.Name = "excelUploadToolStripMenuItem4";
            this.excelUploadToolStripMenuItem4.Text = "Upload from Excel";
            // 
            // toExcelToolStripMenuItem3
            // 
            this.toExcelToolStripMenuItem3.Name = "toExcelToolStripMenuItem3";
            this.toExcelToolStripMenuItem3.Text = "Export to Excel";
            this.toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.excelUploadToolStripMenuItem4, this.toExcelToolStripMenuItem3 });
            this.menuStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem4 });
            this.tableLayoutPanel1.Controls.Add(this.menuStrip5, 0, 0);
            // 
            // gridControlTwistSldManagement
            // 
            this.gridControlTwistSldManagement.Name = "gridControlTwistSldManagement";
            this.gridControlTwistSldManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlTwistSldManagement.MainView = this.gridViewTwistSldManagement;
            this.gridControlTwistSldManagement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewTwistSldManagement });
            this.gridViewTwistSldManagement.GridControl = this.gridControlTwistSldManagement;
            this.gridViewTwistSldManagement.Name = "gridViewTwistSldManagement";
            this.tableLayoutPanel1.Controls.Add(this.gridControlTwistSldManagement, 0, 1);
            this.groupControlTwistSldManagement.Controls.Add(this.tableLayoutPanel1);
            this.tableLayoutPanel5.Controls.Add(this.groupControlTwistSldManagement, 0, 1);
            // 
            // groupControlEtcCostManagementRate
            // 
            this.groupControlEtcCostManagementRate.Name = "groupControlEtcCostManagementRate";
            this.groupControlEtcCostManagementRate.Text = "Other cost management rate";
            this.groupControlEtcCostManagementRate.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // menuStrip7
            // 
            this.menuStrip7.Name = "menuStrip7";
            this.menuStrip7.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Text = "Excel";
            // 
            // excelUploadToolStripMenuItem6
            // 
            this.excelUploadToolStripMenuItem6.Name = "excelUploadToolStripMenuItem6";
            this.excelUploadToolStripMenuItem6.Text = "Upload from Excel";
            // 
            // toExcelToolStripMenuItem5
            // 
            this.toExcelToolStripMenuItem5.Name = "toExcelToolStripMenuItem5";
            this.toExcelToolStripMenuItem5.Text = "Export to Excel";
            this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.excelUploadToolStripMenuItem6, this.toExcelToolStripMenuItem5 });
            this.menuStrip7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem6 });
            this.tableLayoutPanel3.Controls.Add(this.menuStrip7, 0, 0);
            // 
            // gridControlEtcCostManagementRate
            // 
            this.gridControlEtcCostManagementRate.Name = "gridControlEtcCostManagementRate";
            this.gridControlEtcCostManagementRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlEtcCostManagementRate.MainView = this.gridViewEtcCostManagementRate;
            this.gridControlEtcCostManagementRate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewEtcCostManagementRate });
            this.gridViewEtcCostManagementRate.GridControl = this.gridControlEtcCostManagementRate;
            this.gridViewEtcCostManagementRate.Name = "gridViewEtcCostManagementRate";
            this.tableLayoutPanel3.Controls.Add(this.gridControlEtcCostManagementRate, 0, 1);
            this.groupControlEtcCostManagementRate.Controls.Add(this.tableLayoutPanel3);
            this.tableLayoutPanel5.Controls.Add(this.groupControlEtcCostManagementRate, 1, 1);
            this.xtraTabPageRev.Controls.Add(this.tableLayoutPanel5);
            // 
            // xtraTabPageProcessingCost
            // 
            this.xtraTabPageProcessingCost.Name = "xtraTabPageProcessingCost";
            this.xtraTabPageProcessingCost.Text = "Processing Cost";
            // 
            // groupControlProcessingCost
            // 
            this.groupControlProcessingCost.Name = "groupControlProcessingCost";
            this.groupControlProcessingCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlProcessingCost.Text = "Processing cost by revision";
            // 
            // xtraTabControlProcessingCost
            // 
            this.xtraTabControlProcessingCost.Name = "xtraTabControlProcessingCost";
            this.xtraTabControlProcessingCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControlProcessingCost.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {  });
            this.groupControlProcessingCost.Controls.Add(this.xtraTabControlProcessingCost);
            // 
            // menuStrip8
            // 
            this.menuStrip8.Name = "menuStrip8";
            this.menuStrip8.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Text = "Excel";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Text = "Upload from Excel";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Text = "Export to Excel";
            this.toolStripMenuItem7.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem8, this.toolStripMenuItem9 });
            this.menuStrip8.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem7 });
            this.groupControlProcessingCost.Controls.Add(this.menuStrip8);
            this.xtraTabPageProcessingCost.Controls.Add(this.groupControlProcessingCost);
            // 
            // xtraTabPageCopperCost
            // 
            this.xtraTabPageCopperCost.Name = "xtraTabPageCopperCost";
            this.xtraTabPageCopperCost.Text = "Wire Prices";
            // 
            // groupControlWireCost
            // 
            this.groupControlWireCost.Name = "groupControlWireCost";
            this.groupControlWireCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlWireCost.Text = "Wire (copper) prices";
            // 
            // gridControlWireCost
            // 
            this.gridControlWireCost.Name = "gridControlWireCost";
            this.gridControlWireCost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlWireCost.MainView = this.gridViewWireCost;
            this.gridControlWireCost.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewWireCost });
            this.gridViewWireCost.GridControl = this.gridControlWireCost;
            this.gridViewWireCost.Name = "gridViewWireCost";
            this.groupControlWireCost.Controls.Add(this.gridControlWireCost);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // 전선가격ToolStripMenuItem
            // 
            this.전선가격ToolStripMenuItem.Name = "전선가격ToolStripMenuItem";
            this.전선가격ToolStripMenuItem.Text = "Wire price";
            // 
            // excelUploadToolStripMenuItem
            // 
            this.excelUploadToolStripMenuItem.Name = "excelUploadToolStripMenuItem";
            this.excelUploadToolStripMenuItem.Text = "Upload from Excel";
            // 
            // toExcelToolStripMenuItem6
            // 
            this.toExcelToolStripMenuItem6.Name = "toExcelToolStripMenuItem6";
            this.toExcelToolStripMenuItem6.Text = "Export to Excel";
            // 
            // 전선가격추가ToolStripMenuItem
            // 
            this.전선가격추가ToolStripMenuItem.Name = "전선가격추가ToolStripMenuItem";
            this.전선가격추가ToolStripMenuItem.Text = "Add wire price";
            // 
            // 전선가격삭제ToolStripMenuItem
            // 
            this.전선가격삭제ToolStripMenuItem.Name = "전선가격삭제ToolStripMenuItem";
            this.전선가격삭제ToolStripMenuItem.Text = "Remove wire price";
            this.전선가격ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.excelUploadToolStripMenuItem, this.toExcelToolStripMenuItem6, this.전선가격추가ToolStripMenuItem, this.전선가격삭제ToolStripMenuItem });
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.전선가격ToolStripMenuItem });
            this.groupControlWireCost.Controls.Add(this.menuStrip1);
            this.xtraTabPageCopperCost.Controls.Add(this.groupControlWireCost);
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPageWage, this.xtraTabPageRev, this.xtraTabPageProcessingCost, this.xtraTabPageCopperCost });
            this.excelUploadToolStripMenuItem1.Click += this.excelUploadToolStripMenuItem1_Click;
            this.excelUploadToolStripMenuItem2.Click += this.excelUploadToolStripMenuItem2_Click;
            this.excelUploadToolStripMenuItem3.Click += this.excelUploadToolStripMenuItem3_Click;
            this.excelUploadToolStripMenuItem4.Click += this.excelUploadToolStripMenuItem4_Click;
            this.excelUploadToolStripMenuItem5.Click += this.excelUploadToolStripMenuItem5_Click;
            this.excelUploadToolStripMenuItem6.Click += this.excelUploadToolStripMenuItem6_Click;
            this.excelUploadToolStripMenuItem.Click += this.excelUploadToolStripMenuItem_Click;
            this.gridControlRates.MouseClick += this.gridControlRates_MouseClick;
            this.gridControlWageRate.MouseClick += this.gridControlWageRate_MouseClick;
            this.gridViewEtcCostManagementRate.CustomDrawRowIndicator += this.gridViewEtcCostManagementRate_CustomDrawRowIndicator;
            this.gridViewLdcRate.CustomDrawRowIndicator += this.gridViewLdcRate_CustomDrawRowIndicator;
            this.gridViewLossRate.CustomDrawRowIndicator += this.gridViewLossRate_CustomDrawRowIndicator;
            this.gridViewRates.CustomDrawRowIndicator += this.gridViewRates_CustomDrawRowIndicator;
            this.gridViewScrapRate.CustomDrawRowIndicator += this.gridViewScrapRate_CustomDrawRowIndicator;
            this.gridViewTwistSldManagement.CustomDrawRowIndicator += this.gridViewTwistSldManagement_CustomDrawRowIndicator;
            this.gridViewWageRate.CustomDrawRowIndicator += this.gridViewWageRate_CustomDrawRowIndicator;
            this.gridViewWireCost.CustomDrawRowIndicator += this.gridViewWireCost_CustomDrawRowIndicator;
            this.panel2.MouseEnter += this.panel2_MouseEnter;
            this.panel4.MouseEnter += this.panel4_MouseEnter;
            this.simpleButtonAddRev.Click += this.simpleButtonAddRev_Click;
            this.simpleButtonAddYear.Click += this.simpleButtonAddYear_Click;
            this.simpleButtonOpenFolder.Click += this.simpleButtonOpenFolder_Click;
            this.simpleButtonRemoveRev.Click += this.simpleButtonRemoveRev_Click;
            this.simpleButtonRemoveYear.Click += this.simpleButtonRemoveYear_Click;
            this.simpleButtonSaveDB.Click += this.simpleButtonSaveDB_Click;
            this.toExcelToolStripMenuItem1.Click += this.toExcelToolStripMenuItem1_Click;
            this.toExcelToolStripMenuItem2.Click += this.toExcelToolStripMenuItem2_Click;
            this.toExcelToolStripMenuItem3.Click += this.toExcelToolStripMenuItem3_Click;
            this.toExcelToolStripMenuItem4.Click += this.toExcelToolStripMenuItem4_Click;
            this.toExcelToolStripMenuItem5.Click += this.toExcelToolStripMenuItem5_Click;
            this.toExcelToolStripMenuItem6.Click += this.toExcelToolStripMenuItem6_Click;
            this.toExcelToolStripMenuItem.Click += this.toExcelToolStripMenuItem_Click;
            this.toolStripMenuItem11.Click += this.toolStripMenuItem11_Click;
            this.toolStripMenuItem12.Click += this.toolStripMenuItem12_Click;
            this.toolStripMenuItem14.Click += this.toolStripMenuItem14_Click;
            this.toolStripMenuItem15.Click += this.toolStripMenuItem15_Click;
            this.toolStripMenuItem8.Click += this.toolStripMenuItem8_Click;
            this.toolStripMenuItem9.Click += this.toolStripMenuItem9_Click;
            this.전선가격삭제ToolStripMenuItem.Click += this.전선가격삭제ToolStripMenuItem_Click;
            this.전선가격추가ToolStripMenuItem.Click += this.전선가격추가ToolStripMenuItem_Click;
            // 
            // CostRateSettingPanel
            // 
            this.Size = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "CostRateSettingPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
