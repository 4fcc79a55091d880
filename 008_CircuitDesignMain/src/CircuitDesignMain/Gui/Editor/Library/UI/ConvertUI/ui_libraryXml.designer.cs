namespace CircuitDesignMain.Gui.Editor.Library.UI.ConvertUI
{
    partial class ui_libraryXml
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ui_libraryXml));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.gc = new DevExpress.XtraGrid.GridControl();
            this.gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.btnUploadDigikeyLibrary = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnInput = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.inputPanel = new DevExpress.XtraEditors.PanelControl();
            this.ce_Uptoperate = new DevExpress.XtraEditors.CheckEdit();
            this.ce_Addoperate = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.be_Symbol = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.be_file = new DevExpress.XtraEditors.ButtonEdit();
            this.tlp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputPanel)).BeginInit();
            this.inputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Uptoperate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Addoperate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_Symbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_file.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlp
            // 
            resources.ApplyResources(this.tlp, "tlp");
            this.tlp.Controls.Add(this.gc, 0, 3);
            this.tlp.Controls.Add(this.buttonPanel, 0, 4);
            this.tlp.Controls.Add(this.labelControl3, 0, 2);
            this.tlp.Controls.Add(this.labelControl1, 0, 0);
            this.tlp.Controls.Add(this.inputPanel, 0, 1);
            this.tlp.Name = "tlp";
            // 
            // gc
            // 
            resources.ApplyResources(this.gc, "gc");
            // 
            // 
            // 
            this.gc.EmbeddedNavigator.AccessibleDescription = resources.GetString("gc.EmbeddedNavigator.AccessibleDescription");
            this.gc.EmbeddedNavigator.AccessibleName = resources.GetString("gc.EmbeddedNavigator.AccessibleName");
            this.gc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gc.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gc.EmbeddedNavigator.Anchor")));
            this.gc.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gc.EmbeddedNavigator.BackgroundImage")));
            this.gc.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gc.EmbeddedNavigator.BackgroundImageLayout")));
            this.gc.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gc.EmbeddedNavigator.ImeMode")));
            this.gc.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gc.EmbeddedNavigator.MaximumSize")));
            this.gc.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gc.EmbeddedNavigator.TextLocation")));
            this.gc.EmbeddedNavigator.ToolTip = resources.GetString("gc.EmbeddedNavigator.ToolTip");
            this.gc.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gc.EmbeddedNavigator.ToolTipIconType")));
            this.gc.EmbeddedNavigator.ToolTipTitle = resources.GetString("gc.EmbeddedNavigator.ToolTipTitle");
            this.gc.MainView = this.gv;
            this.gc.Name = "gc";
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv});
            // 
            // gv
            // 
            resources.ApplyResources(this.gv, "gv");
            this.gv.GridControl = this.gc;
            this.gv.IndicatorWidth = 40;
            this.gv.Name = "gv";
            this.gv.OptionsBehavior.Editable = false;
            this.gv.OptionsSelection.MultiSelect = true;
            this.gv.OptionsView.ColumnAutoWidth = false;
            this.gv.OptionsView.EnableAppearanceEvenRow = true;
            this.gv.OptionsView.ShowGroupPanel = false;
            // 
            // buttonPanel
            // 
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Controls.Add(this.btnUploadDigikeyLibrary);
            this.buttonPanel.Controls.Add(this.btnClose);
            this.buttonPanel.Controls.Add(this.btnInput);
            this.buttonPanel.Name = "buttonPanel";
            // 
            // btnUploadDigikeyLibrary
            // 
            resources.ApplyResources(this.btnUploadDigikeyLibrary, "btnUploadDigikeyLibrary");
            this.btnUploadDigikeyLibrary.Name = "btnUploadDigikeyLibrary";
            this.btnUploadDigikeyLibrary.Click += new System.EventHandler(this.btnUploadDigikeyLibrary_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnInput
            // 
            resources.ApplyResources(this.btnInput, "btnInput");
            this.btnInput.Name = "btnInput";
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // inputPanel
            // 
            resources.ApplyResources(this.inputPanel, "inputPanel");
            this.inputPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.inputPanel.Controls.Add(this.ce_Uptoperate);
            this.inputPanel.Controls.Add(this.ce_Addoperate);
            this.inputPanel.Controls.Add(this.labelControl4);
            this.inputPanel.Controls.Add(this.be_Symbol);
            this.inputPanel.Controls.Add(this.labelControl2);
            this.inputPanel.Controls.Add(this.be_file);
            this.inputPanel.Name = "inputPanel";
            // 
            // ce_Uptoperate
            // 
            resources.ApplyResources(this.ce_Uptoperate, "ce_Uptoperate");
            this.ce_Uptoperate.Name = "ce_Uptoperate";
            this.ce_Uptoperate.Properties.AccessibleDescription = resources.GetString("ce_Uptoperate.Properties.AccessibleDescription");
            this.ce_Uptoperate.Properties.AccessibleName = resources.GetString("ce_Uptoperate.Properties.AccessibleName");
            this.ce_Uptoperate.Properties.AutoHeight = ((bool)(resources.GetObject("ce_Uptoperate.Properties.AutoHeight")));
            this.ce_Uptoperate.Properties.Caption = resources.GetString("ce_Uptoperate.Properties.Caption");
            this.ce_Uptoperate.Properties.DisplayValueChecked = resources.GetString("ce_Uptoperate.Properties.DisplayValueChecked");
            this.ce_Uptoperate.Properties.DisplayValueGrayed = resources.GetString("ce_Uptoperate.Properties.DisplayValueGrayed");
            this.ce_Uptoperate.Properties.DisplayValueUnchecked = resources.GetString("ce_Uptoperate.Properties.DisplayValueUnchecked");
            // 
            // ce_Addoperate
            // 
            resources.ApplyResources(this.ce_Addoperate, "ce_Addoperate");
            this.ce_Addoperate.Name = "ce_Addoperate";
            this.ce_Addoperate.Properties.AccessibleDescription = resources.GetString("ce_Addoperate.Properties.AccessibleDescription");
            this.ce_Addoperate.Properties.AccessibleName = resources.GetString("ce_Addoperate.Properties.AccessibleName");
            this.ce_Addoperate.Properties.AutoHeight = ((bool)(resources.GetObject("ce_Addoperate.Properties.AutoHeight")));
            this.ce_Addoperate.Properties.Caption = resources.GetString("ce_Addoperate.Properties.Caption");
            this.ce_Addoperate.Properties.DisplayValueChecked = resources.GetString("ce_Addoperate.Properties.DisplayValueChecked");
            this.ce_Addoperate.Properties.DisplayValueGrayed = resources.GetString("ce_Addoperate.Properties.DisplayValueGrayed");
            this.ce_Addoperate.Properties.DisplayValueUnchecked = resources.GetString("ce_Addoperate.Properties.DisplayValueUnchecked");
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // be_Symbol
            // 
            resources.ApplyResources(this.be_Symbol, "be_Symbol");
            this.be_Symbol.Name = "be_Symbol";
            this.be_Symbol.Properties.AccessibleDescription = resources.GetString("be_Symbol.Properties.AccessibleDescription");
            this.be_Symbol.Properties.AccessibleName = resources.GetString("be_Symbol.Properties.AccessibleName");
            this.be_Symbol.Properties.AutoHeight = ((bool)(resources.GetObject("be_Symbol.Properties.AutoHeight")));
            this.be_Symbol.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            this.be_Symbol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("be_Symbol.Properties.Buttons"))), resources.GetString("be_Symbol.Properties.Buttons1"), ((int)(resources.GetObject("be_Symbol.Properties.Buttons2"))), ((bool)(resources.GetObject("be_Symbol.Properties.Buttons3"))), ((bool)(resources.GetObject("be_Symbol.Properties.Buttons4"))), ((bool)(resources.GetObject("be_Symbol.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("be_Symbol.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("be_Symbol.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("be_Symbol.Properties.Buttons8"), resources.GetString("be_Symbol.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("be_Symbol.Properties.Buttons10"))), ((bool)(resources.GetObject("be_Symbol.Properties.Buttons11"))))});
            this.be_Symbol.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("be_Symbol.Properties.Mask.AutoComplete")));
            this.be_Symbol.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("be_Symbol.Properties.Mask.BeepOnError")));
            this.be_Symbol.Properties.Mask.EditMask = resources.GetString("be_Symbol.Properties.Mask.EditMask");
            this.be_Symbol.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("be_Symbol.Properties.Mask.IgnoreMaskBlank")));
            this.be_Symbol.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("be_Symbol.Properties.Mask.MaskType")));
            this.be_Symbol.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("be_Symbol.Properties.Mask.PlaceHolder")));
            this.be_Symbol.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("be_Symbol.Properties.Mask.SaveLiteral")));
            this.be_Symbol.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("be_Symbol.Properties.Mask.ShowPlaceHolders")));
            this.be_Symbol.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("be_Symbol.Properties.Mask.UseMaskAsDisplayFormat")));
            this.be_Symbol.Properties.NullValuePrompt = resources.GetString("be_Symbol.Properties.NullValuePrompt");
            this.be_Symbol.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("be_Symbol.Properties.NullValuePromptShowForEmptyValue")));
            this.be_Symbol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.be_Symbol.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.be_Symbol_ButtonClick);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // be_file
            // 
            resources.ApplyResources(this.be_file, "be_file");
            this.be_file.Name = "be_file";
            this.be_file.Properties.AccessibleDescription = resources.GetString("be_file.Properties.AccessibleDescription");
            this.be_file.Properties.AccessibleName = resources.GetString("be_file.Properties.AccessibleName");
            this.be_file.Properties.AutoHeight = ((bool)(resources.GetObject("be_file.Properties.AutoHeight")));
            this.be_file.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(serializableAppearanceObject2, "serializableAppearanceObject2");
            this.be_file.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("be_file.Properties.Buttons"))), resources.GetString("be_file.Properties.Buttons1"), ((int)(resources.GetObject("be_file.Properties.Buttons2"))), ((bool)(resources.GetObject("be_file.Properties.Buttons3"))), ((bool)(resources.GetObject("be_file.Properties.Buttons4"))), ((bool)(resources.GetObject("be_file.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("be_file.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("be_file.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("be_file.Properties.Buttons8"), resources.GetString("be_file.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("be_file.Properties.Buttons10"))), ((bool)(resources.GetObject("be_file.Properties.Buttons11"))))});
            this.be_file.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("be_file.Properties.Mask.AutoComplete")));
            this.be_file.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("be_file.Properties.Mask.BeepOnError")));
            this.be_file.Properties.Mask.EditMask = resources.GetString("be_file.Properties.Mask.EditMask");
            this.be_file.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("be_file.Properties.Mask.IgnoreMaskBlank")));
            this.be_file.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("be_file.Properties.Mask.MaskType")));
            this.be_file.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("be_file.Properties.Mask.PlaceHolder")));
            this.be_file.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("be_file.Properties.Mask.SaveLiteral")));
            this.be_file.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("be_file.Properties.Mask.ShowPlaceHolders")));
            this.be_file.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("be_file.Properties.Mask.UseMaskAsDisplayFormat")));
            this.be_file.Properties.NullValuePrompt = resources.GetString("be_file.Properties.NullValuePrompt");
            this.be_file.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("be_file.Properties.NullValuePromptShowForEmptyValue")));
            this.be_file.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.be_file.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.be_file_ButtonClick);
            // 
            // ui_libraryXml
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ui_libraryXml";
            this.tlp.ResumeLayout(false);
            this.tlp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inputPanel)).EndInit();
            this.inputPanel.ResumeLayout(false);
            this.inputPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Uptoperate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Addoperate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_Symbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.be_file.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraGrid.GridControl gc;
        public DevExpress.XtraGrid.Views.Grid.GridView gv;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl inputPanel;
        private DevExpress.XtraEditors.ButtonEdit be_file;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ButtonEdit be_Symbol;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit ce_Uptoperate;
        private DevExpress.XtraEditors.CheckEdit ce_Addoperate;
        private DevExpress.XtraEditors.SimpleButton btnInput;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnUploadDigikeyLibrary;
    }
}
