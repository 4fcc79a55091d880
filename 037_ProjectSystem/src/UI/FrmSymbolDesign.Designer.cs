namespace ProjectSystem.UI
{
    partial class FrmSymbolDesign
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSymbolDesign));
            this.pce_library = new DevExpress.XtraEditors.PopupContainerEdit();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cb_cetegory = new System.Windows.Forms.ComboBox();
            this.cb_viewType = new System.Windows.Forms.ComboBox();
            this.seGridStep = new DevExpress.XtraEditors.SpinEdit();
            this.cb_selectedLib = new System.Windows.Forms.ComboBox();
            this.sb_deleteLib = new DevExpress.XtraEditors.SimpleButton();
            this.tePortrait = new DevExpress.XtraEditors.TextEdit();
            this.teLandscape = new DevExpress.XtraEditors.TextEdit();
            this.te_rev = new DevExpress.XtraEditors.TextEdit();
            this.te_cavityNo = new DevExpress.XtraEditors.TextEdit();
            this.te_name = new DevExpress.XtraEditors.TextEdit();
            this.te_customerNo = new DevExpress.XtraEditors.TextEdit();
            this.te_seires = new DevExpress.XtraEditors.TextEdit();
            this.te_manufacturer = new DevExpress.XtraEditors.TextEdit();
            this.te_partNumber = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcg_detailInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lci_partNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_partName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_internalNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_cavityNo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_rev = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_manufacturer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pce_library.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seGridStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePortrait.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLandscape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_rev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_cavityNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_customerNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_seires.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_manufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_partNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_detailInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_partNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_partName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_internalNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_cavityNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_rev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_manufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pce_library
            // 
            resources.ApplyResources(this.pce_library, "pce_library");
            this.pce_library.Name = "pce_library";
            this.pce_library.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("pce_library.Properties.Buttons"))))});
            this.pce_library.StyleController = this.layoutControl1;
            this.pce_library.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_partnumber_KeyDown);
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Controls.Add(this.cb_cetegory);
            this.layoutControl1.Controls.Add(this.cb_viewType);
            this.layoutControl1.Controls.Add(this.seGridStep);
            this.layoutControl1.Controls.Add(this.cb_selectedLib);
            this.layoutControl1.Controls.Add(this.sb_deleteLib);
            this.layoutControl1.Controls.Add(this.tePortrait);
            this.layoutControl1.Controls.Add(this.teLandscape);
            this.layoutControl1.Controls.Add(this.te_rev);
            this.layoutControl1.Controls.Add(this.te_cavityNo);
            this.layoutControl1.Controls.Add(this.te_name);
            this.layoutControl1.Controls.Add(this.te_customerNo);
            this.layoutControl1.Controls.Add(this.pce_library);
            this.layoutControl1.Controls.Add(this.te_seires);
            this.layoutControl1.Controls.Add(this.te_manufacturer);
            this.layoutControl1.Controls.Add(this.te_partNumber);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(654, 188, 524, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // cb_cetegory
            // 
            resources.ApplyResources(this.cb_cetegory, "cb_cetegory");
            this.cb_cetegory.FormattingEnabled = true;
            this.cb_cetegory.Name = "cb_cetegory";
            // 
            // cb_viewType
            // 
            resources.ApplyResources(this.cb_viewType, "cb_viewType");
            this.cb_viewType.FormattingEnabled = true;
            this.cb_viewType.Name = "cb_viewType";
            // 
            // seGridStep
            // 
            resources.ApplyResources(this.seGridStep, "seGridStep");
            this.seGridStep.Name = "seGridStep";
            this.seGridStep.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seGridStep.Properties.Buttons"))))});
            this.seGridStep.Properties.Mask.EditMask = resources.GetString("seGridStep.Properties.Mask.EditMask");
            this.seGridStep.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seGridStep.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seGridStep.StyleController = this.layoutControl1;
            // 
            // cb_selectedLib
            // 
            resources.ApplyResources(this.cb_selectedLib, "cb_selectedLib");
            this.cb_selectedLib.FormattingEnabled = true;
            this.cb_selectedLib.Name = "cb_selectedLib";
            this.cb_selectedLib.SelectedIndexChanged += new System.EventHandler(this.cb_selectedLib_SelectedIndexChanged);
            // 
            // sb_deleteLib
            // 
            resources.ApplyResources(this.sb_deleteLib, "sb_deleteLib");
            this.sb_deleteLib.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("sb_deleteLib.ImageOptions.Image")));
            this.sb_deleteLib.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.sb_deleteLib.Name = "sb_deleteLib";
            this.sb_deleteLib.StyleController = this.layoutControl1;
            this.sb_deleteLib.Click += new System.EventHandler(this.sb_deleteLib_Click);
            // 
            // tePortrait
            // 
            resources.ApplyResources(this.tePortrait, "tePortrait");
            this.tePortrait.Name = "tePortrait";
            this.tePortrait.Properties.Appearance.Options.UseTextOptions = true;
            this.tePortrait.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tePortrait.Properties.Mask.EditMask = resources.GetString("tePortrait.Properties.Mask.EditMask");
            this.tePortrait.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tePortrait.Properties.Mask.MaskType")));
            this.tePortrait.StyleController = this.layoutControl1;
            // 
            // teLandscape
            // 
            resources.ApplyResources(this.teLandscape, "teLandscape");
            this.teLandscape.Name = "teLandscape";
            this.teLandscape.Properties.Appearance.Options.UseTextOptions = true;
            this.teLandscape.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.teLandscape.Properties.Mask.EditMask = resources.GetString("teLandscape.Properties.Mask.EditMask");
            this.teLandscape.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teLandscape.Properties.Mask.MaskType")));
            this.teLandscape.StyleController = this.layoutControl1;
            // 
            // te_rev
            // 
            resources.ApplyResources(this.te_rev, "te_rev");
            this.te_rev.Name = "te_rev";
            this.te_rev.StyleController = this.layoutControl1;
            // 
            // te_cavityNo
            // 
            resources.ApplyResources(this.te_cavityNo, "te_cavityNo");
            this.te_cavityNo.Name = "te_cavityNo";
            this.te_cavityNo.StyleController = this.layoutControl1;
            // 
            // te_name
            // 
            resources.ApplyResources(this.te_name, "te_name");
            this.te_name.Name = "te_name";
            this.te_name.StyleController = this.layoutControl1;
            this.te_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.te_name_KeyDown);
            // 
            // te_customerNo
            // 
            resources.ApplyResources(this.te_customerNo, "te_customerNo");
            this.te_customerNo.Name = "te_customerNo";
            this.te_customerNo.StyleController = this.layoutControl1;
            // 
            // te_seires
            // 
            resources.ApplyResources(this.te_seires, "te_seires");
            this.te_seires.Name = "te_seires";
            this.te_seires.StyleController = this.layoutControl1;
            // 
            // te_manufacturer
            // 
            resources.ApplyResources(this.te_manufacturer, "te_manufacturer");
            this.te_manufacturer.Name = "te_manufacturer";
            this.te_manufacturer.StyleController = this.layoutControl1;
            // 
            // te_partNumber
            // 
            resources.ApplyResources(this.te_partNumber, "te_partNumber");
            this.te_partNumber.Name = "te_partNumber";
            this.te_partNumber.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.tabbedControlGroup1,
            this.layoutControlItem7,
            this.layoutControlItem9});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(348, 337);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.te_name;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(328, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(60, 14);
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.pce_library;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(328, 24);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(60, 14);
            // 
            // tabbedControlGroup1
            // 
            resources.ApplyResources(this.tabbedControlGroup1, "tabbedControlGroup1");
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 98);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.lcg_detailInfo;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(328, 219);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcg_detailInfo,
            this.layoutControlGroup2});
            // 
            // lcg_detailInfo
            // 
            resources.ApplyResources(this.lcg_detailInfo, "lcg_detailInfo");
            this.lcg_detailInfo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lci_partNo,
            this.lci_partName,
            this.lci_internalNo,
            this.lci_cavityNo,
            this.lci_rev,
            this.simpleSeparator1,
            this.layoutControlItem8,
            this.layoutControlItem10,
            this.lci_manufacturer});
            this.lcg_detailInfo.Location = new System.Drawing.Point(0, 0);
            this.lcg_detailInfo.Name = "lcg_detailInfo";
            this.lcg_detailInfo.Size = new System.Drawing.Size(304, 172);
            // 
            // lci_partNo
            // 
            resources.ApplyResources(this.lci_partNo, "lci_partNo");
            this.lci_partNo.Control = this.te_partNumber;
            this.lci_partNo.Location = new System.Drawing.Point(0, 26);
            this.lci_partNo.Name = "lci_partNo";
            this.lci_partNo.Size = new System.Drawing.Size(304, 24);
            this.lci_partNo.TextSize = new System.Drawing.Size(60, 14);
            // 
            // lci_partName
            // 
            resources.ApplyResources(this.lci_partName, "lci_partName");
            this.lci_partName.Control = this.te_seires;
            this.lci_partName.Location = new System.Drawing.Point(0, 50);
            this.lci_partName.Name = "lci_partName";
            this.lci_partName.Size = new System.Drawing.Size(304, 24);
            this.lci_partName.TextSize = new System.Drawing.Size(60, 14);
            // 
            // lci_internalNo
            // 
            resources.ApplyResources(this.lci_internalNo, "lci_internalNo");
            this.lci_internalNo.Control = this.te_customerNo;
            this.lci_internalNo.Location = new System.Drawing.Point(0, 74);
            this.lci_internalNo.Name = "lci_internalNo";
            this.lci_internalNo.Size = new System.Drawing.Size(304, 24);
            this.lci_internalNo.TextSize = new System.Drawing.Size(60, 14);
            // 
            // lci_cavityNo
            // 
            resources.ApplyResources(this.lci_cavityNo, "lci_cavityNo");
            this.lci_cavityNo.Control = this.te_cavityNo;
            this.lci_cavityNo.Location = new System.Drawing.Point(0, 122);
            this.lci_cavityNo.Name = "lci_cavityNo";
            this.lci_cavityNo.Size = new System.Drawing.Size(304, 24);
            this.lci_cavityNo.TextSize = new System.Drawing.Size(60, 14);
            // 
            // lci_rev
            // 
            resources.ApplyResources(this.lci_rev, "lci_rev");
            this.lci_rev.Control = this.te_rev;
            this.lci_rev.Location = new System.Drawing.Point(0, 146);
            this.lci_rev.Name = "lci_rev";
            this.lci_rev.Size = new System.Drawing.Size(304, 24);
            this.lci_rev.TextSize = new System.Drawing.Size(60, 14);
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            resources.ApplyResources(this.simpleSeparator1, "simpleSeparator1");
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 170);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(304, 2);
            // 
            // layoutControlItem8
            // 
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Control = this.sb_deleteLib;
            this.layoutControlItem8.Location = new System.Drawing.Point(274, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(30, 26);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Control = this.cb_selectedLib;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(274, 26);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(60, 14);
            // 
            // lci_manufacturer
            // 
            resources.ApplyResources(this.lci_manufacturer, "lci_manufacturer");
            this.lci_manufacturer.Control = this.te_manufacturer;
            this.lci_manufacturer.Location = new System.Drawing.Point(0, 98);
            this.lci_manufacturer.Name = "lci_manufacturer";
            this.lci_manufacturer.Size = new System.Drawing.Size(304, 24);
            this.lci_manufacturer.TextSize = new System.Drawing.Size(60, 14);
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(304, 172);
            // 
            // layoutControlItem4
            // 
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Control = this.teLandscape;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(152, 172);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(60, 14);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem5.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Control = this.tePortrait;
            this.layoutControlItem5.Location = new System.Drawing.Point(152, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(152, 24);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(60, 14);
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Control = this.seGridStep;
            this.layoutControlItem6.Location = new System.Drawing.Point(152, 24);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(152, 148);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(60, 14);
            // 
            // layoutControlItem7
            // 
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Control = this.cb_viewType;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(328, 25);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(60, 14);
            // 
            // layoutControlItem9
            // 
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Control = this.cb_cetegory;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(328, 25);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(60, 14);
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Name = "btn_cancel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.layoutControl1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btn_ok, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_cancel, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // FrmSymbolDesign
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmSymbolDesign";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.pce_library.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seGridStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePortrait.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLandscape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_rev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_cavityNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_customerNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_seires.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_manufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_partNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcg_detailInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_partNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_partName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_internalNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_cavityNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_rev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_manufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PopupContainerEdit pce_library;
        private DevExpress.XtraEditors.SimpleButton btn_ok;
        private DevExpress.XtraEditors.SimpleButton btn_cancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit te_name;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.TextEdit te_rev;
        private DevExpress.XtraEditors.TextEdit te_cavityNo;
        private DevExpress.XtraEditors.TextEdit te_customerNo;
        private DevExpress.XtraEditors.TextEdit te_seires;
        private DevExpress.XtraEditors.TextEdit te_manufacturer;
        private DevExpress.XtraEditors.TextEdit te_partNumber;
        private DevExpress.XtraEditors.TextEdit teLandscape;
        private DevExpress.XtraEditors.TextEdit tePortrait;
        private DevExpress.XtraEditors.SimpleButton sb_deleteLib;
        private System.Windows.Forms.ComboBox cb_selectedLib;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup lcg_detailInfo;
        private DevExpress.XtraLayout.LayoutControlItem lci_partNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_manufacturer;
        private DevExpress.XtraLayout.LayoutControlItem lci_partName;
        private DevExpress.XtraLayout.LayoutControlItem lci_internalNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_cavityNo;
        private DevExpress.XtraLayout.LayoutControlItem lci_rev;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        public DevExpress.XtraEditors.SpinEdit seGridStep;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.Windows.Forms.ComboBox cb_viewType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private System.Windows.Forms.ComboBox cb_cetegory;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
    }
}
