namespace CircuitDesignMain.Gui.Editor.Library.UC {
    partial class ucWireObj {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWireObj));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
            this.panelControl12.SuspendLayout();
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
            this.SuspendLayout();
            // 
            // panelControl12
            // 
            resources.ApplyResources(this.panelControl12, "panelControl12");
            this.panelControl12.Controls.Add(this.cb_unit);
            this.panelControl12.Controls.Add(this.labelControl2);
            this.panelControl12.Controls.Add(this.tableLayoutPanel2);
            this.panelControl12.Name = "panelControl12";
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
            this.te_CSA_special.Properties.ReadOnly = true;
            this.te_CSA_special.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_CSA_special_KeyUp);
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
            this.te_AWG.Properties.ReadOnly = true;
            this.te_AWG.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_AWG_KeyUp);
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
            this.te_InSideDia.Properties.ReadOnly = true;
            this.te_InSideDia.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_InSideDia_KeyUp);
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
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("be_Image.Properties.Mask.AutoComplete")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).Mask.BeepOnError = ((bool)(resources.GetObject("be_Image.Properties.Mask.BeepOnError")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).Mask.EditMask = resources.GetString("be_Image.Properties.Mask.EditMask");
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("be_Image.Properties.Mask.IgnoreMaskBlank")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("be_Image.Properties.Mask.MaskType")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).Mask.PlaceHolder = ((char)(resources.GetObject("be_Image.Properties.Mask.PlaceHolder")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).Mask.SaveLiteral = ((bool)(resources.GetObject("be_Image.Properties.Mask.SaveLiteral")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).Mask.ShowPlaceHolders = ((bool)(resources.GetObject("be_Image.Properties.Mask.ShowPlaceHolders")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("be_Image.Properties.Mask.UseMaskAsDisplayFormat")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).NullValuePrompt = resources.GetString("be_Image.Properties.NullValuePrompt");
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Image.Properties)).NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("be_Image.Properties.NullValuePromptShowForEmptyValue")));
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
            this.te_Rev.Properties.ReadOnly = true;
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
            this.te_Description.Properties.ReadOnly = true;
            this.te_Description.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_Description_KeyUp);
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
            this.cb_SubType.Properties.ReadOnly = true;
            this.cb_SubType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cb_SubType.SelectedIndexChanged += new System.EventHandler(this.cb_SubType_SelectedIndexChanged);
            this.cb_SubType.EditValueChanged += new System.EventHandler(this.cb_SubType_EditValueChanged);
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
            this.te_Material.Properties.ReadOnly = true;
            this.te_Material.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_Material_KeyUp);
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
            this.te_Manufacturer.Properties.ReadOnly = true;
            this.te_Manufacturer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_Manufacturer_KeyUp);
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
            this.te_Cost.Properties.ReadOnly = true;
            this.te_Cost.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_Cost_KeyUp);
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
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("be_Color.Properties.Buttons"))), resources.GetString("be_Color.Properties.Buttons1"), ((int)(resources.GetObject("be_Color.Properties.Buttons2"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons3"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons4"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("be_Color.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("be_Color.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("be_Color.Properties.Buttons8"), resources.GetString("be_Color.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("be_Color.Properties.Buttons10"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("be_Color.Properties.Buttons12"))), resources.GetString("be_Color.Properties.Buttons13"), ((int)(resources.GetObject("be_Color.Properties.Buttons14"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons15"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons16"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("be_Color.Properties.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("be_Color.Properties.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("be_Color.Properties.Buttons20"), resources.GetString("be_Color.Properties.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("be_Color.Properties.Buttons22"))), ((bool)(resources.GetObject("be_Color.Properties.Buttons23"))))});
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("be_Color.Properties.Mask.AutoComplete")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).Mask.BeepOnError = ((bool)(resources.GetObject("be_Color.Properties.Mask.BeepOnError")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).Mask.EditMask = resources.GetString("be_Color.Properties.Mask.EditMask");
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("be_Color.Properties.Mask.IgnoreMaskBlank")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("be_Color.Properties.Mask.MaskType")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).Mask.PlaceHolder = ((char)(resources.GetObject("be_Color.Properties.Mask.PlaceHolder")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).Mask.SaveLiteral = ((bool)(resources.GetObject("be_Color.Properties.Mask.SaveLiteral")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).Mask.ShowPlaceHolders = ((bool)(resources.GetObject("be_Color.Properties.Mask.ShowPlaceHolders")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("be_Color.Properties.Mask.UseMaskAsDisplayFormat")));
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).NullValuePrompt = resources.GetString("be_Color.Properties.NullValuePrompt");
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.be_Color.Properties)).NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("be_Color.Properties.NullValuePromptShowForEmptyValue")));
            this.be_Color.Properties.ReadOnly = true;
            this.be_Color.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.be_Color.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.be_Color_ButtonClick);
            this.be_Color.EditValueChanged += new System.EventHandler(this.be_Color_EditValueChanged);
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
            this.te_OutSideDia.Properties.ReadOnly = true;
            this.te_OutSideDia.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_OutSideDia_KeyUp);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl12);
            this.Name = "ucWireObj";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
            this.panelControl12.ResumeLayout(false);
            this.panelControl12.PerformLayout();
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
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelControl12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl lb_Color;
        private DevExpress.XtraEditors.LabelControl lb_Cost;
        private DevExpress.XtraEditors.LabelControl lb_CSA;
        private DevExpress.XtraEditors.LabelControl lb_Material;
        public DevExpress.XtraEditors.TextEdit te_Description;
        public DevExpress.XtraEditors.TextEdit te_OutSideDia;
        public DevExpress.XtraEditors.TextEdit te_Material;
        public DevExpress.XtraEditors.TextEdit te_Manufacturer;
        public DevExpress.XtraEditors.TextEdit te_Cost;
        public DevExpress.XtraEditors.ComboBoxEdit cb_SubType;
        public DevExpress.XtraEditors.TextEdit te_Rev;
        private DevExpress.XtraEditors.LabelControl lb_Manufacturer;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lb_OutSideDia;
        private DevExpress.XtraEditors.LabelControl lb_Description;
        public DevExpress.XtraEditors.ButtonEdit be_Image;
        private DevExpress.XtraEditors.LabelControl lb_Rev;
        private DevExpress.XtraEditors.LabelControl lb_Image;
        public DevExpress.XtraEditors.TextEdit te_InSideDia;
        private DevExpress.XtraEditors.LabelControl lb_InSideDia;
        private DevExpress.XtraEditors.LabelControl lb_PartNo;
        public DevExpress.XtraEditors.ButtonEdit be_Color;
        public System.Windows.Forms.TableLayoutPanel CsaTableLayout;
        private DevExpress.XtraEditors.LabelControl lb_AWG;
        private DevExpress.XtraEditors.LabelControl lb_sq;
        public DevExpress.XtraEditors.TextEdit te_CSA_special;
        private System.Windows.Forms.TableLayoutPanel PartTableLayout;
        public DevExpress.XtraEditors.ComboBoxEdit te_PartNo;
        public DevExpress.XtraEditors.TextEdit te_AWG;
        public DevExpress.XtraEditors.ComboBoxEdit cb_unit;
        private DevExpress.XtraEditors.LabelControl labelControl2;

    }
}
