namespace CircuitDesignMain.Gui.Editor.Library.UI
{
    partial class ui_addPart
    {
        #region DevExpress에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ui_addPart));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.centerPanel = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.te_PartName = new DevExpress.XtraEditors.TextEdit();
            this.te_SerialName = new DevExpress.XtraEditors.TextEdit();
            this.lb_SerialName = new DevExpress.XtraEditors.LabelControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.te_CustomerNo = new DevExpress.XtraEditors.TextEdit();
            this.lb_PartName = new DevExpress.XtraEditors.LabelControl();
            this.lb_Cavity = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lb_SubType = new DevExpress.XtraEditors.LabelControl();
            this.te_Cavity = new DevExpress.XtraEditors.TextEdit();
            this.textEdit5 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lb_CustomerNo = new DevExpress.XtraEditors.LabelControl();
            this.lb_SerialNo = new DevExpress.XtraEditors.LabelControl();
            this.te_SerialNo = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.cb_unit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.PartTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.te_PartNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.CsaTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.te_CSA_special = new DevExpress.XtraEditors.TextEdit();
            this.te_AWG = new DevExpress.XtraEditors.TextEdit();
            this.lb_sq = new DevExpress.XtraEditors.LabelControl();
            this.lb_AWG = new DevExpress.XtraEditors.LabelControl();
            this.lb_PartNo = new DevExpress.XtraEditors.LabelControl();
            this.te_InSideDia = new DevExpress.XtraEditors.TextEdit();
            this.be_Image = new DevExpress.XtraEditors.ButtonEdit();
            this.lb_Image = new DevExpress.XtraEditors.LabelControl();
            this.lb_Rev = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.te_Rev = new DevExpress.XtraEditors.TextEdit();
            this.lb_Cost = new DevExpress.XtraEditors.LabelControl();
            this.lb_Description = new DevExpress.XtraEditors.LabelControl();
            this.te_Description = new DevExpress.XtraEditors.TextEdit();
            this.cb_SubType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.te_Material = new DevExpress.XtraEditors.TextEdit();
            this.lb_Color = new DevExpress.XtraEditors.LabelControl();
            this.lb_InSideDia = new DevExpress.XtraEditors.LabelControl();
            this.lb_Material = new DevExpress.XtraEditors.LabelControl();
            this.lb_CSA = new DevExpress.XtraEditors.LabelControl();
            this.lb_Manufacturer = new DevExpress.XtraEditors.LabelControl();
            this.lb_OutSideDia = new DevExpress.XtraEditors.LabelControl();
            this.te_Manufacturer = new DevExpress.XtraEditors.TextEdit();
            this.te_Cost = new DevExpress.XtraEditors.TextEdit();
            this.be_Color = new DevExpress.XtraEditors.ButtonEdit();
            this.te_OutSideDia = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.centerPanel)).BeginInit();
            this.centerPanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CustomerNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cavity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialNo.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_unit.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.PartTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).BeginInit();
            this.CsaTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.te_CSA_special.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_AWG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_InSideDia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_Image.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Rev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SubType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Material.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_Color.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_OutSideDia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // centerPanel
            // 
            resources.ApplyResources(this.centerPanel, "centerPanel");
            this.centerPanel.Controls.Add(this.tableLayoutPanel3);
            this.centerPanel.Name = "centerPanel";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.xtraTabControl1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panelControl1, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.tableLayoutPanel1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.te_PartName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.te_SerialName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lb_SerialName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textEdit1, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.te_CustomerNo, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lb_PartName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lb_Cavity, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textEdit2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textEdit3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textEdit4, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxEdit1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lb_SubType, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.te_Cavity, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.textEdit5, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.buttonEdit1, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl7, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lb_CustomerNo, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lb_SerialNo, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.te_SerialNo, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // te_PartName
            // 
            resources.ApplyResources(this.te_PartName, "te_PartName");
            this.te_PartName.Name = "te_PartName";
            this.te_PartName.Properties.AccessibleDescription = resources.GetString("te_PartName.Properties.AccessibleDescription");
            this.te_PartName.Properties.AccessibleName = resources.GetString("te_PartName.Properties.AccessibleName");
            this.te_PartName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_PartName.Properties.Appearance.Font")));
            this.te_PartName.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_PartName.Properties.Appearance.FontSizeDelta")));
            this.te_PartName.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_PartName.Properties.Appearance.FontStyleDelta")));
            this.te_PartName.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_PartName.Properties.Appearance.GradientMode")));
            this.te_PartName.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_PartName.Properties.Appearance.Image")));
            this.te_PartName.Properties.Appearance.Options.UseFont = true;
            this.te_PartName.Properties.Appearance.Options.UseTextOptions = true;
            this.te_PartName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_PartName.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_PartName.Properties.AutoHeight = ((bool)(resources.GetObject("te_PartName.Properties.AutoHeight")));
            this.te_PartName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_PartName.Properties.Mask.AutoComplete")));
            this.te_PartName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_PartName.Properties.Mask.BeepOnError")));
            this.te_PartName.Properties.Mask.EditMask = resources.GetString("te_PartName.Properties.Mask.EditMask");
            this.te_PartName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_PartName.Properties.Mask.IgnoreMaskBlank")));
            this.te_PartName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_PartName.Properties.Mask.MaskType")));
            this.te_PartName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_PartName.Properties.Mask.PlaceHolder")));
            this.te_PartName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_PartName.Properties.Mask.SaveLiteral")));
            this.te_PartName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_PartName.Properties.Mask.ShowPlaceHolders")));
            this.te_PartName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_PartName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_PartName.Properties.NullValuePrompt = resources.GetString("te_PartName.Properties.NullValuePrompt");
            this.te_PartName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_PartName.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // te_SerialName
            // 
            resources.ApplyResources(this.te_SerialName, "te_SerialName");
            this.te_SerialName.Name = "te_SerialName";
            this.te_SerialName.Properties.AccessibleDescription = resources.GetString("te_SerialName.Properties.AccessibleDescription");
            this.te_SerialName.Properties.AccessibleName = resources.GetString("te_SerialName.Properties.AccessibleName");
            this.te_SerialName.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_SerialName.Properties.Appearance.Font")));
            this.te_SerialName.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_SerialName.Properties.Appearance.FontSizeDelta")));
            this.te_SerialName.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_SerialName.Properties.Appearance.FontStyleDelta")));
            this.te_SerialName.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_SerialName.Properties.Appearance.GradientMode")));
            this.te_SerialName.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_SerialName.Properties.Appearance.Image")));
            this.te_SerialName.Properties.Appearance.Options.UseFont = true;
            this.te_SerialName.Properties.Appearance.Options.UseTextOptions = true;
            this.te_SerialName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_SerialName.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_SerialName.Properties.AutoHeight = ((bool)(resources.GetObject("te_SerialName.Properties.AutoHeight")));
            this.te_SerialName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_SerialName.Properties.Mask.AutoComplete")));
            this.te_SerialName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_SerialName.Properties.Mask.BeepOnError")));
            this.te_SerialName.Properties.Mask.EditMask = resources.GetString("te_SerialName.Properties.Mask.EditMask");
            this.te_SerialName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_SerialName.Properties.Mask.IgnoreMaskBlank")));
            this.te_SerialName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_SerialName.Properties.Mask.MaskType")));
            this.te_SerialName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_SerialName.Properties.Mask.PlaceHolder")));
            this.te_SerialName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_SerialName.Properties.Mask.SaveLiteral")));
            this.te_SerialName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_SerialName.Properties.Mask.ShowPlaceHolders")));
            this.te_SerialName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_SerialName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_SerialName.Properties.NullValuePrompt = resources.GetString("te_SerialName.Properties.NullValuePrompt");
            this.te_SerialName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_SerialName.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lb_SerialName
            // 
            resources.ApplyResources(this.lb_SerialName, "lb_SerialName");
            this.lb_SerialName.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_SerialName.Appearance.DisabledImage")));
            this.lb_SerialName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_SerialName.Appearance.Font")));
            this.lb_SerialName.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_SerialName.Appearance.FontSizeDelta")));
            this.lb_SerialName.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_SerialName.Appearance.FontStyleDelta")));
            this.lb_SerialName.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_SerialName.Appearance.GradientMode")));
            this.lb_SerialName.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_SerialName.Appearance.HoverImage")));
            this.lb_SerialName.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_SerialName.Appearance.Image")));
            this.lb_SerialName.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_SerialName.Appearance.PressedImage")));
            this.lb_SerialName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_SerialName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_SerialName.Name = "lb_SerialName";
            // 
            // textEdit1
            // 
            resources.ApplyResources(this.textEdit1, "textEdit1");
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.AccessibleDescription = resources.GetString("textEdit1.Properties.AccessibleDescription");
            this.textEdit1.Properties.AccessibleName = resources.GetString("textEdit1.Properties.AccessibleName");
            this.textEdit1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit1.Properties.Appearance.Font")));
            this.textEdit1.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("textEdit1.Properties.Appearance.FontSizeDelta")));
            this.textEdit1.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("textEdit1.Properties.Appearance.FontStyleDelta")));
            this.textEdit1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("textEdit1.Properties.Appearance.GradientMode")));
            this.textEdit1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("textEdit1.Properties.Appearance.Image")));
            this.textEdit1.Properties.Appearance.Options.UseFont = true;
            this.textEdit1.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textEdit1.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEdit1.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit1.Properties.AutoHeight")));
            this.textEdit1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit1.Properties.Mask.AutoComplete")));
            this.textEdit1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit1.Properties.Mask.BeepOnError")));
            this.textEdit1.Properties.Mask.EditMask = resources.GetString("textEdit1.Properties.Mask.EditMask");
            this.textEdit1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit1.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit1.Properties.Mask.MaskType")));
            this.textEdit1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit1.Properties.Mask.PlaceHolder")));
            this.textEdit1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit1.Properties.Mask.SaveLiteral")));
            this.textEdit1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit1.Properties.Mask.ShowPlaceHolders")));
            this.textEdit1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit1.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit1.Properties.NullValuePrompt = resources.GetString("textEdit1.Properties.NullValuePrompt");
            this.textEdit1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit1.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
            this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
            this.labelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.ForeColor")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Name = "labelControl1";
            // 
            // te_CustomerNo
            // 
            resources.ApplyResources(this.te_CustomerNo, "te_CustomerNo");
            this.te_CustomerNo.Name = "te_CustomerNo";
            this.te_CustomerNo.Properties.AccessibleDescription = resources.GetString("te_CustomerNo.Properties.AccessibleDescription");
            this.te_CustomerNo.Properties.AccessibleName = resources.GetString("te_CustomerNo.Properties.AccessibleName");
            this.te_CustomerNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_CustomerNo.Properties.Appearance.Font")));
            this.te_CustomerNo.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_CustomerNo.Properties.Appearance.FontSizeDelta")));
            this.te_CustomerNo.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_CustomerNo.Properties.Appearance.FontStyleDelta")));
            this.te_CustomerNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_CustomerNo.Properties.Appearance.GradientMode")));
            this.te_CustomerNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_CustomerNo.Properties.Appearance.Image")));
            this.te_CustomerNo.Properties.Appearance.Options.UseFont = true;
            this.te_CustomerNo.Properties.Appearance.Options.UseTextOptions = true;
            this.te_CustomerNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_CustomerNo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_CustomerNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_CustomerNo.Properties.AutoHeight")));
            this.te_CustomerNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_CustomerNo.Properties.Mask.AutoComplete")));
            this.te_CustomerNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_CustomerNo.Properties.Mask.BeepOnError")));
            this.te_CustomerNo.Properties.Mask.EditMask = resources.GetString("te_CustomerNo.Properties.Mask.EditMask");
            this.te_CustomerNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_CustomerNo.Properties.Mask.IgnoreMaskBlank")));
            this.te_CustomerNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_CustomerNo.Properties.Mask.MaskType")));
            this.te_CustomerNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_CustomerNo.Properties.Mask.PlaceHolder")));
            this.te_CustomerNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_CustomerNo.Properties.Mask.SaveLiteral")));
            this.te_CustomerNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_CustomerNo.Properties.Mask.ShowPlaceHolders")));
            this.te_CustomerNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_CustomerNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_CustomerNo.Properties.NullValuePrompt = resources.GetString("te_CustomerNo.Properties.NullValuePrompt");
            this.te_CustomerNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_CustomerNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lb_PartName
            // 
            resources.ApplyResources(this.lb_PartName, "lb_PartName");
            this.lb_PartName.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_PartName.Appearance.DisabledImage")));
            this.lb_PartName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_PartName.Appearance.Font")));
            this.lb_PartName.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_PartName.Appearance.FontSizeDelta")));
            this.lb_PartName.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_PartName.Appearance.FontStyleDelta")));
            this.lb_PartName.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_PartName.Appearance.GradientMode")));
            this.lb_PartName.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_PartName.Appearance.HoverImage")));
            this.lb_PartName.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_PartName.Appearance.Image")));
            this.lb_PartName.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_PartName.Appearance.PressedImage")));
            this.lb_PartName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_PartName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_PartName.Name = "lb_PartName";
            // 
            // lb_Cavity
            // 
            resources.ApplyResources(this.lb_Cavity, "lb_Cavity");
            this.lb_Cavity.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_Cavity.Appearance.DisabledImage")));
            this.lb_Cavity.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Cavity.Appearance.Font")));
            this.lb_Cavity.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_Cavity.Appearance.FontSizeDelta")));
            this.lb_Cavity.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_Cavity.Appearance.FontStyleDelta")));
            this.lb_Cavity.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_Cavity.Appearance.ForeColor")));
            this.lb_Cavity.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_Cavity.Appearance.GradientMode")));
            this.lb_Cavity.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_Cavity.Appearance.HoverImage")));
            this.lb_Cavity.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_Cavity.Appearance.Image")));
            this.lb_Cavity.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_Cavity.Appearance.PressedImage")));
            this.lb_Cavity.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Cavity.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_Cavity.Name = "lb_Cavity";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.DisabledImage")));
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl3.Appearance.FontSizeDelta")));
            this.labelControl3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl3.Appearance.FontStyleDelta")));
            this.labelControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl3.Appearance.GradientMode")));
            this.labelControl3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.HoverImage")));
            this.labelControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
            this.labelControl3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.PressedImage")));
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.DisabledImage")));
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl4.Appearance.FontSizeDelta")));
            this.labelControl4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl4.Appearance.FontStyleDelta")));
            this.labelControl4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl4.Appearance.GradientMode")));
            this.labelControl4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.HoverImage")));
            this.labelControl4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.Image")));
            this.labelControl4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.PressedImage")));
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl4.Name = "labelControl4";
            // 
            // textEdit2
            // 
            resources.ApplyResources(this.textEdit2, "textEdit2");
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Properties.AccessibleDescription = resources.GetString("textEdit2.Properties.AccessibleDescription");
            this.textEdit2.Properties.AccessibleName = resources.GetString("textEdit2.Properties.AccessibleName");
            this.textEdit2.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit2.Properties.Appearance.Font")));
            this.textEdit2.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("textEdit2.Properties.Appearance.FontSizeDelta")));
            this.textEdit2.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("textEdit2.Properties.Appearance.FontStyleDelta")));
            this.textEdit2.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("textEdit2.Properties.Appearance.GradientMode")));
            this.textEdit2.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("textEdit2.Properties.Appearance.Image")));
            this.textEdit2.Properties.Appearance.Options.UseFont = true;
            this.textEdit2.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textEdit2.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEdit2.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit2.Properties.AutoHeight")));
            this.textEdit2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit2.Properties.Mask.AutoComplete")));
            this.textEdit2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit2.Properties.Mask.BeepOnError")));
            this.textEdit2.Properties.Mask.EditMask = resources.GetString("textEdit2.Properties.Mask.EditMask");
            this.textEdit2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit2.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit2.Properties.Mask.MaskType")));
            this.textEdit2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit2.Properties.Mask.PlaceHolder")));
            this.textEdit2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit2.Properties.Mask.SaveLiteral")));
            this.textEdit2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit2.Properties.Mask.ShowPlaceHolders")));
            this.textEdit2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit2.Properties.NullValuePrompt = resources.GetString("textEdit2.Properties.NullValuePrompt");
            this.textEdit2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // textEdit3
            // 
            resources.ApplyResources(this.textEdit3, "textEdit3");
            this.textEdit3.Name = "textEdit3";
            this.textEdit3.Properties.AccessibleDescription = resources.GetString("textEdit3.Properties.AccessibleDescription");
            this.textEdit3.Properties.AccessibleName = resources.GetString("textEdit3.Properties.AccessibleName");
            this.textEdit3.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit3.Properties.Appearance.Font")));
            this.textEdit3.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("textEdit3.Properties.Appearance.FontSizeDelta")));
            this.textEdit3.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("textEdit3.Properties.Appearance.FontStyleDelta")));
            this.textEdit3.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("textEdit3.Properties.Appearance.GradientMode")));
            this.textEdit3.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("textEdit3.Properties.Appearance.Image")));
            this.textEdit3.Properties.Appearance.Options.UseFont = true;
            this.textEdit3.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textEdit3.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEdit3.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit3.Properties.AutoHeight")));
            this.textEdit3.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit3.Properties.Mask.AutoComplete")));
            this.textEdit3.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit3.Properties.Mask.BeepOnError")));
            this.textEdit3.Properties.Mask.EditMask = resources.GetString("textEdit3.Properties.Mask.EditMask");
            this.textEdit3.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit3.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit3.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit3.Properties.Mask.MaskType")));
            this.textEdit3.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit3.Properties.Mask.PlaceHolder")));
            this.textEdit3.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit3.Properties.Mask.SaveLiteral")));
            this.textEdit3.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit3.Properties.Mask.ShowPlaceHolders")));
            this.textEdit3.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit3.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit3.Properties.NullValuePrompt = resources.GetString("textEdit3.Properties.NullValuePrompt");
            this.textEdit3.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit3.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.DisabledImage")));
            this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
            this.labelControl5.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl5.Appearance.FontSizeDelta")));
            this.labelControl5.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl5.Appearance.FontStyleDelta")));
            this.labelControl5.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl5.Appearance.GradientMode")));
            this.labelControl5.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.HoverImage")));
            this.labelControl5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.Image")));
            this.labelControl5.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl5.Appearance.PressedImage")));
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl5.Name = "labelControl5";
            // 
            // textEdit4
            // 
            resources.ApplyResources(this.textEdit4, "textEdit4");
            this.textEdit4.Name = "textEdit4";
            this.textEdit4.Properties.AccessibleDescription = resources.GetString("textEdit4.Properties.AccessibleDescription");
            this.textEdit4.Properties.AccessibleName = resources.GetString("textEdit4.Properties.AccessibleName");
            this.textEdit4.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit4.Properties.Appearance.Font")));
            this.textEdit4.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("textEdit4.Properties.Appearance.FontSizeDelta")));
            this.textEdit4.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("textEdit4.Properties.Appearance.FontStyleDelta")));
            this.textEdit4.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("textEdit4.Properties.Appearance.GradientMode")));
            this.textEdit4.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("textEdit4.Properties.Appearance.Image")));
            this.textEdit4.Properties.Appearance.Options.UseFont = true;
            this.textEdit4.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textEdit4.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEdit4.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit4.Properties.AutoHeight")));
            this.textEdit4.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit4.Properties.Mask.AutoComplete")));
            this.textEdit4.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit4.Properties.Mask.BeepOnError")));
            this.textEdit4.Properties.Mask.EditMask = resources.GetString("textEdit4.Properties.Mask.EditMask");
            this.textEdit4.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit4.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit4.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit4.Properties.Mask.MaskType")));
            this.textEdit4.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit4.Properties.Mask.PlaceHolder")));
            this.textEdit4.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit4.Properties.Mask.SaveLiteral")));
            this.textEdit4.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit4.Properties.Mask.ShowPlaceHolders")));
            this.textEdit4.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit4.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit4.Properties.NullValuePrompt = resources.GetString("textEdit4.Properties.NullValuePrompt");
            this.textEdit4.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit4.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.AccessibleDescription = resources.GetString("comboBoxEdit1.Properties.AccessibleDescription");
            this.comboBoxEdit1.Properties.AccessibleName = resources.GetString("comboBoxEdit1.Properties.AccessibleName");
            this.comboBoxEdit1.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEdit1.Properties.AutoHeight")));
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            this.comboBoxEdit1.Properties.NullValuePrompt = resources.GetString("comboBoxEdit1.Properties.NullValuePrompt");
            this.comboBoxEdit1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEdit1.Properties.NullValuePromptShowForEmptyValue")));
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // lb_SubType
            // 
            resources.ApplyResources(this.lb_SubType, "lb_SubType");
            this.lb_SubType.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_SubType.Appearance.DisabledImage")));
            this.lb_SubType.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_SubType.Appearance.Font")));
            this.lb_SubType.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_SubType.Appearance.FontSizeDelta")));
            this.lb_SubType.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_SubType.Appearance.FontStyleDelta")));
            this.lb_SubType.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_SubType.Appearance.GradientMode")));
            this.lb_SubType.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_SubType.Appearance.HoverImage")));
            this.lb_SubType.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_SubType.Appearance.Image")));
            this.lb_SubType.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_SubType.Appearance.PressedImage")));
            this.lb_SubType.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_SubType.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_SubType.Name = "lb_SubType";
            // 
            // te_Cavity
            // 
            resources.ApplyResources(this.te_Cavity, "te_Cavity");
            this.te_Cavity.Name = "te_Cavity";
            this.te_Cavity.Properties.AccessibleDescription = resources.GetString("te_Cavity.Properties.AccessibleDescription");
            this.te_Cavity.Properties.AccessibleName = resources.GetString("te_Cavity.Properties.AccessibleName");
            this.te_Cavity.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Cavity.Properties.Appearance.Font")));
            this.te_Cavity.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_Cavity.Properties.Appearance.FontSizeDelta")));
            this.te_Cavity.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_Cavity.Properties.Appearance.FontStyleDelta")));
            this.te_Cavity.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_Cavity.Properties.Appearance.GradientMode")));
            this.te_Cavity.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_Cavity.Properties.Appearance.Image")));
            this.te_Cavity.Properties.Appearance.Options.UseFont = true;
            this.te_Cavity.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Cavity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Cavity.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Cavity.Properties.AutoHeight = ((bool)(resources.GetObject("te_Cavity.Properties.AutoHeight")));
            this.te_Cavity.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Cavity.Properties.Mask.AutoComplete")));
            this.te_Cavity.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Cavity.Properties.Mask.BeepOnError")));
            this.te_Cavity.Properties.Mask.EditMask = resources.GetString("te_Cavity.Properties.Mask.EditMask");
            this.te_Cavity.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Cavity.Properties.Mask.IgnoreMaskBlank")));
            this.te_Cavity.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Cavity.Properties.Mask.MaskType")));
            this.te_Cavity.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Cavity.Properties.Mask.PlaceHolder")));
            this.te_Cavity.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Cavity.Properties.Mask.SaveLiteral")));
            this.te_Cavity.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Cavity.Properties.Mask.ShowPlaceHolders")));
            this.te_Cavity.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Cavity.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Cavity.Properties.NullValuePrompt = resources.GetString("te_Cavity.Properties.NullValuePrompt");
            this.te_Cavity.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Cavity.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // textEdit5
            // 
            resources.ApplyResources(this.textEdit5, "textEdit5");
            this.textEdit5.Name = "textEdit5";
            this.textEdit5.Properties.AccessibleDescription = resources.GetString("textEdit5.Properties.AccessibleDescription");
            this.textEdit5.Properties.AccessibleName = resources.GetString("textEdit5.Properties.AccessibleName");
            this.textEdit5.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEdit5.Properties.Appearance.Font")));
            this.textEdit5.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("textEdit5.Properties.Appearance.FontSizeDelta")));
            this.textEdit5.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("textEdit5.Properties.Appearance.FontStyleDelta")));
            this.textEdit5.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("textEdit5.Properties.Appearance.GradientMode")));
            this.textEdit5.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("textEdit5.Properties.Appearance.Image")));
            this.textEdit5.Properties.Appearance.Options.UseFont = true;
            this.textEdit5.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textEdit5.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textEdit5.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit5.Properties.AutoHeight")));
            this.textEdit5.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit5.Properties.Mask.AutoComplete")));
            this.textEdit5.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit5.Properties.Mask.BeepOnError")));
            this.textEdit5.Properties.Mask.EditMask = resources.GetString("textEdit5.Properties.Mask.EditMask");
            this.textEdit5.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit5.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit5.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit5.Properties.Mask.MaskType")));
            this.textEdit5.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit5.Properties.Mask.PlaceHolder")));
            this.textEdit5.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit5.Properties.Mask.SaveLiteral")));
            this.textEdit5.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit5.Properties.Mask.ShowPlaceHolders")));
            this.textEdit5.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit5.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit5.Properties.NullValuePrompt = resources.GetString("textEdit5.Properties.NullValuePrompt");
            this.textEdit5.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit5.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.DisabledImage")));
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl6.Appearance.FontSizeDelta")));
            this.labelControl6.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl6.Appearance.FontStyleDelta")));
            this.labelControl6.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl6.Appearance.GradientMode")));
            this.labelControl6.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.HoverImage")));
            this.labelControl6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.Image")));
            this.labelControl6.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl6.Appearance.PressedImage")));
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl6.Name = "labelControl6";
            // 
            // buttonEdit1
            // 
            resources.ApplyResources(this.buttonEdit1, "buttonEdit1");
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.AccessibleDescription = resources.GetString("buttonEdit1.Properties.AccessibleDescription");
            this.buttonEdit1.Properties.AccessibleName = resources.GetString("buttonEdit1.Properties.AccessibleName");
            this.buttonEdit1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("buttonEdit1.Properties.Appearance.Font")));
            this.buttonEdit1.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("buttonEdit1.Properties.Appearance.FontSizeDelta")));
            this.buttonEdit1.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("buttonEdit1.Properties.Appearance.FontStyleDelta")));
            this.buttonEdit1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("buttonEdit1.Properties.Appearance.GradientMode")));
            this.buttonEdit1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit1.Properties.Appearance.Image")));
            this.buttonEdit1.Properties.Appearance.Options.UseFont = true;
            this.buttonEdit1.Properties.AutoHeight = ((bool)(resources.GetObject("buttonEdit1.Properties.AutoHeight")));
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("buttonEdit1.Properties.Mask.AutoComplete")));
            this.buttonEdit1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("buttonEdit1.Properties.Mask.BeepOnError")));
            this.buttonEdit1.Properties.Mask.EditMask = resources.GetString("buttonEdit1.Properties.Mask.EditMask");
            this.buttonEdit1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("buttonEdit1.Properties.Mask.IgnoreMaskBlank")));
            this.buttonEdit1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEdit1.Properties.Mask.MaskType")));
            this.buttonEdit1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("buttonEdit1.Properties.Mask.PlaceHolder")));
            this.buttonEdit1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("buttonEdit1.Properties.Mask.SaveLiteral")));
            this.buttonEdit1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("buttonEdit1.Properties.Mask.ShowPlaceHolders")));
            this.buttonEdit1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("buttonEdit1.Properties.Mask.UseMaskAsDisplayFormat")));
            this.buttonEdit1.Properties.NullValuePrompt = resources.GetString("buttonEdit1.Properties.NullValuePrompt");
            this.buttonEdit1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("buttonEdit1.Properties.NullValuePromptShowForEmptyValue")));
            this.buttonEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.DisabledImage")));
            this.labelControl7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl7.Appearance.Font")));
            this.labelControl7.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl7.Appearance.FontSizeDelta")));
            this.labelControl7.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl7.Appearance.FontStyleDelta")));
            this.labelControl7.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl7.Appearance.GradientMode")));
            this.labelControl7.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.HoverImage")));
            this.labelControl7.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.Image")));
            this.labelControl7.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl7.Appearance.PressedImage")));
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl7.Name = "labelControl7";
            // 
            // lb_CustomerNo
            // 
            resources.ApplyResources(this.lb_CustomerNo, "lb_CustomerNo");
            this.lb_CustomerNo.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_CustomerNo.Appearance.DisabledImage")));
            this.lb_CustomerNo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_CustomerNo.Appearance.Font")));
            this.lb_CustomerNo.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_CustomerNo.Appearance.FontSizeDelta")));
            this.lb_CustomerNo.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_CustomerNo.Appearance.FontStyleDelta")));
            this.lb_CustomerNo.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_CustomerNo.Appearance.GradientMode")));
            this.lb_CustomerNo.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_CustomerNo.Appearance.HoverImage")));
            this.lb_CustomerNo.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_CustomerNo.Appearance.Image")));
            this.lb_CustomerNo.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_CustomerNo.Appearance.PressedImage")));
            this.lb_CustomerNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_CustomerNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_CustomerNo.Name = "lb_CustomerNo";
            // 
            // lb_SerialNo
            // 
            resources.ApplyResources(this.lb_SerialNo, "lb_SerialNo");
            this.lb_SerialNo.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_SerialNo.Appearance.DisabledImage")));
            this.lb_SerialNo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_SerialNo.Appearance.Font")));
            this.lb_SerialNo.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_SerialNo.Appearance.FontSizeDelta")));
            this.lb_SerialNo.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_SerialNo.Appearance.FontStyleDelta")));
            this.lb_SerialNo.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_SerialNo.Appearance.ForeColor")));
            this.lb_SerialNo.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_SerialNo.Appearance.GradientMode")));
            this.lb_SerialNo.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_SerialNo.Appearance.HoverImage")));
            this.lb_SerialNo.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_SerialNo.Appearance.Image")));
            this.lb_SerialNo.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_SerialNo.Appearance.PressedImage")));
            this.lb_SerialNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_SerialNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_SerialNo.Name = "lb_SerialNo";
            // 
            // te_SerialNo
            // 
            resources.ApplyResources(this.te_SerialNo, "te_SerialNo");
            this.te_SerialNo.Name = "te_SerialNo";
            this.te_SerialNo.Properties.AccessibleDescription = resources.GetString("te_SerialNo.Properties.AccessibleDescription");
            this.te_SerialNo.Properties.AccessibleName = resources.GetString("te_SerialNo.Properties.AccessibleName");
            this.te_SerialNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_SerialNo.Properties.Appearance.Font")));
            this.te_SerialNo.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_SerialNo.Properties.Appearance.FontSizeDelta")));
            this.te_SerialNo.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_SerialNo.Properties.Appearance.FontStyleDelta")));
            this.te_SerialNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_SerialNo.Properties.Appearance.GradientMode")));
            this.te_SerialNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_SerialNo.Properties.Appearance.Image")));
            this.te_SerialNo.Properties.Appearance.Options.UseFont = true;
            this.te_SerialNo.Properties.Appearance.Options.UseTextOptions = true;
            this.te_SerialNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_SerialNo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_SerialNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_SerialNo.Properties.AutoHeight")));
            this.te_SerialNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_SerialNo.Properties.Mask.AutoComplete")));
            this.te_SerialNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_SerialNo.Properties.Mask.BeepOnError")));
            this.te_SerialNo.Properties.Mask.EditMask = resources.GetString("te_SerialNo.Properties.Mask.EditMask");
            this.te_SerialNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_SerialNo.Properties.Mask.IgnoreMaskBlank")));
            this.te_SerialNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_SerialNo.Properties.Mask.MaskType")));
            this.te_SerialNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_SerialNo.Properties.Mask.PlaceHolder")));
            this.te_SerialNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_SerialNo.Properties.Mask.SaveLiteral")));
            this.te_SerialNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_SerialNo.Properties.Mask.ShowPlaceHolders")));
            this.te_SerialNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_SerialNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_SerialNo.Properties.NullValuePrompt = resources.GetString("te_SerialNo.Properties.NullValuePrompt");
            this.te_SerialNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_SerialNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.cb_unit);
            this.xtraTabPage2.Controls.Add(this.labelControl2);
            this.xtraTabPage2.Controls.Add(this.tableLayoutPanel2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // cb_unit
            // 
            resources.ApplyResources(this.cb_unit, "cb_unit");
            this.cb_unit.Name = "cb_unit";
            this.cb_unit.Properties.AccessibleDescription = resources.GetString("cb_unit.Properties.AccessibleDescription");
            this.cb_unit.Properties.AccessibleName = resources.GetString("cb_unit.Properties.AccessibleName");
            this.cb_unit.Properties.AutoHeight = ((bool)(resources.GetObject("cb_unit.Properties.AutoHeight")));
            this.cb_unit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_unit.Properties.Buttons"))))});
            this.cb_unit.Properties.NullValuePrompt = resources.GetString("cb_unit.Properties.NullValuePrompt");
            this.cb_unit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cb_unit.Properties.NullValuePromptShowForEmptyValue")));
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
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.PartTableLayout, 3, 5);
            this.tableLayoutPanel2.Controls.Add(this.CsaTableLayout, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lb_PartNo, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.te_InSideDia, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.be_Image, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.lb_Image, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.lb_Rev, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelControl10, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.te_Rev, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.lb_Cost, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.lb_Description, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.te_Description, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.cb_SubType, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.te_Material, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lb_Color, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.lb_InSideDia, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.lb_Material, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lb_CSA, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lb_Manufacturer, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lb_OutSideDia, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.te_Manufacturer, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.te_Cost, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.be_Color, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.te_OutSideDia, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // PartTableLayout
            // 
            resources.ApplyResources(this.PartTableLayout, "PartTableLayout");
            this.PartTableLayout.Controls.Add(this.te_PartNo, 0, 0);
            this.PartTableLayout.Name = "PartTableLayout";
            // 
            // te_PartNo
            // 
            resources.ApplyResources(this.te_PartNo, "te_PartNo");
            this.te_PartNo.Name = "te_PartNo";
            this.te_PartNo.Properties.AccessibleDescription = resources.GetString("te_PartNo.Properties.AccessibleDescription");
            this.te_PartNo.Properties.AccessibleName = resources.GetString("te_PartNo.Properties.AccessibleName");
            this.te_PartNo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_PartNo.Properties.Appearance.Font")));
            this.te_PartNo.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_PartNo.Properties.Appearance.FontSizeDelta")));
            this.te_PartNo.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_PartNo.Properties.Appearance.FontStyleDelta")));
            this.te_PartNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_PartNo.Properties.Appearance.GradientMode")));
            this.te_PartNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_PartNo.Properties.Appearance.Image")));
            this.te_PartNo.Properties.Appearance.Options.UseFont = true;
            this.te_PartNo.Properties.Appearance.Options.UseTextOptions = true;
            this.te_PartNo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_PartNo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_PartNo.Properties.AutoHeight = ((bool)(resources.GetObject("te_PartNo.Properties.AutoHeight")));
            this.te_PartNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("te_PartNo.Properties.Buttons"))))});
            this.te_PartNo.Properties.NullValuePrompt = resources.GetString("te_PartNo.Properties.NullValuePrompt");
            this.te_PartNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_PartNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // CsaTableLayout
            // 
            resources.ApplyResources(this.CsaTableLayout, "CsaTableLayout");
            this.CsaTableLayout.Controls.Add(this.te_CSA_special, 0, 0);
            this.CsaTableLayout.Controls.Add(this.te_AWG, 2, 0);
            this.CsaTableLayout.Controls.Add(this.lb_sq, 1, 0);
            this.CsaTableLayout.Controls.Add(this.lb_AWG, 3, 0);
            this.CsaTableLayout.Name = "CsaTableLayout";
            // 
            // te_CSA_special
            // 
            resources.ApplyResources(this.te_CSA_special, "te_CSA_special");
            this.te_CSA_special.Name = "te_CSA_special";
            this.te_CSA_special.Properties.AccessibleDescription = resources.GetString("te_CSA_special.Properties.AccessibleDescription");
            this.te_CSA_special.Properties.AccessibleName = resources.GetString("te_CSA_special.Properties.AccessibleName");
            this.te_CSA_special.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_CSA_special.Properties.Appearance.Font")));
            this.te_CSA_special.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_CSA_special.Properties.Appearance.FontSizeDelta")));
            this.te_CSA_special.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_CSA_special.Properties.Appearance.FontStyleDelta")));
            this.te_CSA_special.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_CSA_special.Properties.Appearance.GradientMode")));
            this.te_CSA_special.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_CSA_special.Properties.Appearance.Image")));
            this.te_CSA_special.Properties.Appearance.Options.UseFont = true;
            this.te_CSA_special.Properties.Appearance.Options.UseTextOptions = true;
            this.te_CSA_special.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_CSA_special.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_CSA_special.Properties.AutoHeight = ((bool)(resources.GetObject("te_CSA_special.Properties.AutoHeight")));
            this.te_CSA_special.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_CSA_special.Properties.Mask.AutoComplete")));
            this.te_CSA_special.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_CSA_special.Properties.Mask.BeepOnError")));
            this.te_CSA_special.Properties.Mask.EditMask = resources.GetString("te_CSA_special.Properties.Mask.EditMask");
            this.te_CSA_special.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_CSA_special.Properties.Mask.IgnoreMaskBlank")));
            this.te_CSA_special.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_CSA_special.Properties.Mask.MaskType")));
            this.te_CSA_special.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_CSA_special.Properties.Mask.PlaceHolder")));
            this.te_CSA_special.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_CSA_special.Properties.Mask.SaveLiteral")));
            this.te_CSA_special.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_CSA_special.Properties.Mask.ShowPlaceHolders")));
            this.te_CSA_special.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_CSA_special.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_CSA_special.Properties.NullValuePrompt = resources.GetString("te_CSA_special.Properties.NullValuePrompt");
            this.te_CSA_special.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_CSA_special.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // te_AWG
            // 
            resources.ApplyResources(this.te_AWG, "te_AWG");
            this.te_AWG.Name = "te_AWG";
            this.te_AWG.Properties.AccessibleDescription = resources.GetString("te_AWG.Properties.AccessibleDescription");
            this.te_AWG.Properties.AccessibleName = resources.GetString("te_AWG.Properties.AccessibleName");
            this.te_AWG.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_AWG.Properties.Appearance.Font")));
            this.te_AWG.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_AWG.Properties.Appearance.FontSizeDelta")));
            this.te_AWG.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_AWG.Properties.Appearance.FontStyleDelta")));
            this.te_AWG.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_AWG.Properties.Appearance.GradientMode")));
            this.te_AWG.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_AWG.Properties.Appearance.Image")));
            this.te_AWG.Properties.Appearance.Options.UseFont = true;
            this.te_AWG.Properties.Appearance.Options.UseTextOptions = true;
            this.te_AWG.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_AWG.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_AWG.Properties.AutoHeight = ((bool)(resources.GetObject("te_AWG.Properties.AutoHeight")));
            this.te_AWG.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_AWG.Properties.Mask.AutoComplete")));
            this.te_AWG.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_AWG.Properties.Mask.BeepOnError")));
            this.te_AWG.Properties.Mask.EditMask = resources.GetString("te_AWG.Properties.Mask.EditMask");
            this.te_AWG.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_AWG.Properties.Mask.IgnoreMaskBlank")));
            this.te_AWG.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_AWG.Properties.Mask.MaskType")));
            this.te_AWG.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_AWG.Properties.Mask.PlaceHolder")));
            this.te_AWG.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_AWG.Properties.Mask.SaveLiteral")));
            this.te_AWG.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_AWG.Properties.Mask.ShowPlaceHolders")));
            this.te_AWG.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_AWG.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_AWG.Properties.NullValuePrompt = resources.GetString("te_AWG.Properties.NullValuePrompt");
            this.te_AWG.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_AWG.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lb_sq
            // 
            resources.ApplyResources(this.lb_sq, "lb_sq");
            this.lb_sq.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_sq.Appearance.DisabledImage")));
            this.lb_sq.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_sq.Appearance.Font")));
            this.lb_sq.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_sq.Appearance.FontSizeDelta")));
            this.lb_sq.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_sq.Appearance.FontStyleDelta")));
            this.lb_sq.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_sq.Appearance.ForeColor")));
            this.lb_sq.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_sq.Appearance.GradientMode")));
            this.lb_sq.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_sq.Appearance.HoverImage")));
            this.lb_sq.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_sq.Appearance.Image")));
            this.lb_sq.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_sq.Appearance.PressedImage")));
            this.lb_sq.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_sq.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_sq.Name = "lb_sq";
            // 
            // lb_AWG
            // 
            resources.ApplyResources(this.lb_AWG, "lb_AWG");
            this.lb_AWG.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_AWG.Appearance.DisabledImage")));
            this.lb_AWG.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_AWG.Appearance.Font")));
            this.lb_AWG.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_AWG.Appearance.FontSizeDelta")));
            this.lb_AWG.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_AWG.Appearance.FontStyleDelta")));
            this.lb_AWG.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_AWG.Appearance.ForeColor")));
            this.lb_AWG.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_AWG.Appearance.GradientMode")));
            this.lb_AWG.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_AWG.Appearance.HoverImage")));
            this.lb_AWG.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_AWG.Appearance.Image")));
            this.lb_AWG.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_AWG.Appearance.PressedImage")));
            this.lb_AWG.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_AWG.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_AWG.Name = "lb_AWG";
            // 
            // lb_PartNo
            // 
            resources.ApplyResources(this.lb_PartNo, "lb_PartNo");
            this.lb_PartNo.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_PartNo.Appearance.DisabledImage")));
            this.lb_PartNo.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_PartNo.Appearance.Font")));
            this.lb_PartNo.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_PartNo.Appearance.FontSizeDelta")));
            this.lb_PartNo.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_PartNo.Appearance.FontStyleDelta")));
            this.lb_PartNo.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_PartNo.Appearance.ForeColor")));
            this.lb_PartNo.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_PartNo.Appearance.GradientMode")));
            this.lb_PartNo.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_PartNo.Appearance.HoverImage")));
            this.lb_PartNo.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_PartNo.Appearance.Image")));
            this.lb_PartNo.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_PartNo.Appearance.PressedImage")));
            this.lb_PartNo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_PartNo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_PartNo.Name = "lb_PartNo";
            // 
            // te_InSideDia
            // 
            resources.ApplyResources(this.te_InSideDia, "te_InSideDia");
            this.te_InSideDia.Name = "te_InSideDia";
            this.te_InSideDia.Properties.AccessibleDescription = resources.GetString("te_InSideDia.Properties.AccessibleDescription");
            this.te_InSideDia.Properties.AccessibleName = resources.GetString("te_InSideDia.Properties.AccessibleName");
            this.te_InSideDia.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_InSideDia.Properties.Appearance.Font")));
            this.te_InSideDia.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_InSideDia.Properties.Appearance.FontSizeDelta")));
            this.te_InSideDia.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_InSideDia.Properties.Appearance.FontStyleDelta")));
            this.te_InSideDia.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_InSideDia.Properties.Appearance.GradientMode")));
            this.te_InSideDia.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_InSideDia.Properties.Appearance.Image")));
            this.te_InSideDia.Properties.Appearance.Options.UseFont = true;
            this.te_InSideDia.Properties.Appearance.Options.UseTextOptions = true;
            this.te_InSideDia.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_InSideDia.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_InSideDia.Properties.AutoHeight = ((bool)(resources.GetObject("te_InSideDia.Properties.AutoHeight")));
            this.te_InSideDia.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_InSideDia.Properties.Mask.AutoComplete")));
            this.te_InSideDia.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_InSideDia.Properties.Mask.BeepOnError")));
            this.te_InSideDia.Properties.Mask.EditMask = resources.GetString("te_InSideDia.Properties.Mask.EditMask");
            this.te_InSideDia.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_InSideDia.Properties.Mask.IgnoreMaskBlank")));
            this.te_InSideDia.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_InSideDia.Properties.Mask.MaskType")));
            this.te_InSideDia.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_InSideDia.Properties.Mask.PlaceHolder")));
            this.te_InSideDia.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_InSideDia.Properties.Mask.SaveLiteral")));
            this.te_InSideDia.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_InSideDia.Properties.Mask.ShowPlaceHolders")));
            this.te_InSideDia.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_InSideDia.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_InSideDia.Properties.NullValuePrompt = resources.GetString("te_InSideDia.Properties.NullValuePrompt");
            this.te_InSideDia.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_InSideDia.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // be_Image
            // 
            resources.ApplyResources(this.be_Image, "be_Image");
            this.be_Image.Name = "be_Image";
            this.be_Image.Properties.AccessibleDescription = resources.GetString("be_Image.Properties.AccessibleDescription");
            this.be_Image.Properties.AccessibleName = resources.GetString("be_Image.Properties.AccessibleName");
            this.be_Image.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("be_Image.Properties.Appearance.Font")));
            this.be_Image.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("be_Image.Properties.Appearance.FontSizeDelta")));
            this.be_Image.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("be_Image.Properties.Appearance.FontStyleDelta")));
            this.be_Image.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("be_Image.Properties.Appearance.GradientMode")));
            this.be_Image.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("be_Image.Properties.Appearance.Image")));
            this.be_Image.Properties.Appearance.Options.UseFont = true;
            this.be_Image.Properties.AutoHeight = ((bool)(resources.GetObject("be_Image.Properties.AutoHeight")));
            this.be_Image.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.be_Image.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("be_Image.Properties.Mask.AutoComplete")));
            this.be_Image.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("be_Image.Properties.Mask.BeepOnError")));
            this.be_Image.Properties.Mask.EditMask = resources.GetString("be_Image.Properties.Mask.EditMask");
            this.be_Image.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("be_Image.Properties.Mask.IgnoreMaskBlank")));
            this.be_Image.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("be_Image.Properties.Mask.MaskType")));
            this.be_Image.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("be_Image.Properties.Mask.PlaceHolder")));
            this.be_Image.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("be_Image.Properties.Mask.SaveLiteral")));
            this.be_Image.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("be_Image.Properties.Mask.ShowPlaceHolders")));
            this.be_Image.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("be_Image.Properties.Mask.UseMaskAsDisplayFormat")));
            this.be_Image.Properties.NullValuePrompt = resources.GetString("be_Image.Properties.NullValuePrompt");
            this.be_Image.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("be_Image.Properties.NullValuePromptShowForEmptyValue")));
            this.be_Image.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // lb_Image
            // 
            resources.ApplyResources(this.lb_Image, "lb_Image");
            this.lb_Image.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_Image.Appearance.DisabledImage")));
            this.lb_Image.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Image.Appearance.Font")));
            this.lb_Image.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_Image.Appearance.FontSizeDelta")));
            this.lb_Image.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_Image.Appearance.FontStyleDelta")));
            this.lb_Image.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_Image.Appearance.GradientMode")));
            this.lb_Image.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_Image.Appearance.HoverImage")));
            this.lb_Image.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_Image.Appearance.Image")));
            this.lb_Image.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_Image.Appearance.PressedImage")));
            this.lb_Image.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Image.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_Image.Name = "lb_Image";
            // 
            // lb_Rev
            // 
            resources.ApplyResources(this.lb_Rev, "lb_Rev");
            this.lb_Rev.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_Rev.Appearance.DisabledImage")));
            this.lb_Rev.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Rev.Appearance.Font")));
            this.lb_Rev.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_Rev.Appearance.FontSizeDelta")));
            this.lb_Rev.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_Rev.Appearance.FontStyleDelta")));
            this.lb_Rev.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_Rev.Appearance.GradientMode")));
            this.lb_Rev.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_Rev.Appearance.HoverImage")));
            this.lb_Rev.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_Rev.Appearance.Image")));
            this.lb_Rev.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_Rev.Appearance.PressedImage")));
            this.lb_Rev.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Rev.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_Rev.Name = "lb_Rev";
            // 
            // labelControl10
            // 
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl10.Appearance.DisabledImage")));
            this.labelControl10.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl10.Appearance.Font")));
            this.labelControl10.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl10.Appearance.FontSizeDelta")));
            this.labelControl10.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl10.Appearance.FontStyleDelta")));
            this.labelControl10.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl10.Appearance.GradientMode")));
            this.labelControl10.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl10.Appearance.HoverImage")));
            this.labelControl10.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl10.Appearance.Image")));
            this.labelControl10.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl10.Appearance.PressedImage")));
            this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl10.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl10.Name = "labelControl10";
            // 
            // te_Rev
            // 
            resources.ApplyResources(this.te_Rev, "te_Rev");
            this.te_Rev.Name = "te_Rev";
            this.te_Rev.Properties.AccessibleDescription = resources.GetString("te_Rev.Properties.AccessibleDescription");
            this.te_Rev.Properties.AccessibleName = resources.GetString("te_Rev.Properties.AccessibleName");
            this.te_Rev.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Rev.Properties.Appearance.Font")));
            this.te_Rev.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_Rev.Properties.Appearance.FontSizeDelta")));
            this.te_Rev.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_Rev.Properties.Appearance.FontStyleDelta")));
            this.te_Rev.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_Rev.Properties.Appearance.GradientMode")));
            this.te_Rev.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_Rev.Properties.Appearance.Image")));
            this.te_Rev.Properties.Appearance.Options.UseFont = true;
            this.te_Rev.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Rev.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Rev.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Rev.Properties.AutoHeight = ((bool)(resources.GetObject("te_Rev.Properties.AutoHeight")));
            this.te_Rev.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Rev.Properties.Mask.AutoComplete")));
            this.te_Rev.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Rev.Properties.Mask.BeepOnError")));
            this.te_Rev.Properties.Mask.EditMask = resources.GetString("te_Rev.Properties.Mask.EditMask");
            this.te_Rev.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Rev.Properties.Mask.IgnoreMaskBlank")));
            this.te_Rev.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Rev.Properties.Mask.MaskType")));
            this.te_Rev.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Rev.Properties.Mask.PlaceHolder")));
            this.te_Rev.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Rev.Properties.Mask.SaveLiteral")));
            this.te_Rev.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Rev.Properties.Mask.ShowPlaceHolders")));
            this.te_Rev.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Rev.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Rev.Properties.NullValuePrompt = resources.GetString("te_Rev.Properties.NullValuePrompt");
            this.te_Rev.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Rev.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lb_Cost
            // 
            resources.ApplyResources(this.lb_Cost, "lb_Cost");
            this.lb_Cost.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_Cost.Appearance.DisabledImage")));
            this.lb_Cost.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Cost.Appearance.Font")));
            this.lb_Cost.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_Cost.Appearance.FontSizeDelta")));
            this.lb_Cost.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_Cost.Appearance.FontStyleDelta")));
            this.lb_Cost.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_Cost.Appearance.GradientMode")));
            this.lb_Cost.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_Cost.Appearance.HoverImage")));
            this.lb_Cost.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_Cost.Appearance.Image")));
            this.lb_Cost.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_Cost.Appearance.PressedImage")));
            this.lb_Cost.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Cost.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_Cost.Name = "lb_Cost";
            // 
            // lb_Description
            // 
            resources.ApplyResources(this.lb_Description, "lb_Description");
            this.lb_Description.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_Description.Appearance.DisabledImage")));
            this.lb_Description.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Description.Appearance.Font")));
            this.lb_Description.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_Description.Appearance.FontSizeDelta")));
            this.lb_Description.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_Description.Appearance.FontStyleDelta")));
            this.lb_Description.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_Description.Appearance.GradientMode")));
            this.lb_Description.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_Description.Appearance.HoverImage")));
            this.lb_Description.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_Description.Appearance.Image")));
            this.lb_Description.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_Description.Appearance.PressedImage")));
            this.lb_Description.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Description.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_Description.Name = "lb_Description";
            // 
            // te_Description
            // 
            resources.ApplyResources(this.te_Description, "te_Description");
            this.te_Description.Name = "te_Description";
            this.te_Description.Properties.AccessibleDescription = resources.GetString("te_Description.Properties.AccessibleDescription");
            this.te_Description.Properties.AccessibleName = resources.GetString("te_Description.Properties.AccessibleName");
            this.te_Description.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Description.Properties.Appearance.Font")));
            this.te_Description.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_Description.Properties.Appearance.FontSizeDelta")));
            this.te_Description.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_Description.Properties.Appearance.FontStyleDelta")));
            this.te_Description.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_Description.Properties.Appearance.GradientMode")));
            this.te_Description.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_Description.Properties.Appearance.Image")));
            this.te_Description.Properties.Appearance.Options.UseFont = true;
            this.te_Description.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Description.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Description.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Description.Properties.AutoHeight = ((bool)(resources.GetObject("te_Description.Properties.AutoHeight")));
            this.te_Description.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Description.Properties.Mask.AutoComplete")));
            this.te_Description.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Description.Properties.Mask.BeepOnError")));
            this.te_Description.Properties.Mask.EditMask = resources.GetString("te_Description.Properties.Mask.EditMask");
            this.te_Description.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Description.Properties.Mask.IgnoreMaskBlank")));
            this.te_Description.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Description.Properties.Mask.MaskType")));
            this.te_Description.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Description.Properties.Mask.PlaceHolder")));
            this.te_Description.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Description.Properties.Mask.SaveLiteral")));
            this.te_Description.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Description.Properties.Mask.ShowPlaceHolders")));
            this.te_Description.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Description.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Description.Properties.NullValuePrompt = resources.GetString("te_Description.Properties.NullValuePrompt");
            this.te_Description.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Description.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // cb_SubType
            // 
            resources.ApplyResources(this.cb_SubType, "cb_SubType");
            this.cb_SubType.Name = "cb_SubType";
            this.cb_SubType.Properties.AccessibleDescription = resources.GetString("cb_SubType.Properties.AccessibleDescription");
            this.cb_SubType.Properties.AccessibleName = resources.GetString("cb_SubType.Properties.AccessibleName");
            this.cb_SubType.Properties.AutoHeight = ((bool)(resources.GetObject("cb_SubType.Properties.AutoHeight")));
            this.cb_SubType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_SubType.Properties.Buttons"))))});
            this.cb_SubType.Properties.NullValuePrompt = resources.GetString("cb_SubType.Properties.NullValuePrompt");
            this.cb_SubType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cb_SubType.Properties.NullValuePromptShowForEmptyValue")));
            this.cb_SubType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // te_Material
            // 
            resources.ApplyResources(this.te_Material, "te_Material");
            this.te_Material.Name = "te_Material";
            this.te_Material.Properties.AccessibleDescription = resources.GetString("te_Material.Properties.AccessibleDescription");
            this.te_Material.Properties.AccessibleName = resources.GetString("te_Material.Properties.AccessibleName");
            this.te_Material.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Material.Properties.Appearance.Font")));
            this.te_Material.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_Material.Properties.Appearance.FontSizeDelta")));
            this.te_Material.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_Material.Properties.Appearance.FontStyleDelta")));
            this.te_Material.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_Material.Properties.Appearance.GradientMode")));
            this.te_Material.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_Material.Properties.Appearance.Image")));
            this.te_Material.Properties.Appearance.Options.UseFont = true;
            this.te_Material.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Material.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Material.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Material.Properties.AutoHeight = ((bool)(resources.GetObject("te_Material.Properties.AutoHeight")));
            this.te_Material.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Material.Properties.Mask.AutoComplete")));
            this.te_Material.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Material.Properties.Mask.BeepOnError")));
            this.te_Material.Properties.Mask.EditMask = resources.GetString("te_Material.Properties.Mask.EditMask");
            this.te_Material.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Material.Properties.Mask.IgnoreMaskBlank")));
            this.te_Material.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Material.Properties.Mask.MaskType")));
            this.te_Material.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Material.Properties.Mask.PlaceHolder")));
            this.te_Material.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Material.Properties.Mask.SaveLiteral")));
            this.te_Material.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Material.Properties.Mask.ShowPlaceHolders")));
            this.te_Material.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Material.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Material.Properties.NullValuePrompt = resources.GetString("te_Material.Properties.NullValuePrompt");
            this.te_Material.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Material.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lb_Color
            // 
            resources.ApplyResources(this.lb_Color, "lb_Color");
            this.lb_Color.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_Color.Appearance.DisabledImage")));
            this.lb_Color.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Color.Appearance.Font")));
            this.lb_Color.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_Color.Appearance.FontSizeDelta")));
            this.lb_Color.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_Color.Appearance.FontStyleDelta")));
            this.lb_Color.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_Color.Appearance.ForeColor")));
            this.lb_Color.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_Color.Appearance.GradientMode")));
            this.lb_Color.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_Color.Appearance.HoverImage")));
            this.lb_Color.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_Color.Appearance.Image")));
            this.lb_Color.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_Color.Appearance.PressedImage")));
            this.lb_Color.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Color.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_Color.Name = "lb_Color";
            // 
            // lb_InSideDia
            // 
            resources.ApplyResources(this.lb_InSideDia, "lb_InSideDia");
            this.lb_InSideDia.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_InSideDia.Appearance.DisabledImage")));
            this.lb_InSideDia.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_InSideDia.Appearance.Font")));
            this.lb_InSideDia.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_InSideDia.Appearance.FontSizeDelta")));
            this.lb_InSideDia.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_InSideDia.Appearance.FontStyleDelta")));
            this.lb_InSideDia.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_InSideDia.Appearance.GradientMode")));
            this.lb_InSideDia.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_InSideDia.Appearance.HoverImage")));
            this.lb_InSideDia.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_InSideDia.Appearance.Image")));
            this.lb_InSideDia.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_InSideDia.Appearance.PressedImage")));
            this.lb_InSideDia.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_InSideDia.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_InSideDia.Name = "lb_InSideDia";
            // 
            // lb_Material
            // 
            resources.ApplyResources(this.lb_Material, "lb_Material");
            this.lb_Material.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_Material.Appearance.DisabledImage")));
            this.lb_Material.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Material.Appearance.Font")));
            this.lb_Material.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_Material.Appearance.FontSizeDelta")));
            this.lb_Material.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_Material.Appearance.FontStyleDelta")));
            this.lb_Material.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_Material.Appearance.ForeColor")));
            this.lb_Material.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_Material.Appearance.GradientMode")));
            this.lb_Material.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_Material.Appearance.HoverImage")));
            this.lb_Material.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_Material.Appearance.Image")));
            this.lb_Material.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_Material.Appearance.PressedImage")));
            this.lb_Material.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Material.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_Material.Name = "lb_Material";
            // 
            // lb_CSA
            // 
            resources.ApplyResources(this.lb_CSA, "lb_CSA");
            this.lb_CSA.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_CSA.Appearance.DisabledImage")));
            this.lb_CSA.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_CSA.Appearance.Font")));
            this.lb_CSA.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_CSA.Appearance.FontSizeDelta")));
            this.lb_CSA.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_CSA.Appearance.FontStyleDelta")));
            this.lb_CSA.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lb_CSA.Appearance.ForeColor")));
            this.lb_CSA.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_CSA.Appearance.GradientMode")));
            this.lb_CSA.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_CSA.Appearance.HoverImage")));
            this.lb_CSA.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_CSA.Appearance.Image")));
            this.lb_CSA.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_CSA.Appearance.PressedImage")));
            this.lb_CSA.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_CSA.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_CSA.Name = "lb_CSA";
            // 
            // lb_Manufacturer
            // 
            resources.ApplyResources(this.lb_Manufacturer, "lb_Manufacturer");
            this.lb_Manufacturer.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_Manufacturer.Appearance.DisabledImage")));
            this.lb_Manufacturer.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Manufacturer.Appearance.Font")));
            this.lb_Manufacturer.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_Manufacturer.Appearance.FontSizeDelta")));
            this.lb_Manufacturer.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_Manufacturer.Appearance.FontStyleDelta")));
            this.lb_Manufacturer.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_Manufacturer.Appearance.GradientMode")));
            this.lb_Manufacturer.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_Manufacturer.Appearance.HoverImage")));
            this.lb_Manufacturer.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_Manufacturer.Appearance.Image")));
            this.lb_Manufacturer.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_Manufacturer.Appearance.PressedImage")));
            this.lb_Manufacturer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_Manufacturer.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_Manufacturer.Name = "lb_Manufacturer";
            // 
            // lb_OutSideDia
            // 
            resources.ApplyResources(this.lb_OutSideDia, "lb_OutSideDia");
            this.lb_OutSideDia.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lb_OutSideDia.Appearance.DisabledImage")));
            this.lb_OutSideDia.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_OutSideDia.Appearance.Font")));
            this.lb_OutSideDia.Appearance.FontSizeDelta = ((int)(resources.GetObject("lb_OutSideDia.Appearance.FontSizeDelta")));
            this.lb_OutSideDia.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lb_OutSideDia.Appearance.FontStyleDelta")));
            this.lb_OutSideDia.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lb_OutSideDia.Appearance.GradientMode")));
            this.lb_OutSideDia.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lb_OutSideDia.Appearance.HoverImage")));
            this.lb_OutSideDia.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_OutSideDia.Appearance.Image")));
            this.lb_OutSideDia.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lb_OutSideDia.Appearance.PressedImage")));
            this.lb_OutSideDia.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lb_OutSideDia.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lb_OutSideDia.Name = "lb_OutSideDia";
            // 
            // te_Manufacturer
            // 
            resources.ApplyResources(this.te_Manufacturer, "te_Manufacturer");
            this.te_Manufacturer.Name = "te_Manufacturer";
            this.te_Manufacturer.Properties.AccessibleDescription = resources.GetString("te_Manufacturer.Properties.AccessibleDescription");
            this.te_Manufacturer.Properties.AccessibleName = resources.GetString("te_Manufacturer.Properties.AccessibleName");
            this.te_Manufacturer.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Manufacturer.Properties.Appearance.Font")));
            this.te_Manufacturer.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_Manufacturer.Properties.Appearance.FontSizeDelta")));
            this.te_Manufacturer.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_Manufacturer.Properties.Appearance.FontStyleDelta")));
            this.te_Manufacturer.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_Manufacturer.Properties.Appearance.GradientMode")));
            this.te_Manufacturer.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_Manufacturer.Properties.Appearance.Image")));
            this.te_Manufacturer.Properties.Appearance.Options.UseFont = true;
            this.te_Manufacturer.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Manufacturer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Manufacturer.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Manufacturer.Properties.AutoHeight = ((bool)(resources.GetObject("te_Manufacturer.Properties.AutoHeight")));
            this.te_Manufacturer.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Manufacturer.Properties.Mask.AutoComplete")));
            this.te_Manufacturer.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.BeepOnError")));
            this.te_Manufacturer.Properties.Mask.EditMask = resources.GetString("te_Manufacturer.Properties.Mask.EditMask");
            this.te_Manufacturer.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.IgnoreMaskBlank")));
            this.te_Manufacturer.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Manufacturer.Properties.Mask.MaskType")));
            this.te_Manufacturer.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Manufacturer.Properties.Mask.PlaceHolder")));
            this.te_Manufacturer.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.SaveLiteral")));
            this.te_Manufacturer.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.ShowPlaceHolders")));
            this.te_Manufacturer.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Manufacturer.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Manufacturer.Properties.NullValuePrompt = resources.GetString("te_Manufacturer.Properties.NullValuePrompt");
            this.te_Manufacturer.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Manufacturer.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // te_Cost
            // 
            resources.ApplyResources(this.te_Cost, "te_Cost");
            this.te_Cost.Name = "te_Cost";
            this.te_Cost.Properties.AccessibleDescription = resources.GetString("te_Cost.Properties.AccessibleDescription");
            this.te_Cost.Properties.AccessibleName = resources.GetString("te_Cost.Properties.AccessibleName");
            this.te_Cost.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_Cost.Properties.Appearance.Font")));
            this.te_Cost.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_Cost.Properties.Appearance.FontSizeDelta")));
            this.te_Cost.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_Cost.Properties.Appearance.FontStyleDelta")));
            this.te_Cost.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_Cost.Properties.Appearance.GradientMode")));
            this.te_Cost.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_Cost.Properties.Appearance.Image")));
            this.te_Cost.Properties.Appearance.Options.UseFont = true;
            this.te_Cost.Properties.Appearance.Options.UseTextOptions = true;
            this.te_Cost.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_Cost.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_Cost.Properties.AutoHeight = ((bool)(resources.GetObject("te_Cost.Properties.AutoHeight")));
            this.te_Cost.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_Cost.Properties.Mask.AutoComplete")));
            this.te_Cost.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_Cost.Properties.Mask.BeepOnError")));
            this.te_Cost.Properties.Mask.EditMask = resources.GetString("te_Cost.Properties.Mask.EditMask");
            this.te_Cost.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_Cost.Properties.Mask.IgnoreMaskBlank")));
            this.te_Cost.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_Cost.Properties.Mask.MaskType")));
            this.te_Cost.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_Cost.Properties.Mask.PlaceHolder")));
            this.te_Cost.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_Cost.Properties.Mask.SaveLiteral")));
            this.te_Cost.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_Cost.Properties.Mask.ShowPlaceHolders")));
            this.te_Cost.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_Cost.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_Cost.Properties.NullValuePrompt = resources.GetString("te_Cost.Properties.NullValuePrompt");
            this.te_Cost.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_Cost.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // be_Color
            // 
            resources.ApplyResources(this.be_Color, "be_Color");
            this.be_Color.Name = "be_Color";
            this.be_Color.Properties.AccessibleDescription = resources.GetString("be_Color.Properties.AccessibleDescription");
            this.be_Color.Properties.AccessibleName = resources.GetString("be_Color.Properties.AccessibleName");
            this.be_Color.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("be_Color.Properties.Appearance.Font")));
            this.be_Color.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("be_Color.Properties.Appearance.FontSizeDelta")));
            this.be_Color.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("be_Color.Properties.Appearance.FontStyleDelta")));
            this.be_Color.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("be_Color.Properties.Appearance.GradientMode")));
            this.be_Color.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("be_Color.Properties.Appearance.Image")));
            this.be_Color.Properties.Appearance.Options.UseFont = true;
            this.be_Color.Properties.Appearance.Options.UseTextOptions = true;
            this.be_Color.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.be_Color.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.be_Color.Properties.AutoHeight = ((bool)(resources.GetObject("be_Color.Properties.AutoHeight")));
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            resources.ApplyResources(serializableAppearanceObject2, "serializableAppearanceObject2");
            this.be_Color.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("be_Color.Properties.Buttons"))), resources.GetString("be_Color.Properties.Buttons1"), ((int)(resources.GetObject("be_Color.Properties.Buttons2"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons3"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons4"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("be_Color.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("be_Color.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("be_Color.Properties.Buttons8"), ((object)(resources.GetString("be_Color.Properties.Buttons9"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("be_Color.Properties.Buttons10"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("be_Color.Properties.Buttons12"))), resources.GetString("be_Color.Properties.Buttons13"), ((int)(resources.GetObject("be_Color.Properties.Buttons14"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons15"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons16"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("be_Color.Properties.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("be_Color.Properties.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("be_Color.Properties.Buttons20"), ((object)(resources.GetString("be_Color.Properties.Buttons21"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("be_Color.Properties.Buttons22"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons23"))))});
            this.be_Color.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("be_Color.Properties.Mask.AutoComplete")));
            this.be_Color.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("be_Color.Properties.Mask.BeepOnError")));
            this.be_Color.Properties.Mask.EditMask = resources.GetString("be_Color.Properties.Mask.EditMask");
            this.be_Color.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("be_Color.Properties.Mask.IgnoreMaskBlank")));
            this.be_Color.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("be_Color.Properties.Mask.MaskType")));
            this.be_Color.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("be_Color.Properties.Mask.PlaceHolder")));
            this.be_Color.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("be_Color.Properties.Mask.SaveLiteral")));
            this.be_Color.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("be_Color.Properties.Mask.ShowPlaceHolders")));
            this.be_Color.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("be_Color.Properties.Mask.UseMaskAsDisplayFormat")));
            this.be_Color.Properties.NullValuePrompt = resources.GetString("be_Color.Properties.NullValuePrompt");
            this.be_Color.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("be_Color.Properties.NullValuePromptShowForEmptyValue")));
            this.be_Color.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.be_Color.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.be_Color_ButtonClick);
            // 
            // te_OutSideDia
            // 
            resources.ApplyResources(this.te_OutSideDia, "te_OutSideDia");
            this.te_OutSideDia.Name = "te_OutSideDia";
            this.te_OutSideDia.Properties.AccessibleDescription = resources.GetString("te_OutSideDia.Properties.AccessibleDescription");
            this.te_OutSideDia.Properties.AccessibleName = resources.GetString("te_OutSideDia.Properties.AccessibleName");
            this.te_OutSideDia.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("te_OutSideDia.Properties.Appearance.Font")));
            this.te_OutSideDia.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("te_OutSideDia.Properties.Appearance.FontSizeDelta")));
            this.te_OutSideDia.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("te_OutSideDia.Properties.Appearance.FontStyleDelta")));
            this.te_OutSideDia.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("te_OutSideDia.Properties.Appearance.GradientMode")));
            this.te_OutSideDia.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("te_OutSideDia.Properties.Appearance.Image")));
            this.te_OutSideDia.Properties.Appearance.Options.UseFont = true;
            this.te_OutSideDia.Properties.Appearance.Options.UseTextOptions = true;
            this.te_OutSideDia.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.te_OutSideDia.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.te_OutSideDia.Properties.AutoHeight = ((bool)(resources.GetObject("te_OutSideDia.Properties.AutoHeight")));
            this.te_OutSideDia.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("te_OutSideDia.Properties.Mask.AutoComplete")));
            this.te_OutSideDia.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("te_OutSideDia.Properties.Mask.BeepOnError")));
            this.te_OutSideDia.Properties.Mask.EditMask = resources.GetString("te_OutSideDia.Properties.Mask.EditMask");
            this.te_OutSideDia.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("te_OutSideDia.Properties.Mask.IgnoreMaskBlank")));
            this.te_OutSideDia.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("te_OutSideDia.Properties.Mask.MaskType")));
            this.te_OutSideDia.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("te_OutSideDia.Properties.Mask.PlaceHolder")));
            this.te_OutSideDia.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("te_OutSideDia.Properties.Mask.SaveLiteral")));
            this.te_OutSideDia.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("te_OutSideDia.Properties.Mask.ShowPlaceHolders")));
            this.te_OutSideDia.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("te_OutSideDia.Properties.Mask.UseMaskAsDisplayFormat")));
            this.te_OutSideDia.Properties.NullValuePrompt = resources.GetString("te_OutSideDia.Properties.NullValuePrompt");
            this.te_OutSideDia.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("te_OutSideDia.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton1.Appearance.Font")));
            this.simpleButton1.Appearance.FontSizeDelta = ((int)(resources.GetObject("simpleButton1.Appearance.FontSizeDelta")));
            this.simpleButton1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("simpleButton1.Appearance.FontStyleDelta")));
            this.simpleButton1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("simpleButton1.Appearance.GradientMode")));
            this.simpleButton1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Appearance.Image")));
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // ui_addPart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.centerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ui_addPart";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.centerPanel)).EndInit();
            this.centerPanel.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_PartName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CustomerNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cavity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_SerialNo.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_unit.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.PartTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_PartNo.Properties)).EndInit();
            this.CsaTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.te_CSA_special.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_AWG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_InSideDia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_Image.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Rev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Description.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SubType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Material.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Manufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Cost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_Color.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_OutSideDia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraEditors.PanelControl centerPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.TextEdit te_PartName;
        private DevExpress.XtraEditors.TextEdit te_SerialName;
        private DevExpress.XtraEditors.LabelControl lb_SerialName;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit te_CustomerNo;
        private DevExpress.XtraEditors.LabelControl lb_PartName;
        private DevExpress.XtraEditors.LabelControl lb_Cavity;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.TextEdit textEdit3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEdit4;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl lb_SubType;
        private DevExpress.XtraEditors.TextEdit te_Cavity;
        private DevExpress.XtraEditors.TextEdit textEdit5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl lb_CustomerNo;
        private DevExpress.XtraEditors.LabelControl lb_SerialNo;
        private DevExpress.XtraEditors.TextEdit te_SerialNo;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.ComboBoxEdit cb_unit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel PartTableLayout;
        private DevExpress.XtraEditors.ComboBoxEdit te_PartNo;
        private System.Windows.Forms.TableLayoutPanel CsaTableLayout;
        private DevExpress.XtraEditors.TextEdit te_CSA_special;
        private DevExpress.XtraEditors.TextEdit te_AWG;
        private DevExpress.XtraEditors.LabelControl lb_sq;
        private DevExpress.XtraEditors.LabelControl lb_AWG;
        private DevExpress.XtraEditors.LabelControl lb_PartNo;
        private DevExpress.XtraEditors.TextEdit te_InSideDia;
        private DevExpress.XtraEditors.ButtonEdit be_Image;
        private DevExpress.XtraEditors.LabelControl lb_Image;
        private DevExpress.XtraEditors.LabelControl lb_Rev;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit te_Rev;
        private DevExpress.XtraEditors.LabelControl lb_Cost;
        private DevExpress.XtraEditors.LabelControl lb_Description;
        private DevExpress.XtraEditors.TextEdit te_Description;
        private DevExpress.XtraEditors.ComboBoxEdit cb_SubType;
        private DevExpress.XtraEditors.TextEdit te_Material;
        private DevExpress.XtraEditors.LabelControl lb_Color;
        private DevExpress.XtraEditors.LabelControl lb_InSideDia;
        private DevExpress.XtraEditors.LabelControl lb_Material;
        private DevExpress.XtraEditors.LabelControl lb_CSA;
        private DevExpress.XtraEditors.LabelControl lb_Manufacturer;
        private DevExpress.XtraEditors.LabelControl lb_OutSideDia;
        private DevExpress.XtraEditors.TextEdit te_Manufacturer;
        private DevExpress.XtraEditors.TextEdit te_Cost;
        private DevExpress.XtraEditors.ButtonEdit be_Color;
        private DevExpress.XtraEditors.TextEdit te_OutSideDia;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.ComponentModel.IContainer components = null;
    }
}
