namespace CircuitDesignPresentor.Gui.Report
{
    partial class PnlLogicReport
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

        #region 구성 요소 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlLogicReport));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.companyComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ChkE_SymbolDrawing = new DevExpress.XtraEditors.CheckEdit();
            this.ChkE_OptionList = new DevExpress.XtraEditors.CheckEdit();
            this.ChkE_ElectricDevice = new DevExpress.XtraEditors.CheckEdit();
            this.ChkE_ConnectorList = new DevExpress.XtraEditors.CheckEdit();
            this.ChkE_NetList = new DevExpress.XtraEditors.CheckEdit();
            this.ChkE_WireListWithDevice = new DevExpress.XtraEditors.CheckEdit();
            this.ChkE_WireList = new DevExpress.XtraEditors.CheckEdit();
            this.Lb_Reports = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.Lb_Settings = new DevExpress.XtraEditors.LabelControl();
            this.squareGroup = new DevExpress.XtraEditors.RadioGroup();
            this.sortGroup = new DevExpress.XtraEditors.RadioGroup();
            this.colorGroup = new DevExpress.XtraEditors.RadioGroup();
            this.btn_Report = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.배경 = new DevExpress.XtraLayout.LayoutControlItem();
            this.정렬 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.단면적 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.회사 = new DevExpress.XtraLayout.LayoutControlItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Panel_Options = new DevExpress.XtraEditors.PanelControl();
            this.Panel_DesignRules = new DevExpress.XtraEditors.PanelControl();
            this.btn_RuleCheck = new DevExpress.XtraEditors.SimpleButton();
            this.TreeList_DesignRules = new DevExpress.XtraTreeList.TreeList();
            this.drcColId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.drcColItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Lb_DesingRules = new DevExpress.XtraEditors.LabelControl();
            this.Panel_SelectDesign = new DevExpress.XtraEditors.PanelControl();
            this.btn_BuildList = new DevExpress.XtraEditors.SimpleButton();
            this.TreeList_Designs = new DevExpress.XtraTreeList.TreeList();
            this.dgnColId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dgnColName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Lb_SelectDesign = new DevExpress.XtraEditors.LabelControl();
            this.Panel_BuildList = new DevExpress.XtraEditors.PanelControl();
            this.Cb_project = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Lsb_BuildList = new DevExpress.XtraEditors.ListBoxControl();
            this._ImgList = new System.Windows.Forms.ImageList(this.components);
            this.imgCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.companyComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_SymbolDrawing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_OptionList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_ElectricDevice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_ConnectorList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_NetList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_WireListWithDevice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_WireList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.squareGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sortGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.배경)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.정렬)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.단면적)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.회사)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_Options)).BeginInit();
            this.Panel_Options.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_DesignRules)).BeginInit();
            this.Panel_DesignRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList_DesignRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_SelectDesign)).BeginInit();
            this.Panel_SelectDesign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList_Designs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_BuildList)).BeginInit();
            this.Panel_BuildList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cb_project.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lsb_BuildList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontSizeDelta")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.FontStyleDelta")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.GradientMode")));
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutGroupCaption.Image")));
            this.layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta = ((int)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontSizeDelta")));
            this.layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.FontStyleDelta")));
            this.layoutControl1.Appearance.DisabledLayoutItem.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.GradientMode")));
            this.layoutControl1.Appearance.DisabledLayoutItem.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl1.Appearance.DisabledLayoutItem.Image")));
            this.layoutControl1.Controls.Add(this.companyComboBox);
            this.layoutControl1.Controls.Add(this.ChkE_SymbolDrawing);
            this.layoutControl1.Controls.Add(this.ChkE_OptionList);
            this.layoutControl1.Controls.Add(this.ChkE_ElectricDevice);
            this.layoutControl1.Controls.Add(this.ChkE_ConnectorList);
            this.layoutControl1.Controls.Add(this.ChkE_NetList);
            this.layoutControl1.Controls.Add(this.ChkE_WireListWithDevice);
            this.layoutControl1.Controls.Add(this.ChkE_WireList);
            this.layoutControl1.Controls.Add(this.Lb_Reports);
            this.layoutControl1.Controls.Add(this.labelControl2);
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Controls.Add(this.Lb_Settings);
            this.layoutControl1.Controls.Add(this.squareGroup);
            this.layoutControl1.Controls.Add(this.sortGroup);
            this.layoutControl1.Controls.Add(this.colorGroup);
            this.layoutControl1.Controls.Add(this.btn_Report);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(726, 219, 493, 632);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // companyComboBox
            // 
            resources.ApplyResources(this.companyComboBox, "companyComboBox");
            this.companyComboBox.Name = "companyComboBox";
            this.companyComboBox.Properties.AccessibleDescription = resources.GetString("companyComboBox.Properties.AccessibleDescription");
            this.companyComboBox.Properties.AccessibleName = resources.GetString("companyComboBox.Properties.AccessibleName");
            this.companyComboBox.Properties.AutoHeight = ((bool)(resources.GetObject("companyComboBox.Properties.AutoHeight")));
            this.companyComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("companyComboBox.Properties.Buttons"))))});
            this.companyComboBox.Properties.Items.AddRange(new object[] {
            resources.GetString("companyComboBox.Properties.Items"),
            resources.GetString("companyComboBox.Properties.Items1")});
            this.companyComboBox.Properties.NullValuePrompt = resources.GetString("companyComboBox.Properties.NullValuePrompt");
            this.companyComboBox.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("companyComboBox.Properties.NullValuePromptShowForEmptyValue")));
            this.companyComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.companyComboBox.StyleController = this.layoutControl1;
            // 
            // ChkE_SymbolDrawing
            // 
            resources.ApplyResources(this.ChkE_SymbolDrawing, "ChkE_SymbolDrawing");
            this.ChkE_SymbolDrawing.Name = "ChkE_SymbolDrawing";
            this.ChkE_SymbolDrawing.Properties.AccessibleDescription = resources.GetString("ChkE_SymbolDrawing.Properties.AccessibleDescription");
            this.ChkE_SymbolDrawing.Properties.AccessibleName = resources.GetString("ChkE_SymbolDrawing.Properties.AccessibleName");
            this.ChkE_SymbolDrawing.Properties.AutoHeight = ((bool)(resources.GetObject("ChkE_SymbolDrawing.Properties.AutoHeight")));
            this.ChkE_SymbolDrawing.Properties.Caption = resources.GetString("ChkE_SymbolDrawing.Properties.Caption");
            this.ChkE_SymbolDrawing.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ChkE_SymbolDrawing.Properties.DisplayValueChecked = resources.GetString("ChkE_SymbolDrawing.Properties.DisplayValueChecked");
            this.ChkE_SymbolDrawing.Properties.DisplayValueGrayed = resources.GetString("ChkE_SymbolDrawing.Properties.DisplayValueGrayed");
            this.ChkE_SymbolDrawing.Properties.DisplayValueUnchecked = resources.GetString("ChkE_SymbolDrawing.Properties.DisplayValueUnchecked");
            this.ChkE_SymbolDrawing.Properties.PictureChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_SymbolDrawing.Properties.PictureChecked")));
            this.ChkE_SymbolDrawing.Properties.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_SymbolDrawing.Properties.PictureUnchecked")));
            this.ChkE_SymbolDrawing.StyleController = this.layoutControl1;
            this.ChkE_SymbolDrawing.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
            this.ChkE_SymbolDrawing.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
            // 
            // ChkE_OptionList
            // 
            resources.ApplyResources(this.ChkE_OptionList, "ChkE_OptionList");
            this.ChkE_OptionList.Name = "ChkE_OptionList";
            this.ChkE_OptionList.Properties.AccessibleDescription = resources.GetString("ChkE_OptionList.Properties.AccessibleDescription");
            this.ChkE_OptionList.Properties.AccessibleName = resources.GetString("ChkE_OptionList.Properties.AccessibleName");
            this.ChkE_OptionList.Properties.AutoHeight = ((bool)(resources.GetObject("ChkE_OptionList.Properties.AutoHeight")));
            this.ChkE_OptionList.Properties.Caption = resources.GetString("ChkE_OptionList.Properties.Caption");
            this.ChkE_OptionList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ChkE_OptionList.Properties.DisplayValueChecked = resources.GetString("ChkE_OptionList.Properties.DisplayValueChecked");
            this.ChkE_OptionList.Properties.DisplayValueGrayed = resources.GetString("ChkE_OptionList.Properties.DisplayValueGrayed");
            this.ChkE_OptionList.Properties.DisplayValueUnchecked = resources.GetString("ChkE_OptionList.Properties.DisplayValueUnchecked");
            this.ChkE_OptionList.Properties.PictureChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_OptionList.Properties.PictureChecked")));
            this.ChkE_OptionList.Properties.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_OptionList.Properties.PictureUnchecked")));
            this.ChkE_OptionList.StyleController = this.layoutControl1;
            this.ChkE_OptionList.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
            this.ChkE_OptionList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
            // 
            // ChkE_ElectricDevice
            // 
            resources.ApplyResources(this.ChkE_ElectricDevice, "ChkE_ElectricDevice");
            this.ChkE_ElectricDevice.Name = "ChkE_ElectricDevice";
            this.ChkE_ElectricDevice.Properties.AccessibleDescription = resources.GetString("ChkE_ElectricDevice.Properties.AccessibleDescription");
            this.ChkE_ElectricDevice.Properties.AccessibleName = resources.GetString("ChkE_ElectricDevice.Properties.AccessibleName");
            this.ChkE_ElectricDevice.Properties.AutoHeight = ((bool)(resources.GetObject("ChkE_ElectricDevice.Properties.AutoHeight")));
            this.ChkE_ElectricDevice.Properties.Caption = resources.GetString("ChkE_ElectricDevice.Properties.Caption");
            this.ChkE_ElectricDevice.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ChkE_ElectricDevice.Properties.DisplayValueChecked = resources.GetString("ChkE_ElectricDevice.Properties.DisplayValueChecked");
            this.ChkE_ElectricDevice.Properties.DisplayValueGrayed = resources.GetString("ChkE_ElectricDevice.Properties.DisplayValueGrayed");
            this.ChkE_ElectricDevice.Properties.DisplayValueUnchecked = resources.GetString("ChkE_ElectricDevice.Properties.DisplayValueUnchecked");
            this.ChkE_ElectricDevice.Properties.PictureChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_ElectricDevice.Properties.PictureChecked")));
            this.ChkE_ElectricDevice.Properties.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_ElectricDevice.Properties.PictureUnchecked")));
            this.ChkE_ElectricDevice.StyleController = this.layoutControl1;
            this.ChkE_ElectricDevice.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
            this.ChkE_ElectricDevice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
            // 
            // ChkE_ConnectorList
            // 
            resources.ApplyResources(this.ChkE_ConnectorList, "ChkE_ConnectorList");
            this.ChkE_ConnectorList.Name = "ChkE_ConnectorList";
            this.ChkE_ConnectorList.Properties.AccessibleDescription = resources.GetString("ChkE_ConnectorList.Properties.AccessibleDescription");
            this.ChkE_ConnectorList.Properties.AccessibleName = resources.GetString("ChkE_ConnectorList.Properties.AccessibleName");
            this.ChkE_ConnectorList.Properties.AutoHeight = ((bool)(resources.GetObject("ChkE_ConnectorList.Properties.AutoHeight")));
            this.ChkE_ConnectorList.Properties.Caption = resources.GetString("ChkE_ConnectorList.Properties.Caption");
            this.ChkE_ConnectorList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ChkE_ConnectorList.Properties.DisplayValueChecked = resources.GetString("ChkE_ConnectorList.Properties.DisplayValueChecked");
            this.ChkE_ConnectorList.Properties.DisplayValueGrayed = resources.GetString("ChkE_ConnectorList.Properties.DisplayValueGrayed");
            this.ChkE_ConnectorList.Properties.DisplayValueUnchecked = resources.GetString("ChkE_ConnectorList.Properties.DisplayValueUnchecked");
            this.ChkE_ConnectorList.Properties.PictureChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_ConnectorList.Properties.PictureChecked")));
            this.ChkE_ConnectorList.Properties.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_ConnectorList.Properties.PictureUnchecked")));
            this.ChkE_ConnectorList.StyleController = this.layoutControl1;
            this.ChkE_ConnectorList.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
            this.ChkE_ConnectorList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
            // 
            // ChkE_NetList
            // 
            resources.ApplyResources(this.ChkE_NetList, "ChkE_NetList");
            this.ChkE_NetList.Name = "ChkE_NetList";
            this.ChkE_NetList.Properties.AccessibleDescription = resources.GetString("ChkE_NetList.Properties.AccessibleDescription");
            this.ChkE_NetList.Properties.AccessibleName = resources.GetString("ChkE_NetList.Properties.AccessibleName");
            this.ChkE_NetList.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ChkE_NetList.Properties.Appearance.BackColor")));
            this.ChkE_NetList.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("ChkE_NetList.Properties.Appearance.FontSizeDelta")));
            this.ChkE_NetList.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ChkE_NetList.Properties.Appearance.FontStyleDelta")));
            this.ChkE_NetList.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ChkE_NetList.Properties.Appearance.GradientMode")));
            this.ChkE_NetList.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ChkE_NetList.Properties.Appearance.Image")));
            this.ChkE_NetList.Properties.Appearance.Options.UseBackColor = true;
            this.ChkE_NetList.Properties.AutoHeight = ((bool)(resources.GetObject("ChkE_NetList.Properties.AutoHeight")));
            this.ChkE_NetList.Properties.Caption = resources.GetString("ChkE_NetList.Properties.Caption");
            this.ChkE_NetList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ChkE_NetList.Properties.DisplayValueChecked = resources.GetString("ChkE_NetList.Properties.DisplayValueChecked");
            this.ChkE_NetList.Properties.DisplayValueGrayed = resources.GetString("ChkE_NetList.Properties.DisplayValueGrayed");
            this.ChkE_NetList.Properties.DisplayValueUnchecked = resources.GetString("ChkE_NetList.Properties.DisplayValueUnchecked");
            this.ChkE_NetList.Properties.PictureChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_NetList.Properties.PictureChecked")));
            this.ChkE_NetList.Properties.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_NetList.Properties.PictureUnchecked")));
            this.ChkE_NetList.StyleController = this.layoutControl1;
            this.ChkE_NetList.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
            this.ChkE_NetList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
            // 
            // ChkE_WireListWithDevice
            // 
            resources.ApplyResources(this.ChkE_WireListWithDevice, "ChkE_WireListWithDevice");
            this.ChkE_WireListWithDevice.Name = "ChkE_WireListWithDevice";
            this.ChkE_WireListWithDevice.Properties.AccessibleDescription = resources.GetString("ChkE_WireListWithDevice.Properties.AccessibleDescription");
            this.ChkE_WireListWithDevice.Properties.AccessibleName = resources.GetString("ChkE_WireListWithDevice.Properties.AccessibleName");
            this.ChkE_WireListWithDevice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ChkE_WireListWithDevice.Properties.Appearance.BackColor")));
            this.ChkE_WireListWithDevice.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("ChkE_WireListWithDevice.Properties.Appearance.FontSizeDelta")));
            this.ChkE_WireListWithDevice.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ChkE_WireListWithDevice.Properties.Appearance.FontStyleDelta")));
            this.ChkE_WireListWithDevice.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ChkE_WireListWithDevice.Properties.Appearance.GradientMode")));
            this.ChkE_WireListWithDevice.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ChkE_WireListWithDevice.Properties.Appearance.Image")));
            this.ChkE_WireListWithDevice.Properties.Appearance.Options.UseBackColor = true;
            this.ChkE_WireListWithDevice.Properties.AutoHeight = ((bool)(resources.GetObject("ChkE_WireListWithDevice.Properties.AutoHeight")));
            this.ChkE_WireListWithDevice.Properties.Caption = resources.GetString("ChkE_WireListWithDevice.Properties.Caption");
            this.ChkE_WireListWithDevice.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ChkE_WireListWithDevice.Properties.DisplayValueChecked = resources.GetString("ChkE_WireListWithDevice.Properties.DisplayValueChecked");
            this.ChkE_WireListWithDevice.Properties.DisplayValueGrayed = resources.GetString("ChkE_WireListWithDevice.Properties.DisplayValueGrayed");
            this.ChkE_WireListWithDevice.Properties.DisplayValueUnchecked = resources.GetString("ChkE_WireListWithDevice.Properties.DisplayValueUnchecked");
            this.ChkE_WireListWithDevice.Properties.PictureChecked = ((System.Drawing.Image)(resources.GetObject("ChkE_WireListWithDevice.Properties.PictureChecked")));
            this.ChkE_WireListWithDevice.Properties.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("ChkE_WireListWithDevice.Properties.PictureUnchecked")));
            this.ChkE_WireListWithDevice.StyleController = this.layoutControl1;
            this.ChkE_WireListWithDevice.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
            this.ChkE_WireListWithDevice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
            // 
            // ChkE_WireList
            // 
            resources.ApplyResources(this.ChkE_WireList, "ChkE_WireList");
            this.ChkE_WireList.Name = "ChkE_WireList";
            this.ChkE_WireList.Properties.AccessibleDescription = resources.GetString("ChkE_WireList.Properties.AccessibleDescription");
            this.ChkE_WireList.Properties.AccessibleName = resources.GetString("ChkE_WireList.Properties.AccessibleName");
            this.ChkE_WireList.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ChkE_WireList.Properties.Appearance.BackColor")));
            this.ChkE_WireList.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("ChkE_WireList.Properties.Appearance.FontSizeDelta")));
            this.ChkE_WireList.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ChkE_WireList.Properties.Appearance.FontStyleDelta")));
            this.ChkE_WireList.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ChkE_WireList.Properties.Appearance.GradientMode")));
            this.ChkE_WireList.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ChkE_WireList.Properties.Appearance.Image")));
            this.ChkE_WireList.Properties.Appearance.Options.UseBackColor = true;
            this.ChkE_WireList.Properties.AutoHeight = ((bool)(resources.GetObject("ChkE_WireList.Properties.AutoHeight")));
            this.ChkE_WireList.Properties.Caption = resources.GetString("ChkE_WireList.Properties.Caption");
            this.ChkE_WireList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ChkE_WireList.Properties.DisplayValueChecked = resources.GetString("ChkE_WireList.Properties.DisplayValueChecked");
            this.ChkE_WireList.Properties.DisplayValueGrayed = resources.GetString("ChkE_WireList.Properties.DisplayValueGrayed");
            this.ChkE_WireList.Properties.DisplayValueUnchecked = resources.GetString("ChkE_WireList.Properties.DisplayValueUnchecked");
            this.ChkE_WireList.Properties.PictureChecked = global::CircuitDesignPresentor.Properties.Resources.check_green_36;
            this.ChkE_WireList.Properties.PictureUnchecked = global::CircuitDesignPresentor.Properties.Resources.uncheck_green_36;
            this.ChkE_WireList.StyleController = this.layoutControl1;
            this.ChkE_WireList.MouseLeave += new System.EventHandler(this.CheckEdits_MouseLeave);
            this.ChkE_WireList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckEdits_MouseMove);
            // 
            // Lb_Reports
            // 
            resources.ApplyResources(this.Lb_Reports, "Lb_Reports");
            this.Lb_Reports.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("Lb_Reports.Appearance.DisabledImage")));
            this.Lb_Reports.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Lb_Reports.Appearance.Font")));
            this.Lb_Reports.Appearance.FontSizeDelta = ((int)(resources.GetObject("Lb_Reports.Appearance.FontSizeDelta")));
            this.Lb_Reports.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Lb_Reports.Appearance.FontStyleDelta")));
            this.Lb_Reports.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Lb_Reports.Appearance.GradientMode")));
            this.Lb_Reports.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("Lb_Reports.Appearance.HoverImage")));
            this.Lb_Reports.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("Lb_Reports.Appearance.Image")));
            this.Lb_Reports.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("Lb_Reports.Appearance.PressedImage")));
            this.Lb_Reports.Name = "Lb_Reports";
            this.Lb_Reports.StyleController = this.layoutControl1;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.DisabledImage")));
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl2.Appearance.FontSizeDelta")));
            this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl2.Appearance.FontStyleDelta")));
            this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl2.Appearance.GradientMode")));
            this.labelControl2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.HoverImage")));
            this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
            this.labelControl2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.PressedImage")));
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.StyleController = this.layoutControl1;
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
            this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.StyleController = this.layoutControl1;
            // 
            // Lb_Settings
            // 
            resources.ApplyResources(this.Lb_Settings, "Lb_Settings");
            this.Lb_Settings.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("Lb_Settings.Appearance.DisabledImage")));
            this.Lb_Settings.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Lb_Settings.Appearance.Font")));
            this.Lb_Settings.Appearance.FontSizeDelta = ((int)(resources.GetObject("Lb_Settings.Appearance.FontSizeDelta")));
            this.Lb_Settings.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("Lb_Settings.Appearance.FontStyleDelta")));
            this.Lb_Settings.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Lb_Settings.Appearance.GradientMode")));
            this.Lb_Settings.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("Lb_Settings.Appearance.HoverImage")));
            this.Lb_Settings.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("Lb_Settings.Appearance.Image")));
            this.Lb_Settings.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("Lb_Settings.Appearance.PressedImage")));
            this.Lb_Settings.Name = "Lb_Settings";
            this.Lb_Settings.StyleController = this.layoutControl1;
            // 
            // squareGroup
            // 
            resources.ApplyResources(this.squareGroup, "squareGroup");
            this.squareGroup.Name = "squareGroup";
            this.squareGroup.Properties.AccessibleDescription = resources.GetString("squareGroup.Properties.AccessibleDescription");
            this.squareGroup.Properties.AccessibleName = resources.GetString("squareGroup.Properties.AccessibleName");
            this.squareGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("squareGroup.Properties.Items"), resources.GetString("squareGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("squareGroup.Properties.Items2"), resources.GetString("squareGroup.Properties.Items3"))});
            this.squareGroup.StyleController = this.layoutControl1;
            // 
            // sortGroup
            // 
            resources.ApplyResources(this.sortGroup, "sortGroup");
            this.sortGroup.Name = "sortGroup";
            this.sortGroup.Properties.AccessibleDescription = resources.GetString("sortGroup.Properties.AccessibleDescription");
            this.sortGroup.Properties.AccessibleName = resources.GetString("sortGroup.Properties.AccessibleName");
            this.sortGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("sortGroup.Properties.Items"), resources.GetString("sortGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("sortGroup.Properties.Items2"), resources.GetString("sortGroup.Properties.Items3"))});
            this.sortGroup.StyleController = this.layoutControl1;
            // 
            // colorGroup
            // 
            resources.ApplyResources(this.colorGroup, "colorGroup");
            this.colorGroup.Name = "colorGroup";
            this.colorGroup.Properties.AccessibleDescription = resources.GetString("colorGroup.Properties.AccessibleDescription");
            this.colorGroup.Properties.AccessibleName = resources.GetString("colorGroup.Properties.AccessibleName");
            this.colorGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("colorGroup.Properties.Items"), resources.GetString("colorGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("colorGroup.Properties.Items2"), resources.GetString("colorGroup.Properties.Items3"))});
            this.colorGroup.StyleController = this.layoutControl1;
            // 
            // btn_Report
            // 
            resources.ApplyResources(this.btn_Report, "btn_Report");
            this.btn_Report.Name = "btn_Report";
            this.btn_Report.StyleController = this.layoutControl1;
            this.btn_Report.Click += new System.EventHandler(this.Btn_Report_Click);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.배경,
            this.정렬,
            this.emptySpaceItem4,
            this.layoutControlItem9,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem12,
            this.emptySpaceItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem13,
            this.emptySpaceItem5,
            this.layoutControlItem11,
            this.단면적,
            this.emptySpaceItem1,
            this.회사});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(193, 550);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // 배경
            // 
            resources.ApplyResources(this.배경, "배경");
            this.배경.Control = this.colorGroup;
            this.배경.Location = new System.Drawing.Point(0, 166);
            this.배경.MaxSize = new System.Drawing.Size(0, 29);
            this.배경.MinSize = new System.Drawing.Size(77, 29);
            this.배경.Name = "배경";
            this.배경.Size = new System.Drawing.Size(173, 29);
            this.배경.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.배경.TextSize = new System.Drawing.Size(50, 14);
            // 
            // 정렬
            // 
            resources.ApplyResources(this.정렬, "정렬");
            this.정렬.Control = this.sortGroup;
            this.정렬.Location = new System.Drawing.Point(0, 137);
            this.정렬.MaxSize = new System.Drawing.Size(0, 29);
            this.정렬.MinSize = new System.Drawing.Size(77, 29);
            this.정렬.Name = "정렬";
            this.정렬.Size = new System.Drawing.Size(173, 29);
            this.정렬.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.정렬.TextSize = new System.Drawing.Size(50, 14);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem4, "emptySpaceItem4");
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 109);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(173, 10);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem9
            // 
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Control = this.btn_Report;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 503);
            this.layoutControlItem9.MaxSize = new System.Drawing.Size(0, 27);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(69, 27);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(173, 27);
            this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.Lb_Settings;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(173, 18);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Control = this.labelControl1;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(173, 18);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Control = this.Lb_Reports;
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 205);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(173, 18);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 195);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(173, 10);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.ChkE_WireList;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 223);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(90, 40);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(173, 40);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Control = this.ChkE_WireListWithDevice;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 263);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(90, 40);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(173, 40);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Control = this.ChkE_NetList;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 303);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(90, 40);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(173, 40);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Control = this.ChkE_ConnectorList;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 343);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(90, 40);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(173, 40);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Control = this.ChkE_ElectricDevice;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 383);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(90, 40);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(173, 40);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Control = this.ChkE_OptionList;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 423);
            this.layoutControlItem8.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(90, 40);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(173, 40);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Control = this.ChkE_SymbolDrawing;
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 463);
            this.layoutControlItem13.MaxSize = new System.Drawing.Size(0, 40);
            this.layoutControlItem13.MinSize = new System.Drawing.Size(90, 40);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(173, 40);
            this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem5, "emptySpaceItem5");
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 18);
            this.emptySpaceItem5.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(173, 10);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem11
            // 
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Control = this.labelControl2;
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 62);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(173, 18);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // 단면적
            // 
            resources.ApplyResources(this.단면적, "단면적");
            this.단면적.Control = this.squareGroup;
            this.단면적.Location = new System.Drawing.Point(0, 80);
            this.단면적.MaxSize = new System.Drawing.Size(0, 29);
            this.단면적.MinSize = new System.Drawing.Size(87, 29);
            this.단면적.Name = "단면적";
            this.단면적.Size = new System.Drawing.Size(173, 29);
            this.단면적.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.단면적.TextSize = new System.Drawing.Size(50, 14);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 52);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(173, 10);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // 회사
            // 
            resources.ApplyResources(this.회사, "회사");
            this.회사.Control = this.companyComboBox;
            this.회사.Location = new System.Drawing.Point(0, 28);
            this.회사.Name = "회사";
            this.회사.Size = new System.Drawing.Size(173, 24);
            this.회사.TextSize = new System.Drawing.Size(50, 14);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.Panel_Options, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.Panel_DesignRules, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.Panel_SelectDesign, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Panel_BuildList, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // Panel_Options
            // 
            resources.ApplyResources(this.Panel_Options, "Panel_Options");
            this.Panel_Options.Controls.Add(this.layoutControl1);
            this.Panel_Options.Name = "Panel_Options";
            // 
            // Panel_DesignRules
            // 
            resources.ApplyResources(this.Panel_DesignRules, "Panel_DesignRules");
            this.Panel_DesignRules.Controls.Add(this.btn_RuleCheck);
            this.Panel_DesignRules.Controls.Add(this.TreeList_DesignRules);
            this.Panel_DesignRules.Controls.Add(this.Lb_DesingRules);
            this.Panel_DesignRules.Name = "Panel_DesignRules";
            // 
            // btn_RuleCheck
            // 
            resources.ApplyResources(this.btn_RuleCheck, "btn_RuleCheck");
            this.btn_RuleCheck.Name = "btn_RuleCheck";
            this.btn_RuleCheck.Click += new System.EventHandler(this.Btn_RuleCheck_Click);
            // 
            // TreeList_DesignRules
            // 
            resources.ApplyResources(this.TreeList_DesignRules, "TreeList_DesignRules");
            this.TreeList_DesignRules.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.drcColId,
            this.drcColItem});
            this.TreeList_DesignRules.Name = "TreeList_DesignRules";
            this.TreeList_DesignRules.OptionsView.AutoWidth = false;
            this.TreeList_DesignRules.OptionsView.ShowCheckBoxes = true;
            this.TreeList_DesignRules.OptionsView.ShowIndicator = false;
            this.TreeList_DesignRules.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.TreeLists_BeforeCheckNode);
            this.TreeList_DesignRules.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeLists_AfterCheckNode);
            // 
            // drcColId
            // 
            resources.ApplyResources(this.drcColId, "drcColId");
            this.drcColId.FieldName = "ID";
            this.drcColId.Name = "drcColId";
            // 
            // drcColItem
            // 
            resources.ApplyResources(this.drcColItem, "drcColItem");
            this.drcColItem.FieldName = "Item";
            this.drcColItem.Name = "drcColItem";
            this.drcColItem.OptionsColumn.AllowEdit = false;
            // 
            // Lb_DesingRules
            // 
            resources.ApplyResources(this.Lb_DesingRules, "Lb_DesingRules");
            this.Lb_DesingRules.Name = "Lb_DesingRules";
            // 
            // Panel_SelectDesign
            // 
            resources.ApplyResources(this.Panel_SelectDesign, "Panel_SelectDesign");
            this.Panel_SelectDesign.Controls.Add(this.btn_BuildList);
            this.Panel_SelectDesign.Controls.Add(this.TreeList_Designs);
            this.Panel_SelectDesign.Controls.Add(this.Lb_SelectDesign);
            this.Panel_SelectDesign.Name = "Panel_SelectDesign";
            // 
            // btn_BuildList
            // 
            resources.ApplyResources(this.btn_BuildList, "btn_BuildList");
            this.btn_BuildList.Name = "btn_BuildList";
            this.btn_BuildList.Click += new System.EventHandler(this.Btn_BuildList_Click);
            // 
            // TreeList_Designs
            // 
            resources.ApplyResources(this.TreeList_Designs, "TreeList_Designs");
            this.TreeList_Designs.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.dgnColId,
            this.dgnColName});
            this.TreeList_Designs.Name = "TreeList_Designs";
            this.TreeList_Designs.OptionsView.ShowCheckBoxes = true;
            this.TreeList_Designs.OptionsView.ShowIndicator = false;
            this.TreeList_Designs.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.TreeLists_BeforeCheckNode);
            this.TreeList_Designs.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeLists_AfterCheckNode);
            // 
            // dgnColId
            // 
            resources.ApplyResources(this.dgnColId, "dgnColId");
            this.dgnColId.FieldName = "ID";
            this.dgnColId.Name = "dgnColId";
            // 
            // dgnColName
            // 
            resources.ApplyResources(this.dgnColName, "dgnColName");
            this.dgnColName.FieldName = "Name";
            this.dgnColName.Name = "dgnColName";
            this.dgnColName.OptionsColumn.AllowEdit = false;
            // 
            // Lb_SelectDesign
            // 
            resources.ApplyResources(this.Lb_SelectDesign, "Lb_SelectDesign");
            this.Lb_SelectDesign.Name = "Lb_SelectDesign";
            // 
            // Panel_BuildList
            // 
            resources.ApplyResources(this.Panel_BuildList, "Panel_BuildList");
            this.Panel_BuildList.Controls.Add(this.Cb_project);
            this.Panel_BuildList.Controls.Add(this.Lsb_BuildList);
            this.Panel_BuildList.Name = "Panel_BuildList";
            // 
            // Cb_project
            // 
            resources.ApplyResources(this.Cb_project, "Cb_project");
            this.Cb_project.Name = "Cb_project";
            this.Cb_project.Properties.AccessibleDescription = resources.GetString("Cb_project.Properties.AccessibleDescription");
            this.Cb_project.Properties.AccessibleName = resources.GetString("Cb_project.Properties.AccessibleName");
            this.Cb_project.Properties.AutoHeight = ((bool)(resources.GetObject("Cb_project.Properties.AutoHeight")));
            this.Cb_project.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Cb_project.Properties.Buttons"))))});
            this.Cb_project.Properties.NullValuePrompt = resources.GetString("Cb_project.Properties.NullValuePrompt");
            this.Cb_project.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("Cb_project.Properties.NullValuePromptShowForEmptyValue")));
            this.Cb_project.SelectedIndexChanged += new System.EventHandler(this.Cb_project_SelectedIndexChanged);
            this.Cb_project.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Cb_project_MouseDown);
            // 
            // Lsb_BuildList
            // 
            resources.ApplyResources(this.Lsb_BuildList, "Lsb_BuildList");
            this.Lsb_BuildList.Name = "Lsb_BuildList";
            this.Lsb_BuildList.SelectedIndexChanged += new System.EventHandler(this.Lsb_BuildList_SelectedIndexChanged);
            this.Lsb_BuildList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Lsb_BuildList_KeyDown);
            this.Lsb_BuildList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Lsb_BuildList_MouseDown);
            // 
            // _ImgList
            // 
            this._ImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_ImgList.ImageStream")));
            this._ImgList.TransparentColor = System.Drawing.Color.Transparent;
            this._ImgList.Images.SetKeyName(0, "folder.png");
            this._ImgList.Images.SetKeyName(1, "Warning.png");
            this._ImgList.Images.SetKeyName(2, "Error.png");
            // 
            // imgCollection
            // 
            this.imgCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgCollection.ImageStream")));
            this.imgCollection.Images.SetKeyName(0, "folder.png");
            this.imgCollection.Images.SetKeyName(1, "folder.png");
            this.imgCollection.Images.SetKeyName(2, "error.png");
            this.imgCollection.InsertGalleryImage("refresh_16x16.png", "images/actions/refresh_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/refresh_16x16.png"), 3);
            this.imgCollection.Images.SetKeyName(3, "refresh_16x16.png");
            // 
            // layoutControlItem10
            // 
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(88, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(89, 166);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(50, 20);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem3, "emptySpaceItem3");
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 158);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(183, 10);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // PnlLogicReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PnlLogicReport";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.companyComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_SymbolDrawing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_OptionList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_ElectricDevice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_ConnectorList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_NetList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_WireListWithDevice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChkE_WireList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.squareGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sortGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.배경)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.정렬)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.단면적)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.회사)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Panel_Options)).EndInit();
            this.Panel_Options.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Panel_DesignRules)).EndInit();
            this.Panel_DesignRules.ResumeLayout(false);
            this.Panel_DesignRules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList_DesignRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_SelectDesign)).EndInit();
            this.Panel_SelectDesign.ResumeLayout(false);
            this.Panel_SelectDesign.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList_Designs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel_BuildList)).EndInit();
            this.Panel_BuildList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Cb_project.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Lsb_BuildList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl Panel_Options;
        private DevExpress.XtraEditors.LabelControl Lb_Reports;
        private DevExpress.XtraEditors.PanelControl Panel_DesignRules;
        private DevExpress.XtraTreeList.TreeList TreeList_DesignRules;
        private DevExpress.XtraEditors.LabelControl Lb_DesingRules;
        private DevExpress.XtraEditors.PanelControl Panel_SelectDesign;
        private DevExpress.XtraTreeList.TreeList TreeList_Designs;
        private DevExpress.XtraEditors.LabelControl Lb_SelectDesign;
        private DevExpress.XtraEditors.PanelControl Panel_BuildList;
        private DevExpress.XtraEditors.ComboBoxEdit Cb_project;
        private DevExpress.XtraEditors.ListBoxControl Lsb_BuildList;
        private System.Windows.Forms.ImageList _ImgList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn drcColId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn drcColItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn dgnColId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn dgnColName;
        private DevExpress.XtraEditors.SimpleButton btn_BuildList;
        private DevExpress.XtraEditors.SimpleButton btn_Report;
        private DevExpress.XtraEditors.SimpleButton btn_RuleCheck;
        private DevExpress.Utils.ImageCollection imgCollection;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.LabelControl Lb_Settings;
        private DevExpress.XtraEditors.CheckEdit ChkE_NetList;
        private DevExpress.XtraEditors.CheckEdit ChkE_WireListWithDevice;
        private DevExpress.XtraEditors.CheckEdit ChkE_WireList;
        private DevExpress.XtraEditors.CheckEdit ChkE_ConnectorList;
        private DevExpress.XtraEditors.CheckEdit ChkE_OptionList;
        private DevExpress.XtraEditors.CheckEdit ChkE_SymbolDrawing;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.RadioGroup colorGroup;
        private DevExpress.XtraLayout.LayoutControlItem 배경;
        private DevExpress.XtraEditors.RadioGroup sortGroup;
        private DevExpress.XtraLayout.LayoutControlItem 정렬;
        private DevExpress.XtraEditors.RadioGroup squareGroup;
        private DevExpress.XtraLayout.LayoutControlItem 단면적;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.CheckEdit ChkE_ElectricDevice;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraEditors.ComboBoxEdit companyComboBox;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem 회사;
    }
}
