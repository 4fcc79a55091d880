namespace PanelUI.ProjectMgr {
    partial class PnlPageSetupTemplate {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPageSetupTemplate));
            this.ddbUnit = new DevExpress.XtraEditors.DropDownButton();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.ceShowSectionFrameLine = new DevExpress.XtraEditors.CheckEdit();
            this.ddbVertSectionStartChar = new DevExpress.XtraEditors.DropDownButton();
            this.teSectionFrameThickness = new DevExpress.XtraEditors.TextEdit();
            this.tePortrait = new DevExpress.XtraEditors.TextEdit();
            this.ddbSheetSize = new DevExpress.XtraEditors.DropDownButton();
            this.rdPageForm = new DevExpress.XtraEditors.RadioGroup();
            this.seVertSectionNumbers = new DevExpress.XtraEditors.SpinEdit();
            this.teLandscape = new DevExpress.XtraEditors.TextEdit();
            this.ddbHoriSectionStartChar = new DevExpress.XtraEditors.DropDownButton();
            this.seHoriSectionNumbers = new DevExpress.XtraEditors.SpinEdit();
            this.seGridStep = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlCadcon = new DevExpress.XtraEditors.PanelControl();
            this.xtc_setting = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_pageSetting = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage_preview = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowSectionFrameLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSectionFrameThickness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePortrait.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdPageForm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seVertSectionNumbers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLandscape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seHoriSectionNumbers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGridStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCadcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtc_setting)).BeginInit();
            this.xtc_setting.SuspendLayout();
            this.xtraTabPage_pageSetting.SuspendLayout();
            this.xtraTabPage_preview.SuspendLayout();
            this.SuspendLayout();
            // 
            // ddbUnit
            // 
            resources.ApplyResources(this.ddbUnit, "ddbUnit");
            this.ddbUnit.Name = "ddbUnit";
            this.ddbUnit.StyleController = this.layoutControl2;
            // 
            // layoutControl2
            // 
            resources.ApplyResources(this.layoutControl2, "layoutControl2");
            this.layoutControl2.Appearance.DisabledLayoutGroupCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControl2.Appearance.DisabledLayoutGroupCaption.FontSizeDelta")));
            this.layoutControl2.Appearance.DisabledLayoutGroupCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl2.Appearance.DisabledLayoutGroupCaption.FontStyleDelta")));
            this.layoutControl2.Appearance.DisabledLayoutGroupCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl2.Appearance.DisabledLayoutGroupCaption.GradientMode")));
            this.layoutControl2.Appearance.DisabledLayoutGroupCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl2.Appearance.DisabledLayoutGroupCaption.Image")));
            this.layoutControl2.Appearance.DisabledLayoutItem.FontSizeDelta = ((int)(resources.GetObject("layoutControl2.Appearance.DisabledLayoutItem.FontSizeDelta")));
            this.layoutControl2.Appearance.DisabledLayoutItem.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControl2.Appearance.DisabledLayoutItem.FontStyleDelta")));
            this.layoutControl2.Appearance.DisabledLayoutItem.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControl2.Appearance.DisabledLayoutItem.GradientMode")));
            this.layoutControl2.Appearance.DisabledLayoutItem.Image = ((System.Drawing.Image)(resources.GetObject("layoutControl2.Appearance.DisabledLayoutItem.Image")));
            this.layoutControl2.Controls.Add(this.ceShowSectionFrameLine);
            this.layoutControl2.Controls.Add(this.ddbVertSectionStartChar);
            this.layoutControl2.Controls.Add(this.teSectionFrameThickness);
            this.layoutControl2.Controls.Add(this.tePortrait);
            this.layoutControl2.Controls.Add(this.ddbSheetSize);
            this.layoutControl2.Controls.Add(this.rdPageForm);
            this.layoutControl2.Controls.Add(this.seVertSectionNumbers);
            this.layoutControl2.Controls.Add(this.teLandscape);
            this.layoutControl2.Controls.Add(this.ddbHoriSectionStartChar);
            this.layoutControl2.Controls.Add(this.ddbUnit);
            this.layoutControl2.Controls.Add(this.seHoriSectionNumbers);
            this.layoutControl2.Controls.Add(this.seGridStep);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup3;
            // 
            // ceShowSectionFrameLine
            // 
            resources.ApplyResources(this.ceShowSectionFrameLine, "ceShowSectionFrameLine");
            this.ceShowSectionFrameLine.Name = "ceShowSectionFrameLine";
            this.ceShowSectionFrameLine.Properties.AccessibleDescription = resources.GetString("ceShowSectionFrameLine.Properties.AccessibleDescription");
            this.ceShowSectionFrameLine.Properties.AccessibleName = resources.GetString("ceShowSectionFrameLine.Properties.AccessibleName");
            this.ceShowSectionFrameLine.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("ceShowSectionFrameLine.Properties.Appearance.FontSizeDelta")));
            this.ceShowSectionFrameLine.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ceShowSectionFrameLine.Properties.Appearance.FontStyleDelta")));
            this.ceShowSectionFrameLine.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ceShowSectionFrameLine.Properties.Appearance.GradientMode")));
            this.ceShowSectionFrameLine.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ceShowSectionFrameLine.Properties.Appearance.Image")));
            this.ceShowSectionFrameLine.Properties.Appearance.Options.UseTextOptions = true;
            this.ceShowSectionFrameLine.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ceShowSectionFrameLine.Properties.AutoHeight = ((bool)(resources.GetObject("ceShowSectionFrameLine.Properties.AutoHeight")));
            this.ceShowSectionFrameLine.Properties.Caption = resources.GetString("ceShowSectionFrameLine.Properties.Caption");
            this.ceShowSectionFrameLine.Properties.DisplayValueChecked = resources.GetString("ceShowSectionFrameLine.Properties.DisplayValueChecked");
            this.ceShowSectionFrameLine.Properties.DisplayValueGrayed = resources.GetString("ceShowSectionFrameLine.Properties.DisplayValueGrayed");
            this.ceShowSectionFrameLine.Properties.DisplayValueUnchecked = resources.GetString("ceShowSectionFrameLine.Properties.DisplayValueUnchecked");
            this.ceShowSectionFrameLine.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("ceShowSectionFrameLine.Properties.GlyphAlignment")));
            this.ceShowSectionFrameLine.StyleController = this.layoutControl2;
            // 
            // ddbVertSectionStartChar
            // 
            resources.ApplyResources(this.ddbVertSectionStartChar, "ddbVertSectionStartChar");
            this.ddbVertSectionStartChar.Name = "ddbVertSectionStartChar";
            this.ddbVertSectionStartChar.StyleController = this.layoutControl2;
            // 
            // teSectionFrameThickness
            // 
            resources.ApplyResources(this.teSectionFrameThickness, "teSectionFrameThickness");
            this.teSectionFrameThickness.Name = "teSectionFrameThickness";
            this.teSectionFrameThickness.Properties.AccessibleDescription = resources.GetString("teSectionFrameThickness.Properties.AccessibleDescription");
            this.teSectionFrameThickness.Properties.AccessibleName = resources.GetString("teSectionFrameThickness.Properties.AccessibleName");
            this.teSectionFrameThickness.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("teSectionFrameThickness.Properties.Appearance.FontSizeDelta")));
            this.teSectionFrameThickness.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("teSectionFrameThickness.Properties.Appearance.FontStyleDelta")));
            this.teSectionFrameThickness.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("teSectionFrameThickness.Properties.Appearance.GradientMode")));
            this.teSectionFrameThickness.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("teSectionFrameThickness.Properties.Appearance.Image")));
            this.teSectionFrameThickness.Properties.Appearance.Options.UseTextOptions = true;
            this.teSectionFrameThickness.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.teSectionFrameThickness.Properties.AutoHeight = ((bool)(resources.GetObject("teSectionFrameThickness.Properties.AutoHeight")));
            this.teSectionFrameThickness.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teSectionFrameThickness.Properties.Mask.AutoComplete")));
            this.teSectionFrameThickness.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teSectionFrameThickness.Properties.Mask.BeepOnError")));
            this.teSectionFrameThickness.Properties.Mask.EditMask = resources.GetString("teSectionFrameThickness.Properties.Mask.EditMask");
            this.teSectionFrameThickness.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teSectionFrameThickness.Properties.Mask.IgnoreMaskBlank")));
            this.teSectionFrameThickness.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teSectionFrameThickness.Properties.Mask.MaskType")));
            this.teSectionFrameThickness.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teSectionFrameThickness.Properties.Mask.PlaceHolder")));
            this.teSectionFrameThickness.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teSectionFrameThickness.Properties.Mask.SaveLiteral")));
            this.teSectionFrameThickness.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teSectionFrameThickness.Properties.Mask.ShowPlaceHolders")));
            this.teSectionFrameThickness.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teSectionFrameThickness.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teSectionFrameThickness.Properties.NullValuePrompt = resources.GetString("teSectionFrameThickness.Properties.NullValuePrompt");
            this.teSectionFrameThickness.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teSectionFrameThickness.Properties.NullValuePromptShowForEmptyValue")));
            this.teSectionFrameThickness.StyleController = this.layoutControl2;
            // 
            // tePortrait
            // 
            resources.ApplyResources(this.tePortrait, "tePortrait");
            this.tePortrait.Name = "tePortrait";
            this.tePortrait.Properties.AccessibleDescription = resources.GetString("tePortrait.Properties.AccessibleDescription");
            this.tePortrait.Properties.AccessibleName = resources.GetString("tePortrait.Properties.AccessibleName");
            this.tePortrait.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("tePortrait.Properties.Appearance.FontSizeDelta")));
            this.tePortrait.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("tePortrait.Properties.Appearance.FontStyleDelta")));
            this.tePortrait.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("tePortrait.Properties.Appearance.GradientMode")));
            this.tePortrait.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("tePortrait.Properties.Appearance.Image")));
            this.tePortrait.Properties.Appearance.Options.UseTextOptions = true;
            this.tePortrait.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tePortrait.Properties.AutoHeight = ((bool)(resources.GetObject("tePortrait.Properties.AutoHeight")));
            this.tePortrait.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tePortrait.Properties.Mask.AutoComplete")));
            this.tePortrait.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tePortrait.Properties.Mask.BeepOnError")));
            this.tePortrait.Properties.Mask.EditMask = resources.GetString("tePortrait.Properties.Mask.EditMask");
            this.tePortrait.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tePortrait.Properties.Mask.IgnoreMaskBlank")));
            this.tePortrait.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tePortrait.Properties.Mask.MaskType")));
            this.tePortrait.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tePortrait.Properties.Mask.PlaceHolder")));
            this.tePortrait.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tePortrait.Properties.Mask.SaveLiteral")));
            this.tePortrait.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tePortrait.Properties.Mask.ShowPlaceHolders")));
            this.tePortrait.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tePortrait.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tePortrait.Properties.NullValuePrompt = resources.GetString("tePortrait.Properties.NullValuePrompt");
            this.tePortrait.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("tePortrait.Properties.NullValuePromptShowForEmptyValue")));
            this.tePortrait.StyleController = this.layoutControl2;
            // 
            // ddbSheetSize
            // 
            resources.ApplyResources(this.ddbSheetSize, "ddbSheetSize");
            this.ddbSheetSize.Name = "ddbSheetSize";
            this.ddbSheetSize.StyleController = this.layoutControl2;
            // 
            // rdPageForm
            // 
            resources.ApplyResources(this.rdPageForm, "rdPageForm");
            this.rdPageForm.Name = "rdPageForm";
            this.rdPageForm.Properties.AccessibleDescription = resources.GetString("rdPageForm.Properties.AccessibleDescription");
            this.rdPageForm.Properties.AccessibleName = resources.GetString("rdPageForm.Properties.AccessibleName");
            this.rdPageForm.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("rdPageForm.Properties.Appearance.BackColor")));
            this.rdPageForm.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("rdPageForm.Properties.Appearance.FontSizeDelta")));
            this.rdPageForm.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("rdPageForm.Properties.Appearance.FontStyleDelta")));
            this.rdPageForm.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("rdPageForm.Properties.Appearance.GradientMode")));
            this.rdPageForm.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("rdPageForm.Properties.Appearance.Image")));
            this.rdPageForm.Properties.Appearance.Options.UseBackColor = true;
            this.rdPageForm.Properties.Columns = 2;
            this.rdPageForm.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.rdPageForm.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rdPageForm.Properties.Items"), resources.GetString("rdPageForm.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rdPageForm.Properties.Items2"), resources.GetString("rdPageForm.Properties.Items3"))});
            this.rdPageForm.StyleController = this.layoutControl2;
            // 
            // seVertSectionNumbers
            // 
            resources.ApplyResources(this.seVertSectionNumbers, "seVertSectionNumbers");
            this.seVertSectionNumbers.Name = "seVertSectionNumbers";
            this.seVertSectionNumbers.Properties.AccessibleDescription = resources.GetString("seVertSectionNumbers.Properties.AccessibleDescription");
            this.seVertSectionNumbers.Properties.AccessibleName = resources.GetString("seVertSectionNumbers.Properties.AccessibleName");
            this.seVertSectionNumbers.Properties.AutoHeight = ((bool)(resources.GetObject("seVertSectionNumbers.Properties.AutoHeight")));
            this.seVertSectionNumbers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seVertSectionNumbers.Properties.Buttons"))))});
            this.seVertSectionNumbers.Properties.IsFloatValue = false;
            this.seVertSectionNumbers.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("seVertSectionNumbers.Properties.Mask.AutoComplete")));
            this.seVertSectionNumbers.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("seVertSectionNumbers.Properties.Mask.BeepOnError")));
            this.seVertSectionNumbers.Properties.Mask.EditMask = resources.GetString("seVertSectionNumbers.Properties.Mask.EditMask");
            this.seVertSectionNumbers.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("seVertSectionNumbers.Properties.Mask.IgnoreMaskBlank")));
            this.seVertSectionNumbers.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("seVertSectionNumbers.Properties.Mask.MaskType")));
            this.seVertSectionNumbers.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("seVertSectionNumbers.Properties.Mask.PlaceHolder")));
            this.seVertSectionNumbers.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("seVertSectionNumbers.Properties.Mask.SaveLiteral")));
            this.seVertSectionNumbers.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("seVertSectionNumbers.Properties.Mask.ShowPlaceHolders")));
            this.seVertSectionNumbers.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("seVertSectionNumbers.Properties.Mask.UseMaskAsDisplayFormat")));
            this.seVertSectionNumbers.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seVertSectionNumbers.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seVertSectionNumbers.Properties.NullValuePrompt = resources.GetString("seVertSectionNumbers.Properties.NullValuePrompt");
            this.seVertSectionNumbers.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("seVertSectionNumbers.Properties.NullValuePromptShowForEmptyValue")));
            this.seVertSectionNumbers.StyleController = this.layoutControl2;
            // 
            // teLandscape
            // 
            resources.ApplyResources(this.teLandscape, "teLandscape");
            this.teLandscape.Name = "teLandscape";
            this.teLandscape.Properties.AccessibleDescription = resources.GetString("teLandscape.Properties.AccessibleDescription");
            this.teLandscape.Properties.AccessibleName = resources.GetString("teLandscape.Properties.AccessibleName");
            this.teLandscape.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("teLandscape.Properties.Appearance.FontSizeDelta")));
            this.teLandscape.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("teLandscape.Properties.Appearance.FontStyleDelta")));
            this.teLandscape.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("teLandscape.Properties.Appearance.GradientMode")));
            this.teLandscape.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("teLandscape.Properties.Appearance.Image")));
            this.teLandscape.Properties.Appearance.Options.UseTextOptions = true;
            this.teLandscape.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.teLandscape.Properties.AutoHeight = ((bool)(resources.GetObject("teLandscape.Properties.AutoHeight")));
            this.teLandscape.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teLandscape.Properties.Mask.AutoComplete")));
            this.teLandscape.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teLandscape.Properties.Mask.BeepOnError")));
            this.teLandscape.Properties.Mask.EditMask = resources.GetString("teLandscape.Properties.Mask.EditMask");
            this.teLandscape.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teLandscape.Properties.Mask.IgnoreMaskBlank")));
            this.teLandscape.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teLandscape.Properties.Mask.MaskType")));
            this.teLandscape.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teLandscape.Properties.Mask.PlaceHolder")));
            this.teLandscape.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teLandscape.Properties.Mask.SaveLiteral")));
            this.teLandscape.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teLandscape.Properties.Mask.ShowPlaceHolders")));
            this.teLandscape.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teLandscape.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teLandscape.Properties.NullValuePrompt = resources.GetString("teLandscape.Properties.NullValuePrompt");
            this.teLandscape.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teLandscape.Properties.NullValuePromptShowForEmptyValue")));
            this.teLandscape.StyleController = this.layoutControl2;
            // 
            // ddbHoriSectionStartChar
            // 
            resources.ApplyResources(this.ddbHoriSectionStartChar, "ddbHoriSectionStartChar");
            this.ddbHoriSectionStartChar.Name = "ddbHoriSectionStartChar";
            this.ddbHoriSectionStartChar.StyleController = this.layoutControl2;
            // 
            // seHoriSectionNumbers
            // 
            resources.ApplyResources(this.seHoriSectionNumbers, "seHoriSectionNumbers");
            this.seHoriSectionNumbers.Name = "seHoriSectionNumbers";
            this.seHoriSectionNumbers.Properties.AccessibleDescription = resources.GetString("seHoriSectionNumbers.Properties.AccessibleDescription");
            this.seHoriSectionNumbers.Properties.AccessibleName = resources.GetString("seHoriSectionNumbers.Properties.AccessibleName");
            this.seHoriSectionNumbers.Properties.AutoHeight = ((bool)(resources.GetObject("seHoriSectionNumbers.Properties.AutoHeight")));
            this.seHoriSectionNumbers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seHoriSectionNumbers.Properties.Buttons"))))});
            this.seHoriSectionNumbers.Properties.IsFloatValue = false;
            this.seHoriSectionNumbers.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("seHoriSectionNumbers.Properties.Mask.AutoComplete")));
            this.seHoriSectionNumbers.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("seHoriSectionNumbers.Properties.Mask.BeepOnError")));
            this.seHoriSectionNumbers.Properties.Mask.EditMask = resources.GetString("seHoriSectionNumbers.Properties.Mask.EditMask");
            this.seHoriSectionNumbers.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("seHoriSectionNumbers.Properties.Mask.IgnoreMaskBlank")));
            this.seHoriSectionNumbers.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("seHoriSectionNumbers.Properties.Mask.MaskType")));
            this.seHoriSectionNumbers.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("seHoriSectionNumbers.Properties.Mask.PlaceHolder")));
            this.seHoriSectionNumbers.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("seHoriSectionNumbers.Properties.Mask.SaveLiteral")));
            this.seHoriSectionNumbers.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("seHoriSectionNumbers.Properties.Mask.ShowPlaceHolders")));
            this.seHoriSectionNumbers.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("seHoriSectionNumbers.Properties.Mask.UseMaskAsDisplayFormat")));
            this.seHoriSectionNumbers.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seHoriSectionNumbers.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seHoriSectionNumbers.Properties.NullValuePrompt = resources.GetString("seHoriSectionNumbers.Properties.NullValuePrompt");
            this.seHoriSectionNumbers.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("seHoriSectionNumbers.Properties.NullValuePromptShowForEmptyValue")));
            this.seHoriSectionNumbers.StyleController = this.layoutControl2;
            // 
            // seGridStep
            // 
            resources.ApplyResources(this.seGridStep, "seGridStep");
            this.seGridStep.Name = "seGridStep";
            this.seGridStep.Properties.AccessibleDescription = resources.GetString("seGridStep.Properties.AccessibleDescription");
            this.seGridStep.Properties.AccessibleName = resources.GetString("seGridStep.Properties.AccessibleName");
            this.seGridStep.Properties.AutoHeight = ((bool)(resources.GetObject("seGridStep.Properties.AutoHeight")));
            this.seGridStep.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seGridStep.Properties.Buttons"))))});
            this.seGridStep.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("seGridStep.Properties.Mask.AutoComplete")));
            this.seGridStep.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("seGridStep.Properties.Mask.BeepOnError")));
            this.seGridStep.Properties.Mask.EditMask = resources.GetString("seGridStep.Properties.Mask.EditMask");
            this.seGridStep.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("seGridStep.Properties.Mask.IgnoreMaskBlank")));
            this.seGridStep.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("seGridStep.Properties.Mask.MaskType")));
            this.seGridStep.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("seGridStep.Properties.Mask.PlaceHolder")));
            this.seGridStep.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("seGridStep.Properties.Mask.SaveLiteral")));
            this.seGridStep.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("seGridStep.Properties.Mask.ShowPlaceHolders")));
            this.seGridStep.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("seGridStep.Properties.Mask.UseMaskAsDisplayFormat")));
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
            this.seGridStep.Properties.NullValuePrompt = resources.GetString("seGridStep.Properties.NullValuePrompt");
            this.seGridStep.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("seGridStep.Properties.NullValuePromptShowForEmptyValue")));
            this.seGridStep.StyleController = this.layoutControl2;
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(304, 222);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.ddbSheetSize;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(142, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem2
            // 
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Control = this.ddbUnit;
            this.layoutControlItem2.Location = new System.Drawing.Point(142, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(142, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.teLandscape;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 55);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(142, 48);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("layoutControlItem4.AppearanceItemCaption.FontSizeDelta")));
            this.layoutControlItem4.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("layoutControlItem4.AppearanceItemCaption.FontStyleDelta")));
            this.layoutControlItem4.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("layoutControlItem4.AppearanceItemCaption.GradientMode")));
            this.layoutControlItem4.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("layoutControlItem4.AppearanceItemCaption.Image")));
            this.layoutControlItem4.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem4.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Control = this.tePortrait;
            this.layoutControlItem4.Location = new System.Drawing.Point(142, 55);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(142, 24);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem5
            // 
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Control = this.seGridStep;
            this.layoutControlItem5.Location = new System.Drawing.Point(142, 79);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(142, 24);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Control = this.seHoriSectionNumbers;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 103);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(142, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem7
            // 
            resources.ApplyResources(this.layoutControlItem7, "layoutControlItem7");
            this.layoutControlItem7.Control = this.ddbHoriSectionStartChar;
            this.layoutControlItem7.Location = new System.Drawing.Point(142, 103);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(142, 26);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem8
            // 
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Control = this.seVertSectionNumbers;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 129);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(142, 50);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem9
            // 
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.Control = this.ddbVertSectionStartChar;
            this.layoutControlItem9.Location = new System.Drawing.Point(142, 129);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(142, 26);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem10
            // 
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Control = this.teSectionFrameThickness;
            this.layoutControlItem10.Location = new System.Drawing.Point(142, 155);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(142, 24);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(64, 14);
            // 
            // layoutControlItem11
            // 
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Control = this.ceShowSectionFrameLine;
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 179);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(284, 23);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Control = this.rdPageForm;
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(284, 29);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(64, 14);
            // 
            // pnlCadcon
            // 
            resources.ApplyResources(this.pnlCadcon, "pnlCadcon");
            this.pnlCadcon.Name = "pnlCadcon";
            // 
            // xtc_setting
            // 
            resources.ApplyResources(this.xtc_setting, "xtc_setting");
            this.xtc_setting.Name = "xtc_setting";
            this.xtc_setting.SelectedTabPage = this.xtraTabPage_pageSetting;
            this.xtc_setting.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_preview,
            this.xtraTabPage_pageSetting});
            // 
            // xtraTabPage_pageSetting
            // 
            resources.ApplyResources(this.xtraTabPage_pageSetting, "xtraTabPage_pageSetting");
            this.xtraTabPage_pageSetting.Controls.Add(this.layoutControl2);
            this.xtraTabPage_pageSetting.Name = "xtraTabPage_pageSetting";
            // 
            // xtraTabPage_preview
            // 
            resources.ApplyResources(this.xtraTabPage_preview, "xtraTabPage_preview");
            this.xtraTabPage_preview.Controls.Add(this.pnlCadcon);
            this.xtraTabPage_preview.Name = "xtraTabPage_preview";
            // 
            // PnlPageSetupTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtc_setting);
            this.Name = "PnlPageSetupTemplate";
            this.Load += new System.EventHandler(this.PnlDesignTemplate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceShowSectionFrameLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSectionFrameThickness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePortrait.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdPageForm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seVertSectionNumbers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teLandscape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seHoriSectionNumbers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGridStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCadcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtc_setting)).EndInit();
            this.xtc_setting.ResumeLayout(false);
            this.xtraTabPage_pageSetting.ResumeLayout(false);
            this.xtraTabPage_preview.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraEditors.DropDownButton ddbUnit;
        public DevExpress.XtraEditors.SpinEdit seHoriSectionNumbers;
        public DevExpress.XtraEditors.SpinEdit seVertSectionNumbers;
        public DevExpress.XtraEditors.TextEdit teSectionFrameThickness;
        public DevExpress.XtraEditors.CheckEdit ceShowSectionFrameLine;
        public DevExpress.XtraEditors.RadioGroup rdPageForm;
        public DevExpress.XtraEditors.DropDownButton ddbSheetSize;
        public DevExpress.XtraEditors.DropDownButton ddbVertSectionStartChar;
        public DevExpress.XtraEditors.DropDownButton ddbHoriSectionStartChar;
        public DevExpress.XtraEditors.SpinEdit seGridStep;
        private DevExpress.XtraEditors.TextEdit tePortrait;
        private DevExpress.XtraEditors.TextEdit teLandscape;
        private DevExpress.XtraEditors.PanelControl pnlCadcon;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraTab.XtraTabControl xtc_setting;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_preview;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_pageSetting;
    }
}
