namespace CircuitDesignMain.Gui.Editor.Library.UC.CommunalUC
{
    partial class ucRecentPartdata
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRecentPartdata));
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.searchTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.cb_Subtype = new DevExpress.XtraEditors.ComboBoxEdit();
            this.te_Keyword = new DevExpress.XtraEditors.TextEdit();
            this.cb_Keyword = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cb_Manufacturer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cb_Type = new DevExpress.XtraEditors.ComboBoxEdit();
            this.statusRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlKeyword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlCategory = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlManufacturer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlSubcategory = new DevExpress.XtraLayout.LayoutControlItem();
            this.shapePanel = new DevExpress.XtraEditors.PanelControl();
            this.dataTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gcbasisData = new DevExpress.XtraGrid.GridControl();
            this.gvbasisData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.basisPanel = new DevExpress.XtraEditors.PanelControl();
            this.basis = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.totalLabel = new DevExpress.XtraEditors.LabelControl();
            this.btnPrev = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.te_page = new DevExpress.XtraEditors.TextEdit();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.menuImgColl = new DevExpress.Utils.ImageCollection(this.components);
            this.mainTableLayoutPanel.SuspendLayout();
            this.topTableLayoutPanel.SuspendLayout();
            this.searchTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Subtype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Keyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Keyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Manufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Type.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlKeyword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlManufacturer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSubcategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapePanel)).BeginInit();
            this.dataTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcbasisData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvbasisData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.basisPanel)).BeginInit();
            this.basisPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_page.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuImgColl)).BeginInit();
            this.SuspendLayout();
            // 
            // mainTableLayoutPanel
            // 
            resources.ApplyResources(this.mainTableLayoutPanel, "mainTableLayoutPanel");
            this.mainTableLayoutPanel.Controls.Add(this.topTableLayoutPanel, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.dataTableLayoutPanel, 0, 1);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            // 
            // topTableLayoutPanel
            // 
            resources.ApplyResources(this.topTableLayoutPanel, "topTableLayoutPanel");
            this.topTableLayoutPanel.Controls.Add(this.searchTableLayoutPanel, 1, 0);
            this.topTableLayoutPanel.Controls.Add(this.shapePanel, 0, 0);
            this.topTableLayoutPanel.Name = "topTableLayoutPanel";
            // 
            // searchTableLayoutPanel
            // 
            resources.ApplyResources(this.searchTableLayoutPanel, "searchTableLayoutPanel");
            this.searchTableLayoutPanel.Controls.Add(this.layoutControl1, 0, 0);
            this.searchTableLayoutPanel.Name = "searchTableLayoutPanel";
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
            this.layoutControl1.BackColor = System.Drawing.Color.Transparent;
            this.layoutControl1.Controls.Add(this.btnSearch);
            this.layoutControl1.Controls.Add(this.cb_Subtype);
            this.layoutControl1.Controls.Add(this.te_Keyword);
            this.layoutControl1.Controls.Add(this.cb_Keyword);
            this.layoutControl1.Controls.Add(this.cb_Manufacturer);
            this.layoutControl1.Controls.Add(this.cb_Type);
            this.layoutControl1.Controls.Add(this.statusRadioGroup);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2575, 323, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.StyleController = this.layoutControl1;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cb_Subtype
            // 
            resources.ApplyResources(this.cb_Subtype, "cb_Subtype");
            this.cb_Subtype.Name = "cb_Subtype";
            this.cb_Subtype.Properties.AccessibleDescription = resources.GetString("cb_Subtype.Properties.AccessibleDescription");
            this.cb_Subtype.Properties.AccessibleName = resources.GetString("cb_Subtype.Properties.AccessibleName");
            this.cb_Subtype.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cb_Subtype.Properties.Appearance.Font")));
            this.cb_Subtype.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("cb_Subtype.Properties.Appearance.FontSizeDelta")));
            this.cb_Subtype.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("cb_Subtype.Properties.Appearance.FontStyleDelta")));
            this.cb_Subtype.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cb_Subtype.Properties.Appearance.GradientMode")));
            this.cb_Subtype.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cb_Subtype.Properties.Appearance.Image")));
            this.cb_Subtype.Properties.Appearance.Options.UseFont = true;
            this.cb_Subtype.Properties.AutoHeight = ((bool)(resources.GetObject("cb_Subtype.Properties.AutoHeight")));
            this.cb_Subtype.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_Subtype.Properties.Buttons"))))});
            this.cb_Subtype.Properties.NullValuePrompt = resources.GetString("cb_Subtype.Properties.NullValuePrompt");
            this.cb_Subtype.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cb_Subtype.Properties.NullValuePromptShowForEmptyValue")));
            this.cb_Subtype.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_Subtype.StyleController = this.layoutControl1;
            // 
            // te_Keyword
            // 
            resources.ApplyResources(this.te_Keyword, "te_Keyword");
            this.te_Keyword.Name = "te_Keyword";
            this.te_Keyword.Properties.AccessibleDescription = resources.GetString("te_Keyword.Properties.AccessibleDescription");
            this.te_Keyword.Properties.AccessibleName = resources.GetString("te_Keyword.Properties.AccessibleName");
            this.te_Keyword.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Keyword.Properties.Appearance.Font")));
            this.te_Keyword.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_Keyword.Properties.Appearance.FontSizeDelta")));
            this.te_Keyword.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_Keyword.Properties.Appearance.FontStyleDelta")));
            this.te_Keyword.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_Keyword.Properties.Appearance.GradientMode")));
            this.te_Keyword.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_Keyword.Properties.Appearance.Image")));
            this.te_Keyword.Properties.Appearance.Options.UseFont = true;
            this.te_Keyword.Properties.AutoHeight = ((bool)(resources.GetObject("te_Keyword.Properties.AutoHeight")));
            this.te_Keyword.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Keyword.Properties.Mask.AutoComplete")));
            this.te_Keyword.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Keyword.Properties.Mask.BeepOnError")));
            this.te_Keyword.Properties.Mask.EditMask = resources.GetString("te_Keyword.Properties.Mask.EditMask");
            this.te_Keyword.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Keyword.Properties.Mask.IgnoreMaskBlank")));
            this.te_Keyword.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Keyword.Properties.Mask.MaskType")));
            this.te_Keyword.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Keyword.Properties.Mask.PlaceHolder")));
            this.te_Keyword.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Keyword.Properties.Mask.SaveLiteral")));
            this.te_Keyword.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Keyword.Properties.Mask.ShowPlaceHolders")));
            this.te_Keyword.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Keyword.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Keyword.Properties.NullValuePrompt = resources.GetString("te_Keyword.Properties.NullValuePrompt");
            this.te_Keyword.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Keyword.Properties.NullValuePromptShowForEmptyValue")));
            this.te_Keyword.StyleController = this.layoutControl1;
            // 
            // cb_Keyword
            // 
            resources.ApplyResources(this.cb_Keyword, "cb_Keyword");
            this.cb_Keyword.Name = "cb_Keyword";
            this.cb_Keyword.Properties.AccessibleDescription = resources.GetString("cb_Keyword.Properties.AccessibleDescription");
            this.cb_Keyword.Properties.AccessibleName = resources.GetString("cb_Keyword.Properties.AccessibleName");
            this.cb_Keyword.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cb_Keyword.Properties.Appearance.Font")));
            this.cb_Keyword.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("cb_Keyword.Properties.Appearance.FontSizeDelta")));
            this.cb_Keyword.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("cb_Keyword.Properties.Appearance.FontStyleDelta")));
            this.cb_Keyword.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cb_Keyword.Properties.Appearance.GradientMode")));
            this.cb_Keyword.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cb_Keyword.Properties.Appearance.Image")));
            this.cb_Keyword.Properties.Appearance.Options.UseFont = true;
            this.cb_Keyword.Properties.AutoHeight = ((bool)(resources.GetObject("cb_Keyword.Properties.AutoHeight")));
            this.cb_Keyword.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_Keyword.Properties.Buttons"))))});
            this.cb_Keyword.Properties.NullValuePrompt = resources.GetString("cb_Keyword.Properties.NullValuePrompt");
            this.cb_Keyword.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cb_Keyword.Properties.NullValuePromptShowForEmptyValue")));
            this.cb_Keyword.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_Keyword.StyleController = this.layoutControl1;
            // 
            // cb_Manufacturer
            // 
            resources.ApplyResources(this.cb_Manufacturer, "cb_Manufacturer");
            this.cb_Manufacturer.Name = "cb_Manufacturer";
            this.cb_Manufacturer.Properties.AccessibleDescription = resources.GetString("cb_Manufacturer.Properties.AccessibleDescription");
            this.cb_Manufacturer.Properties.AccessibleName = resources.GetString("cb_Manufacturer.Properties.AccessibleName");
            this.cb_Manufacturer.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cb_Manufacturer.Properties.Appearance.Font")));
            this.cb_Manufacturer.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("cb_Manufacturer.Properties.Appearance.FontSizeDelta")));
            this.cb_Manufacturer.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("cb_Manufacturer.Properties.Appearance.FontStyleDelta")));
            this.cb_Manufacturer.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cb_Manufacturer.Properties.Appearance.GradientMode")));
            this.cb_Manufacturer.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cb_Manufacturer.Properties.Appearance.Image")));
            this.cb_Manufacturer.Properties.Appearance.Options.UseFont = true;
            this.cb_Manufacturer.Properties.AutoHeight = ((bool)(resources.GetObject("cb_Manufacturer.Properties.AutoHeight")));
            this.cb_Manufacturer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_Manufacturer.Properties.Buttons"))))});
            this.cb_Manufacturer.Properties.NullValuePrompt = resources.GetString("cb_Manufacturer.Properties.NullValuePrompt");
            this.cb_Manufacturer.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cb_Manufacturer.Properties.NullValuePromptShowForEmptyValue")));
            this.cb_Manufacturer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_Manufacturer.StyleController = this.layoutControl1;
            // 
            // cb_Type
            // 
            resources.ApplyResources(this.cb_Type, "cb_Type");
            this.cb_Type.Name = "cb_Type";
            this.cb_Type.Properties.AccessibleDescription = resources.GetString("cb_Type.Properties.AccessibleDescription");
            this.cb_Type.Properties.AccessibleName = resources.GetString("cb_Type.Properties.AccessibleName");
            this.cb_Type.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cb_Type.Properties.Appearance.Font")));
            this.cb_Type.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("cb_Type.Properties.Appearance.FontSizeDelta")));
            this.cb_Type.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("cb_Type.Properties.Appearance.FontStyleDelta")));
            this.cb_Type.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cb_Type.Properties.Appearance.GradientMode")));
            this.cb_Type.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cb_Type.Properties.Appearance.Image")));
            this.cb_Type.Properties.Appearance.Options.UseFont = true;
            this.cb_Type.Properties.AutoHeight = ((bool)(resources.GetObject("cb_Type.Properties.AutoHeight")));
            this.cb_Type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_Type.Properties.Buttons"))))});
            this.cb_Type.Properties.NullValuePrompt = resources.GetString("cb_Type.Properties.NullValuePrompt");
            this.cb_Type.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cb_Type.Properties.NullValuePromptShowForEmptyValue")));
            this.cb_Type.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_Type.StyleController = this.layoutControl1;
            // 
            // statusRadioGroup
            // 
            resources.ApplyResources(this.statusRadioGroup, "statusRadioGroup");
            this.statusRadioGroup.Name = "statusRadioGroup";
            this.statusRadioGroup.Properties.AccessibleDescription = resources.GetString("statusRadioGroup.Properties.AccessibleDescription");
            this.statusRadioGroup.Properties.AccessibleName = resources.GetString("statusRadioGroup.Properties.AccessibleName");
            this.statusRadioGroup.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("statusRadioGroup.Properties.Appearance.Font")));
            this.statusRadioGroup.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("statusRadioGroup.Properties.Appearance.FontSizeDelta")));
            this.statusRadioGroup.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("statusRadioGroup.Properties.Appearance.FontStyleDelta")));
            this.statusRadioGroup.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("statusRadioGroup.Properties.Appearance.GradientMode")));
            this.statusRadioGroup.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("statusRadioGroup.Properties.Appearance.Image")));
            this.statusRadioGroup.Properties.Appearance.Options.UseFont = true;
            this.statusRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("statusRadioGroup.Properties.Items"), resources.GetString("statusRadioGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("statusRadioGroup.Properties.Items2"), resources.GetString("statusRadioGroup.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("statusRadioGroup.Properties.Items4"), resources.GetString("statusRadioGroup.Properties.Items5"))});
            this.statusRadioGroup.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlKeyword,
            this.layoutControlCategory,
            this.layoutControlItem3,
            this.layoutControlItem1,
            this.emptySpaceItem2,
            this.layoutControlItem2,
            this.layoutControlManufacturer,
            this.layoutControlSubcategory});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(688, 282);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlKeyword
            // 
            this.layoutControlKeyword.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlKeyword.AppearanceItemCaption.Font")));
            this.layoutControlKeyword.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlKeyword.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlKeyword.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlKeyword.AppearanceItemCaption.FontStyleDelta")));
            this.layoutControlKeyword.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControlKeyword.AppearanceItemCaption.GradientMode")));
            this.layoutControlKeyword.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlKeyword.AppearanceItemCaption.Image")));
            this.layoutControlKeyword.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlKeyword.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlKeyword.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.layoutControlKeyword, "layoutControlKeyword");
            this.layoutControlKeyword.Control = this.cb_Keyword;
            this.layoutControlKeyword.Location = new System.Drawing.Point(0, 28);
            this.layoutControlKeyword.Name = "layoutControlKeyword";
            this.layoutControlKeyword.Size = new System.Drawing.Size(346, 28);
            this.layoutControlKeyword.TextSize = new System.Drawing.Size(101, 18);
            // 
            // layoutControlCategory
            // 
            this.layoutControlCategory.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlCategory.AppearanceItemCaption.Font")));
            this.layoutControlCategory.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlCategory.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlCategory.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlCategory.AppearanceItemCaption.FontStyleDelta")));
            this.layoutControlCategory.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControlCategory.AppearanceItemCaption.GradientMode")));
            this.layoutControlCategory.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlCategory.AppearanceItemCaption.Image")));
            this.layoutControlCategory.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlCategory.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlCategory.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.layoutControlCategory, "layoutControlCategory");
            this.layoutControlCategory.Control = this.cb_Type;
            this.layoutControlCategory.Location = new System.Drawing.Point(0, 0);
            this.layoutControlCategory.Name = "layoutControlCategory";
            this.layoutControlCategory.Size = new System.Drawing.Size(668, 28);
            this.layoutControlCategory.TextSize = new System.Drawing.Size(101, 18);
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.te_Keyword;
            this.layoutControlItem3.Location = new System.Drawing.Point(346, 28);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(322, 28);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.Font")));
            this.layoutControlItem1.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlItem1.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.FontStyleDelta")));
            this.layoutControlItem1.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.GradientMode")));
            this.layoutControlItem1.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlItem1.AppearanceItemCaption.Image")));
            this.layoutControlItem1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItem1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.statusRadioGroup;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 112);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(668, 32);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(101, 18);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 170);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(668, 92);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Control = this.btnSearch;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(668, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlManufacturer
            // 
            this.layoutControlManufacturer.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlManufacturer.AppearanceItemCaption.Font")));
            this.layoutControlManufacturer.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlManufacturer.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlManufacturer.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlManufacturer.AppearanceItemCaption.FontStyleDelta")));
            this.layoutControlManufacturer.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControlManufacturer.AppearanceItemCaption.GradientMode")));
            this.layoutControlManufacturer.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlManufacturer.AppearanceItemCaption.Image")));
            this.layoutControlManufacturer.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlManufacturer.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlManufacturer.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.layoutControlManufacturer, "layoutControlManufacturer");
            this.layoutControlManufacturer.Control = this.cb_Manufacturer;
            this.layoutControlManufacturer.Location = new System.Drawing.Point(0, 84);
            this.layoutControlManufacturer.Name = "layoutControlManufacturer";
            this.layoutControlManufacturer.Size = new System.Drawing.Size(668, 28);
            this.layoutControlManufacturer.TextSize = new System.Drawing.Size(101, 18);
            // 
            // layoutControlSubcategory
            // 
            this.layoutControlSubcategory.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("layoutControlSubcategory.AppearanceItemCaption.Font")));
            this.layoutControlSubcategory.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlSubcategory.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlSubcategory.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlSubcategory.AppearanceItemCaption.FontStyleDelta")));
            this.layoutControlSubcategory.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControlSubcategory.AppearanceItemCaption.GradientMode")));
            this.layoutControlSubcategory.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlSubcategory.AppearanceItemCaption.Image")));
            this.layoutControlSubcategory.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlSubcategory.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlSubcategory.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.layoutControlSubcategory, "layoutControlSubcategory");
            this.layoutControlSubcategory.Control = this.cb_Subtype;
            this.layoutControlSubcategory.Location = new System.Drawing.Point(0, 56);
            this.layoutControlSubcategory.Name = "layoutControlSubcategory";
            this.layoutControlSubcategory.Size = new System.Drawing.Size(668, 28);
            this.layoutControlSubcategory.TextSize = new System.Drawing.Size(101, 18);
            // 
            // shapePanel
            // 
            resources.ApplyResources(this.shapePanel, "shapePanel");
            this.shapePanel.Name = "shapePanel";
            // 
            // dataTableLayoutPanel
            // 
            resources.ApplyResources(this.dataTableLayoutPanel, "dataTableLayoutPanel");
            this.dataTableLayoutPanel.Controls.Add(this.gcbasisData, 0, 1);
            this.dataTableLayoutPanel.Controls.Add(this.basisPanel, 0, 0);
            this.dataTableLayoutPanel.Controls.Add(this.panelControl1, 0, 2);
            this.dataTableLayoutPanel.Name = "dataTableLayoutPanel";
            // 
            // gcbasisData
            // 
            resources.ApplyResources(this.gcbasisData, "gcbasisData");
            this.gcbasisData.EmbeddedNavigator.AccessibleDescription = resources.GetString("gcbasisData.EmbeddedNavigator.AccessibleDescription");
            this.gcbasisData.EmbeddedNavigator.AccessibleName = resources.GetString("gcbasisData.EmbeddedNavigator.AccessibleName");
            this.gcbasisData.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gcbasisData.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gcbasisData.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gcbasisData.EmbeddedNavigator.Anchor")));
            this.gcbasisData.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gcbasisData.EmbeddedNavigator.BackgroundImage")));
            this.gcbasisData.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gcbasisData.EmbeddedNavigator.BackgroundImageLayout")));
            this.gcbasisData.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gcbasisData.EmbeddedNavigator.Buttons.Append.Hint");
            this.gcbasisData.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcbasisData.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gcbasisData.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gcbasisData.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcbasisData.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gcbasisData.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gcbasisData.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcbasisData.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gcbasisData.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gcbasisData.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcbasisData.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gcbasisData.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gcbasisData.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcbasisData.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gcbasisData.EmbeddedNavigator.ImeMode")));
            this.gcbasisData.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gcbasisData.EmbeddedNavigator.MaximumSize")));
            this.gcbasisData.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gcbasisData.EmbeddedNavigator.TextLocation")));
            this.gcbasisData.EmbeddedNavigator.ToolTip = resources.GetString("gcbasisData.EmbeddedNavigator.ToolTip");
            this.gcbasisData.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gcbasisData.EmbeddedNavigator.ToolTipIconType")));
            this.gcbasisData.EmbeddedNavigator.ToolTipTitle = resources.GetString("gcbasisData.EmbeddedNavigator.ToolTipTitle");
            this.gcbasisData.MainView = this.gvbasisData;
            this.gcbasisData.Name = "gcbasisData";
            this.gcbasisData.UseEmbeddedNavigator = true;
            this.gcbasisData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvbasisData});
            // 
            // gvbasisData
            // 
            resources.ApplyResources(this.gvbasisData, "gvbasisData");
            this.gvbasisData.GridControl = this.gcbasisData;
            this.gvbasisData.Name = "gvbasisData";
            this.gvbasisData.OptionsSelection.MultiSelect = true;
            this.gvbasisData.OptionsView.ColumnAutoWidth = false;
            this.gvbasisData.OptionsView.ShowGroupPanel = false;
            this.gvbasisData.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.gvbasisData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gvbasisData_MouseDown);
            // 
            // basisPanel
            // 
            resources.ApplyResources(this.basisPanel, "basisPanel");
            this.basisPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.basisPanel.Controls.Add(this.basis);
            this.basisPanel.Name = "basisPanel";
            // 
            // basis
            // 
            resources.ApplyResources(this.basis, "basis");
            this.basis.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("basis.Appearance.DisabledImage")));
            this.basis.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("basis.Appearance.Font")));
            this.basis.Appearance.FontSizeDelta = ((int)(resources.GetObject("basis.Appearance.FontSizeDelta")));
            this.basis.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("basis.Appearance.FontStyleDelta")));
            this.basis.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("basis.Appearance.GradientMode")));
            this.basis.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("basis.Appearance.HoverImage")));
            this.basis.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("basis.Appearance.Image")));
            this.basis.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("basis.Appearance.PressedImage")));
            this.basis.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.basis.Name = "basis";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.totalLabel);
            this.panelControl1.Controls.Add(this.btnPrev);
            this.panelControl1.Controls.Add(this.btnNext);
            this.panelControl1.Controls.Add(this.te_page);
            this.panelControl1.Name = "panelControl1";
            // 
            // totalLabel
            // 
            resources.ApplyResources(this.totalLabel, "totalLabel");
            this.totalLabel.Name = "totalLabel";
            // 
            // btnPrev
            // 
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // te_page
            // 
            resources.ApplyResources(this.te_page, "te_page");
            this.te_page.Name = "te_page";
            this.te_page.Properties.AccessibleDescription = resources.GetString("te_page.Properties.AccessibleDescription");
            this.te_page.Properties.AccessibleName = resources.GetString("te_page.Properties.AccessibleName");
            this.te_page.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_page.Properties.Appearance.FontSizeDelta")));
            this.te_page.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_page.Properties.Appearance.FontStyleDelta")));
            this.te_page.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_page.Properties.Appearance.GradientMode")));
            this.te_page.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_page.Properties.Appearance.Image")));
            this.te_page.Properties.Appearance.Options.UseFont = true;
            this.te_page.Properties.Appearance.Options.UseTextOptions = true;
            this.te_page.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.te_page.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_page.Properties.AutoHeight = ((bool)(resources.GetObject("te_page.Properties.AutoHeight")));
            this.te_page.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_page.Properties.Mask.AutoComplete")));
            this.te_page.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_page.Properties.Mask.BeepOnError")));
            this.te_page.Properties.Mask.EditMask = resources.GetString("te_page.Properties.Mask.EditMask");
            this.te_page.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_page.Properties.Mask.IgnoreMaskBlank")));
            this.te_page.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_page.Properties.Mask.MaskType")));
            this.te_page.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_page.Properties.Mask.PlaceHolder")));
            this.te_page.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_page.Properties.Mask.SaveLiteral")));
            this.te_page.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_page.Properties.Mask.ShowPlaceHolders")));
            this.te_page.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_page.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_page.Properties.NullValuePrompt = resources.GetString("te_page.Properties.NullValuePrompt");
            this.te_page.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_page.Properties.NullValuePromptShowForEmptyValue")));
            this.te_page.KeyDown += new System.Windows.Forms.KeyEventHandler(this.te_page_KeyDown);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // menuImgColl
            // 
            this.menuImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("menuImgColl.ImageStream")));
            this.menuImgColl.InsertGalleryImage("additem_16x16.png", "images/actions/additem_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/additem_16x16.png"), 0);
            this.menuImgColl.Images.SetKeyName(0, "additem_16x16.png");
            this.menuImgColl.InsertGalleryImage("removeitem_16x16.png", "images/actions/removeitem_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/removeitem_16x16.png"), 1);
            this.menuImgColl.Images.SetKeyName(1, "removeitem_16x16.png");
            this.menuImgColl.InsertGalleryImage("insert_16x16.png", "images/actions/insert_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/insert_16x16.png"), 2);
            this.menuImgColl.Images.SetKeyName(2, "insert_16x16.png");
            // 
            // ucRecentPartdata
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Name = "ucRecentPartdata";
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.topTableLayoutPanel.ResumeLayout(false);
            this.searchTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_Subtype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Keyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Keyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Manufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Type.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlKeyword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlManufacturer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSubcategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shapePanel)).EndInit();
            this.dataTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcbasisData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvbasisData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.basisPanel)).EndInit();
            this.basisPanel.ResumeLayout(false);
            this.basisPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_page.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuImgColl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcbasisData;
        private DevExpress.XtraGrid.Views.Grid.GridView gvbasisData;
        private DevExpress.XtraEditors.PanelControl basisPanel;
        private DevExpress.XtraEditors.LabelControl basis;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.TextEdit te_Keyword;
        private DevExpress.XtraEditors.ComboBoxEdit cb_Keyword;
        private DevExpress.XtraEditors.ComboBoxEdit cb_Manufacturer;
        private DevExpress.XtraEditors.ComboBoxEdit cb_Type;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlManufacturer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlKeyword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlCategory;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.ComboBoxEdit cb_Subtype;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlSubcategory;
        private System.Windows.Forms.TableLayoutPanel topTableLayoutPanel;
        private DevExpress.XtraEditors.RadioGroup statusRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.Utils.ImageCollection menuImgColl;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel dataTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel searchTableLayoutPanel;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.PanelControl shapePanel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl totalLabel;
        private DevExpress.XtraEditors.SimpleButton btnPrev;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.TextEdit te_page;
    }
}
