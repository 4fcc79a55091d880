namespace CADVizorSetting.Module
{
    partial class PnlLicenseMgr
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlLicenseMgr));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.layoutCtrl = new DevExpress.XtraLayout.LayoutControl();
            this.dateTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.enddate = new DevExpress.XtraEditors.DateEdit();
            this.periodCe = new DevExpress.XtraEditors.CheckEdit();
            this.startdate = new DevExpress.XtraEditors.DateEdit();
            this.libraryPricePolicy = new DevExpress.XtraEditors.RadioGroup();
            this.symbolPricePolicy = new DevExpress.XtraEditors.RadioGroup();
            this.logicPricePolicy = new DevExpress.XtraEditors.RadioGroup();
            this.mfgPricePolicy = new DevExpress.XtraEditors.RadioGroup();
            this.teSymbolCnt = new DevExpress.XtraEditors.TextEdit();
            this.teMFGCnt = new DevExpress.XtraEditors.TextEdit();
            this.telogicCnt = new DevExpress.XtraEditors.TextEdit();
            this.telibCnt = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLibrary = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLogic = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciMFG = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciSymbol = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.gcDomain = new DevExpress.XtraGrid.GridControl();
            this.gvDomain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCtrl)).BeginInit();
            this.layoutCtrl.SuspendLayout();
            this.dateTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enddate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enddate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodCe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startdate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.libraryPricePolicy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolPricePolicy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicPricePolicy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mfgPricePolicy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSymbolCnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMFGCnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.telogicCnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.telibCnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLibrary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLogic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMFG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDomain)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelControl3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gcDomain, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.layoutCtrl);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // layoutCtrl
            // 
            this.layoutCtrl.Controls.Add(this.dateTableLayout);
            this.layoutCtrl.Controls.Add(this.libraryPricePolicy);
            this.layoutCtrl.Controls.Add(this.symbolPricePolicy);
            this.layoutCtrl.Controls.Add(this.logicPricePolicy);
            this.layoutCtrl.Controls.Add(this.mfgPricePolicy);
            this.layoutCtrl.Controls.Add(this.teSymbolCnt);
            this.layoutCtrl.Controls.Add(this.teMFGCnt);
            this.layoutCtrl.Controls.Add(this.telogicCnt);
            this.layoutCtrl.Controls.Add(this.telibCnt);
            resources.ApplyResources(this.layoutCtrl, "layoutCtrl");
            this.layoutCtrl.Name = "layoutCtrl";
            this.layoutCtrl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(846, 213, 250, 350);
            this.layoutCtrl.Root = this.layoutControlGroup1;
            // 
            // dateTableLayout
            // 
            resources.ApplyResources(this.dateTableLayout, "dateTableLayout");
            this.dateTableLayout.Controls.Add(this.labelControl1, 2, 0);
            this.dateTableLayout.Controls.Add(this.enddate, 3, 0);
            this.dateTableLayout.Controls.Add(this.periodCe, 0, 0);
            this.dateTableLayout.Controls.Add(this.startdate, 1, 0);
            this.dateTableLayout.Name = "dateTableLayout";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // enddate
            // 
            resources.ApplyResources(this.enddate, "enddate");
            this.enddate.Name = "enddate";
            this.enddate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("enddate.Properties.Buttons"))))});
            this.enddate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("enddate.Properties.CalendarTimeProperties.Buttons"))))});
            this.enddate.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Vista;
            this.enddate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.enddate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.enddate.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.enddate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.enddate.Properties.Mask.EditMask = resources.GetString("enddate.Properties.Mask.EditMask");
            this.enddate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            // 
            // periodCe
            // 
            resources.ApplyResources(this.periodCe, "periodCe");
            this.periodCe.Name = "periodCe";
            this.periodCe.Properties.Caption = resources.GetString("periodCe.Properties.Caption");
            this.periodCe.CheckStateChanged += new System.EventHandler(this.periodCe_CheckStateChanged);
            // 
            // startdate
            // 
            resources.ApplyResources(this.startdate, "startdate");
            this.startdate.Name = "startdate";
            this.startdate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("startdate.Properties.Buttons"))))});
            this.startdate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("startdate.Properties.CalendarTimeProperties.Buttons"))))});
            this.startdate.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Vista;
            this.startdate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.startdate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.startdate.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.startdate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.startdate.Properties.Mask.EditMask = resources.GetString("startdate.Properties.Mask.EditMask");
            this.startdate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            // 
            // libraryPricePolicy
            // 
            resources.ApplyResources(this.libraryPricePolicy, "libraryPricePolicy");
            this.libraryPricePolicy.Name = "libraryPricePolicy";
            this.libraryPricePolicy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("libraryPricePolicy.Properties.Items"), resources.GetString("libraryPricePolicy.Properties.Items1"), ((bool)(resources.GetObject("libraryPricePolicy.Properties.Items2"))), resources.GetString("libraryPricePolicy.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("libraryPricePolicy.Properties.Items4"), resources.GetString("libraryPricePolicy.Properties.Items5"), ((bool)(resources.GetObject("libraryPricePolicy.Properties.Items6"))), resources.GetString("libraryPricePolicy.Properties.Items7"))});
            this.libraryPricePolicy.StyleController = this.layoutCtrl;
            // 
            // symbolPricePolicy
            // 
            resources.ApplyResources(this.symbolPricePolicy, "symbolPricePolicy");
            this.symbolPricePolicy.Name = "symbolPricePolicy";
            this.symbolPricePolicy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("symbolPricePolicy.Properties.Items"), resources.GetString("symbolPricePolicy.Properties.Items1"), ((bool)(resources.GetObject("symbolPricePolicy.Properties.Items2"))), resources.GetString("symbolPricePolicy.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("symbolPricePolicy.Properties.Items4"), resources.GetString("symbolPricePolicy.Properties.Items5"), ((bool)(resources.GetObject("symbolPricePolicy.Properties.Items6"))), resources.GetString("symbolPricePolicy.Properties.Items7"))});
            this.symbolPricePolicy.StyleController = this.layoutCtrl;
            // 
            // logicPricePolicy
            // 
            resources.ApplyResources(this.logicPricePolicy, "logicPricePolicy");
            this.logicPricePolicy.Name = "logicPricePolicy";
            this.logicPricePolicy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("logicPricePolicy.Properties.Items"), resources.GetString("logicPricePolicy.Properties.Items1"), ((bool)(resources.GetObject("logicPricePolicy.Properties.Items2"))), resources.GetString("logicPricePolicy.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("logicPricePolicy.Properties.Items4"), resources.GetString("logicPricePolicy.Properties.Items5"), ((bool)(resources.GetObject("logicPricePolicy.Properties.Items6"))), resources.GetString("logicPricePolicy.Properties.Items7"))});
            this.logicPricePolicy.StyleController = this.layoutCtrl;
            // 
            // mfgPricePolicy
            // 
            resources.ApplyResources(this.mfgPricePolicy, "mfgPricePolicy");
            this.mfgPricePolicy.Name = "mfgPricePolicy";
            this.mfgPricePolicy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("mfgPricePolicy.Properties.Items"), resources.GetString("mfgPricePolicy.Properties.Items1"), ((bool)(resources.GetObject("mfgPricePolicy.Properties.Items2"))), resources.GetString("mfgPricePolicy.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("mfgPricePolicy.Properties.Items4"), resources.GetString("mfgPricePolicy.Properties.Items5"), ((bool)(resources.GetObject("mfgPricePolicy.Properties.Items6"))), resources.GetString("mfgPricePolicy.Properties.Items7"))});
            this.mfgPricePolicy.StyleController = this.layoutCtrl;
            // 
            // teSymbolCnt
            // 
            resources.ApplyResources(this.teSymbolCnt, "teSymbolCnt");
            this.teSymbolCnt.Name = "teSymbolCnt";
            this.teSymbolCnt.Properties.Mask.EditMask = resources.GetString("teSymbolCnt.Properties.Mask.EditMask");
            this.teSymbolCnt.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teSymbolCnt.Properties.Mask.MaskType")));
            this.teSymbolCnt.StyleController = this.layoutCtrl;
            // 
            // teMFGCnt
            // 
            resources.ApplyResources(this.teMFGCnt, "teMFGCnt");
            this.teMFGCnt.Name = "teMFGCnt";
            this.teMFGCnt.Properties.Mask.EditMask = resources.GetString("teMFGCnt.Properties.Mask.EditMask");
            this.teMFGCnt.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teMFGCnt.Properties.Mask.MaskType")));
            this.teMFGCnt.StyleController = this.layoutCtrl;
            // 
            // telogicCnt
            // 
            resources.ApplyResources(this.telogicCnt, "telogicCnt");
            this.telogicCnt.Name = "telogicCnt";
            this.telogicCnt.Properties.Mask.EditMask = resources.GetString("telogicCnt.Properties.Mask.EditMask");
            this.telogicCnt.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("telogicCnt.Properties.Mask.MaskType")));
            this.telogicCnt.StyleController = this.layoutCtrl;
            // 
            // telibCnt
            // 
            resources.ApplyResources(this.telibCnt, "telibCnt");
            this.telibCnt.Name = "telibCnt";
            this.telibCnt.Properties.Mask.EditMask = resources.GetString("telibCnt.Properties.Mask.EditMask");
            this.telibCnt.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("telibCnt.Properties.Mask.MaskType")));
            this.telibCnt.StyleController = this.layoutCtrl;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLibrary,
            this.lciLogic,
            this.lciMFG,
            this.emptySpaceItem1,
            this.lciSymbol,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem1,
            this.emptySpaceItem3});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(783, 624);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciLibrary
            // 
            this.lciLibrary.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciLibrary.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lciLibrary.Control = this.telibCnt;
            resources.ApplyResources(this.lciLibrary, "lciLibrary");
            this.lciLibrary.Location = new System.Drawing.Point(0, 44);
            this.lciLibrary.Name = "lciLibrary";
            this.lciLibrary.Size = new System.Drawing.Size(304, 29);
            this.lciLibrary.TextSize = new System.Drawing.Size(56, 14);
            // 
            // lciLogic
            // 
            this.lciLogic.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciLogic.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lciLogic.Control = this.telogicCnt;
            resources.ApplyResources(this.lciLogic, "lciLogic");
            this.lciLogic.Location = new System.Drawing.Point(0, 102);
            this.lciLogic.Name = "lciLogic";
            this.lciLogic.Size = new System.Drawing.Size(304, 29);
            this.lciLogic.TextSize = new System.Drawing.Size(56, 14);
            // 
            // lciMFG
            // 
            this.lciMFG.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciMFG.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lciMFG.Control = this.teMFGCnt;
            resources.ApplyResources(this.lciMFG, "lciMFG");
            this.lciMFG.Location = new System.Drawing.Point(0, 131);
            this.lciMFG.Name = "lciMFG";
            this.lciMFG.Size = new System.Drawing.Size(304, 29);
            this.lciMFG.TextSize = new System.Drawing.Size(56, 14);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 160);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(763, 444);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciSymbol
            // 
            this.lciSymbol.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lciSymbol.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lciSymbol.Control = this.teSymbolCnt;
            resources.ApplyResources(this.lciSymbol, "lciSymbol");
            this.lciSymbol.Location = new System.Drawing.Point(0, 73);
            this.lciSymbol.Name = "lciSymbol";
            this.lciSymbol.Size = new System.Drawing.Size(304, 29);
            this.lciSymbol.TextSize = new System.Drawing.Size(56, 14);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.mfgPricePolicy;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(304, 131);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(459, 29);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(56, 14);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.logicPricePolicy;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(304, 102);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(459, 29);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(56, 14);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.symbolPricePolicy;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(304, 73);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(459, 29);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(56, 14);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.libraryPricePolicy;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(304, 44);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(459, 29);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(56, 14);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.dateTableLayout;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 10);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(763, 34);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(763, 10);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // gcDomain
            // 
            resources.ApplyResources(this.gcDomain, "gcDomain");
            this.gcDomain.MainView = this.gvDomain;
            this.gcDomain.Name = "gcDomain";
            this.gcDomain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDomain});
            // 
            // gvDomain
            // 
            this.gvDomain.GridControl = this.gcDomain;
            this.gvDomain.Name = "gvDomain";
            this.gvDomain.OptionsBehavior.Editable = false;
            this.gvDomain.OptionsView.ShowGroupPanel = false;
            // 
            // PnlLicenseMgr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PnlLicenseMgr";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutCtrl)).EndInit();
            this.layoutCtrl.ResumeLayout(false);
            this.dateTableLayout.ResumeLayout(false);
            this.dateTableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enddate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enddate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodCe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startdate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.libraryPricePolicy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.symbolPricePolicy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logicPricePolicy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mfgPricePolicy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSymbolCnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMFGCnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.telogicCnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.telibCnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLibrary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLogic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciMFG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDomain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraGrid.GridControl gcDomain;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDomain;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit periodCe;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraLayout.LayoutControl layoutCtrl;
        private DevExpress.XtraEditors.TextEdit teSymbolCnt;
        private DevExpress.XtraEditors.TextEdit teMFGCnt;
        private DevExpress.XtraEditors.TextEdit telogicCnt;
        private DevExpress.XtraEditors.TextEdit telibCnt;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lciLibrary;
        private DevExpress.XtraLayout.LayoutControlItem lciLogic;
        private DevExpress.XtraLayout.LayoutControlItem lciMFG;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciSymbol;
        private DevExpress.XtraEditors.DateEdit enddate;
        private DevExpress.XtraEditors.DateEdit startdate;
        private DevExpress.XtraEditors.RadioGroup libraryPricePolicy;
        private DevExpress.XtraEditors.RadioGroup symbolPricePolicy;
        private DevExpress.XtraEditors.RadioGroup logicPricePolicy;
        private DevExpress.XtraEditors.RadioGroup mfgPricePolicy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private System.Windows.Forms.TableLayoutPanel dateTableLayout;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    }
}
