namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmAddSubMaterials
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddSubMaterials));
            this.label3 = new System.Windows.Forms.Label();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.popUpClip = new DevExpress.XtraEditors.PopupContainerControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.groupBox_parent = new System.Windows.Forms.GroupBox();
            this.gridControl_library = new DevExpress.XtraGrid.GridControl();
            this.gridView_library = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.label7 = new System.Windows.Forms.Label();
            this.textEdit_parentPn = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textEdit_parentName = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_parentType = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.AddButton = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.simpleButton_parentApply = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl_result = new DevExpress.XtraGrid.GridControl();
            this.gridView_result = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).BeginInit();
            this.popUpClip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
            this.groupBox_parent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_library)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_library)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_parentPn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_parentName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_parentType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_result)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_result)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.Name = "label3";
            // 
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "clip1b.jpg");
            this.imageCollection1.Images.SetKeyName(1, "clip2b.jpg");
            this.imageCollection1.Images.SetKeyName(2, "clip3b.jpg");
            this.imageCollection1.Images.SetKeyName(3, "clip4b.jpg");
            this.imageCollection1.Images.SetKeyName(4, "clip5b.jpg");
            this.imageCollection1.Images.SetKeyName(5, "clip6b.jpg");
            this.imageCollection1.Images.SetKeyName(6, "clip7b.jpg");
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("OKButton.Appearance.Font")));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Name = "labelControl3";
            // 
            // popUpClip
            // 
            resources.ApplyResources(this.popUpClip, "popUpClip");
            this.popUpClip.Controls.Add(this.labelControl4);
            this.popUpClip.Controls.Add(this.gridETCControl);
            this.popUpClip.Name = "popUpClip";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Name = "labelControl4";
            // 
            // gridETCControl
            // 
            resources.ApplyResources(this.gridETCControl, "gridETCControl");
            this.gridETCControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridETCControl.EmbeddedNavigator.AccessibleDescription");
            this.gridETCControl.EmbeddedNavigator.AccessibleName = resources.GetString("gridETCControl.EmbeddedNavigator.AccessibleName");
            this.gridETCControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridETCControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridETCControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridETCControl.EmbeddedNavigator.Anchor")));
            this.gridETCControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridETCControl.EmbeddedNavigator.BackgroundImage")));
            this.gridETCControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridETCControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridETCControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridETCControl.EmbeddedNavigator.ImeMode")));
            this.gridETCControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridETCControl.EmbeddedNavigator.MaximumSize")));
            this.gridETCControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridETCControl.EmbeddedNavigator.TextLocation")));
            this.gridETCControl.EmbeddedNavigator.ToolTip = resources.GetString("gridETCControl.EmbeddedNavigator.ToolTip");
            this.gridETCControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridETCControl.EmbeddedNavigator.ToolTipIconType")));
            this.gridETCControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridETCControl.EmbeddedNavigator.ToolTipTitle");
            this.gridETCControl.MainView = this.gridETCView;
            this.gridETCControl.Name = "gridETCControl";
            this.gridETCControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridETCView});
            // 
            // gridETCView
            // 
            this.gridETCView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridETCView.AppearancePrint.FilterPanel.BackColor2")));
            this.gridETCView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            resources.ApplyResources(this.gridETCView, "gridETCView");
            this.gridETCView.GridControl = this.gridETCControl;
            this.gridETCView.Name = "gridETCView";
            this.gridETCView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridETCView.OptionsFind.AlwaysVisible = true;
            this.gridETCView.OptionsFind.FindDelay = 100;
            this.gridETCView.OptionsFind.ShowClearButton = false;
            this.gridETCView.OptionsFind.ShowCloseButton = false;
            this.gridETCView.OptionsFind.ShowFindButton = false;
            this.gridETCView.OptionsSelection.MultiSelect = true;
            this.gridETCView.OptionsView.ShowGroupPanel = false;
            this.gridETCView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridETCView_KeyDown);
            this.gridETCView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridETCView_MouseDown);
            // 
            // tx_InternalNumber
            // 
            resources.ApplyResources(this.tx_InternalNumber, "tx_InternalNumber");
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tx_InternalNumber.Properties.Buttons"))))});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.PopupControl = this.popUpClip;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick);
            this.tx_InternalNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // groupBox_parent
            // 
            resources.ApplyResources(this.groupBox_parent, "groupBox_parent");
            this.groupBox_parent.Controls.Add(this.gridControl_library);
            this.groupBox_parent.Controls.Add(this.label7);
            this.groupBox_parent.Controls.Add(this.textEdit_parentPn);
            this.groupBox_parent.Controls.Add(this.label6);
            this.groupBox_parent.Controls.Add(this.label5);
            this.groupBox_parent.Controls.Add(this.label2);
            this.groupBox_parent.Controls.Add(this.textEdit_parentName);
            this.groupBox_parent.Controls.Add(this.textEdit_parentType);
            this.groupBox_parent.Controls.Add(this.label4);
            this.groupBox_parent.Name = "groupBox_parent";
            this.groupBox_parent.TabStop = false;
            // 
            // gridControl_library
            // 
            resources.ApplyResources(this.gridControl_library, "gridControl_library");
            this.gridControl_library.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl_library.EmbeddedNavigator.AccessibleDescription");
            this.gridControl_library.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl_library.EmbeddedNavigator.AccessibleName");
            this.gridControl_library.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl_library.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl_library.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl_library.EmbeddedNavigator.Anchor")));
            this.gridControl_library.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl_library.EmbeddedNavigator.BackgroundImage")));
            this.gridControl_library.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl_library.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl_library.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl_library.EmbeddedNavigator.ImeMode")));
            this.gridControl_library.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl_library.EmbeddedNavigator.MaximumSize")));
            this.gridControl_library.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl_library.EmbeddedNavigator.TextLocation")));
            this.gridControl_library.EmbeddedNavigator.ToolTip = resources.GetString("gridControl_library.EmbeddedNavigator.ToolTip");
            this.gridControl_library.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl_library.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl_library.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl_library.EmbeddedNavigator.ToolTipTitle");
            this.gridControl_library.MainView = this.gridView_library;
            this.gridControl_library.Name = "gridControl_library";
            this.gridControl_library.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_library});
            // 
            // gridView_library
            // 
            resources.ApplyResources(this.gridView_library, "gridView_library");
            this.gridView_library.GridControl = this.gridControl_library;
            this.gridView_library.IndicatorWidth = 50;
            this.gridView_library.Name = "gridView_library";
            this.gridView_library.OptionsBehavior.Editable = false;
            this.gridView_library.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView_library.OptionsSelection.MultiSelect = true;
            this.gridView_library.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView_library.OptionsView.ShowGroupPanel = false;
            this.gridView_library.OptionsView.ShowIndicator = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Cursor = System.Windows.Forms.Cursors.Default;
            this.label7.Name = "label7";
            // 
            // textEdit_parentPn
            // 
            resources.ApplyResources(this.textEdit_parentPn, "textEdit_parentPn");
            this.textEdit_parentPn.Name = "textEdit_parentPn";
            this.textEdit_parentPn.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEdit_parentPn.Properties.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Cursor = System.Windows.Forms.Cursors.Default;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Cursor = System.Windows.Forms.Cursors.Default;
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Name = "label2";
            // 
            // textEdit_parentName
            // 
            resources.ApplyResources(this.textEdit_parentName, "textEdit_parentName");
            this.textEdit_parentName.Name = "textEdit_parentName";
            this.textEdit_parentName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEdit_parentName.Properties.ReadOnly = true;
            // 
            // textEdit_parentType
            // 
            resources.ApplyResources(this.textEdit_parentType, "textEdit_parentType");
            this.textEdit_parentType.Name = "textEdit_parentType";
            this.textEdit_parentType.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEdit_parentType.Properties.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Name = "label4";
            // 
            // AddButton
            // 
            resources.ApplyResources(this.AddButton, "AddButton");
            this.AddButton.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("AddButton.Appearance.Font")));
            this.AddButton.Appearance.Options.UseFont = true;
            this.AddButton.Name = "AddButton";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Name = "label1";
            // 
            // simpleButton_parentApply
            // 
            resources.ApplyResources(this.simpleButton_parentApply, "simpleButton_parentApply");
            this.simpleButton_parentApply.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButton_parentApply.Appearance.Font")));
            this.simpleButton_parentApply.Appearance.Options.UseFont = true;
            this.simpleButton_parentApply.Name = "simpleButton_parentApply";
            this.simpleButton_parentApply.Click += new System.EventHandler(this.simpleButton_parentApply_Click);
            // 
            // gridControl_result
            // 
            resources.ApplyResources(this.gridControl_result, "gridControl_result");
            this.gridControl_result.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl_result.EmbeddedNavigator.AccessibleDescription");
            this.gridControl_result.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl_result.EmbeddedNavigator.AccessibleName");
            this.gridControl_result.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl_result.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl_result.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl_result.EmbeddedNavigator.Anchor")));
            this.gridControl_result.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl_result.EmbeddedNavigator.BackgroundImage")));
            this.gridControl_result.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl_result.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl_result.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl_result.EmbeddedNavigator.ImeMode")));
            this.gridControl_result.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl_result.EmbeddedNavigator.MaximumSize")));
            this.gridControl_result.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl_result.EmbeddedNavigator.TextLocation")));
            this.gridControl_result.EmbeddedNavigator.ToolTip = resources.GetString("gridControl_result.EmbeddedNavigator.ToolTip");
            this.gridControl_result.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl_result.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl_result.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl_result.EmbeddedNavigator.ToolTipTitle");
            this.gridControl_result.MainView = this.gridView_result;
            this.gridControl_result.Name = "gridControl_result";
            this.gridControl_result.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_result});
            // 
            // gridView_result
            // 
            resources.ApplyResources(this.gridView_result, "gridView_result");
            this.gridView_result.GridControl = this.gridControl_result;
            this.gridView_result.IndicatorWidth = 50;
            this.gridView_result.Name = "gridView_result";
            this.gridView_result.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView_result.OptionsSelection.MultiSelect = true;
            this.gridView_result.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView_result.OptionsView.ShowGroupPanel = false;
            this.gridView_result.OptionsView.ShowIndicator = false;
            // 
            // FrmAddSubMaterials
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl_result);
            this.Controls.Add(this.simpleButton_parentApply);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tx_InternalNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.groupBox_parent);
            this.Controls.Add(this.popUpClip);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmAddSubMaterials";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Insert_Clip_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).EndInit();
            this.popUpClip.ResumeLayout(false);
            this.popUpClip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            this.groupBox_parent.ResumeLayout(false);
            this.groupBox_parent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_library)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_library)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_parentPn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_parentName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_parentType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_result)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_result)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton OKButton;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PopupContainerControl popUpClip;
        private DevExpress.XtraGrid.GridControl gridETCControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridETCView;
        public DevExpress.XtraEditors.PopupContainerEdit tx_InternalNumber;
        private System.Windows.Forms.GroupBox groupBox_parent;
        private DevExpress.XtraEditors.SimpleButton AddButton;
        private System.Windows.Forms.Label label1;
        public DevExpress.XtraEditors.TextEdit textEdit_parentType;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton simpleButton_parentApply;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        public DevExpress.XtraEditors.TextEdit textEdit_parentName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        public DevExpress.XtraEditors.TextEdit textEdit_parentPn;
        private DevExpress.XtraGrid.GridControl gridControl_result;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_result;
        private DevExpress.XtraGrid.GridControl gridControl_library;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_library;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
