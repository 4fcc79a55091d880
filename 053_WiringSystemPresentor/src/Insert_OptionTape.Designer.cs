namespace WiringSystem.Presentor
{
    partial class Insert_OptionTape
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.text_Option = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tx_Qty = new DevExpress.XtraEditors.TextEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tx_AddRow = new DevExpress.XtraEditors.SimpleButton();
            this.tx_RemoveRow = new DevExpress.XtraEditors.SimpleButton();
            this.SubMaterialListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.tx_SubMaterial = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupETC = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridEtcControl = new DevExpress.XtraGrid.GridControl();
            this.gridEtcView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.popupTape = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridTapeControl = new DevExpress.XtraGrid.GridControl();
            this.gridTapeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.text_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Qty.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SubMaterialListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_SubMaterial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).BeginInit();
            this.popupETC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupTape)).BeginInit();
            this.popupTape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTapeControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTapeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.Location = new System.Drawing.Point(150, 154);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 5;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.simpleButton_OK_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(185, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 14);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Option";
            // 
            // text_Option
            // 
            this.text_Option.Location = new System.Drawing.Point(185, 32);
            this.text_Option.Name = "text_Option";
            this.text_Option.Size = new System.Drawing.Size(150, 20);
            this.text_Option.TabIndex = 2;
            this.text_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Option_KeyDown);
            this.text_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Option_KeyPress);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(89, 14);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Internal Number";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 58);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(20, 14);
            this.labelControl3.TabIndex = 13;
            this.labelControl3.Text = "Qty";
            // 
            // tx_Qty
            // 
            this.tx_Qty.EditValue = "";
            this.tx_Qty.Location = new System.Drawing.Point(12, 74);
            this.tx_Qty.Name = "tx_Qty";
            this.tx_Qty.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Qty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tx_Qty.Properties.Mask.EditMask = "0.00";
            this.tx_Qty.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Qty.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_Qty.Size = new System.Drawing.Size(119, 20);
            this.tx_Qty.TabIndex = 3;
            this.tx_Qty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tx_AddRow);
            this.groupBox1.Controls.Add(this.tx_RemoveRow);
            this.groupBox1.Controls.Add(this.SubMaterialListBox);
            this.groupBox1.Controls.Add(this.tx_SubMaterial);
            this.groupBox1.Location = new System.Drawing.Point(185, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(171, 86);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sub Material";
            // 
            // tx_AddRow
            // 
            this.tx_AddRow.Enabled = false;
            this.tx_AddRow.Location = new System.Drawing.Point(135, 16);
            this.tx_AddRow.Name = "tx_AddRow";
            this.tx_AddRow.Size = new System.Drawing.Size(32, 20);
            this.tx_AddRow.TabIndex = 50;
            this.tx_AddRow.TabStop = false;
            this.tx_AddRow.Text = "+";
            this.tx_AddRow.Click += new System.EventHandler(this.tx_AddRow_Click);
            this.tx_AddRow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tx_RemoveRow
            // 
            this.tx_RemoveRow.Enabled = false;
            this.tx_RemoveRow.Location = new System.Drawing.Point(135, 39);
            this.tx_RemoveRow.Name = "tx_RemoveRow";
            this.tx_RemoveRow.Size = new System.Drawing.Size(32, 41);
            this.tx_RemoveRow.TabIndex = 51;
            this.tx_RemoveRow.TabStop = false;
            this.tx_RemoveRow.Text = "-";
            this.tx_RemoveRow.Click += new System.EventHandler(this.tx_RemoveRow_Click);
            this.tx_RemoveRow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // SubMaterialListBox
            // 
            this.SubMaterialListBox.Enabled = false;
            this.SubMaterialListBox.Location = new System.Drawing.Point(6, 39);
            this.SubMaterialListBox.Name = "SubMaterialListBox";
            this.SubMaterialListBox.Size = new System.Drawing.Size(123, 41);
            this.SubMaterialListBox.TabIndex = 52;
            this.SubMaterialListBox.TabStop = false;
            this.SubMaterialListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tx_SubMaterial
            // 
            this.tx_SubMaterial.Location = new System.Drawing.Point(6, 16);
            this.tx_SubMaterial.Name = "tx_SubMaterial";
            this.tx_SubMaterial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_SubMaterial.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_SubMaterial.Properties.NullValuePrompt = "Enter text to search...";
            this.tx_SubMaterial.Properties.PopupControl = this.popupETC;
            this.tx_SubMaterial.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_SubMaterial.Size = new System.Drawing.Size(123, 20);
            this.tx_SubMaterial.TabIndex = 4;
            this.tx_SubMaterial.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_SubMaterial_ButtonClick);
            this.tx_SubMaterial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // popupETC
            // 
            this.popupETC.Controls.Add(this.gridEtcControl);
            this.popupETC.Location = new System.Drawing.Point(12, 167);
            this.popupETC.Name = "popupETC";
            this.popupETC.Size = new System.Drawing.Size(490, 240);
            this.popupETC.TabIndex = 83;
            // 
            // gridEtcControl
            // 
            this.gridEtcControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEtcControl.Location = new System.Drawing.Point(0, 0);
            this.gridEtcControl.MainView = this.gridEtcView;
            this.gridEtcControl.Name = "gridEtcControl";
            this.gridEtcControl.Size = new System.Drawing.Size(490, 240);
            this.gridEtcControl.TabIndex = 7;
            this.gridEtcControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridEtcView});
            // 
            // gridEtcView
            // 
            this.gridEtcView.GridControl = this.gridEtcControl;
            this.gridEtcView.Name = "gridEtcView";
            this.gridEtcView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridEtcView.OptionsFind.AlwaysVisible = true;
            this.gridEtcView.OptionsFind.FindDelay = 100;
            this.gridEtcView.OptionsFind.FindFilterColumns = "InternalNumber";
            this.gridEtcView.OptionsFind.ShowClearButton = false;
            this.gridEtcView.OptionsFind.ShowCloseButton = false;
            this.gridEtcView.OptionsFind.ShowFindButton = false;
            this.gridEtcView.OptionsView.ShowGroupPanel = false;
            this.gridEtcView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridEtcView_KeyDown);
            this.gridEtcView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridEtcView_MouseDown);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(137, 77);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(15, 14);
            this.labelControl4.TabIndex = 17;
            this.labelControl4.Text = "EA";
            // 
            // popupTape
            // 
            this.popupTape.Controls.Add(this.gridTapeControl);
            this.popupTape.Location = new System.Drawing.Point(12, 151);
            this.popupTape.Name = "popupTape";
            this.popupTape.Size = new System.Drawing.Size(490, 240);
            this.popupTape.TabIndex = 82;
            // 
            // gridTapeControl
            // 
            this.gridTapeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTapeControl.Location = new System.Drawing.Point(0, 0);
            this.gridTapeControl.MainView = this.gridTapeView;
            this.gridTapeControl.Name = "gridTapeControl";
            this.gridTapeControl.Size = new System.Drawing.Size(490, 240);
            this.gridTapeControl.TabIndex = 7;
            this.gridTapeControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridTapeView});
            // 
            // gridTapeView
            // 
            this.gridTapeView.GridControl = this.gridTapeControl;
            this.gridTapeView.Name = "gridTapeView";
            this.gridTapeView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridTapeView.OptionsFind.AlwaysVisible = true;
            this.gridTapeView.OptionsFind.FindDelay = 100;
            this.gridTapeView.OptionsFind.ShowClearButton = false;
            this.gridTapeView.OptionsFind.ShowCloseButton = false;
            this.gridTapeView.OptionsFind.ShowFindButton = false;
            this.gridTapeView.OptionsView.ShowGroupPanel = false;
            this.gridTapeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridTapeView_KeyDown);
            this.gridTapeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridTapeView_MouseDown);
            // 
            // tx_InternalNumber
            // 
            this.tx_InternalNumber.Location = new System.Drawing.Point(12, 32);
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.NullValuePrompt = "Enter text to search...";
            this.tx_InternalNumber.Properties.PopupControl = this.popupTape;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.Size = new System.Drawing.Size(150, 20);
            this.tx_InternalNumber.TabIndex = 1;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick);
            this.tx_InternalNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // Insert_OptionTape
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 188);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tx_Qty);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.text_Option);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.tx_InternalNumber);
            this.Controls.Add(this.popupETC);
            this.Controls.Add(this.popupTape);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Insert_OptionTape";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Input Option";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.text_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Qty.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SubMaterialListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_SubMaterial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).EndInit();
            this.popupETC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupTape)).EndInit();
            this.popupTape.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTapeControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTapeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton OKButton;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        public DevExpress.XtraEditors.TextEdit text_Option;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.TextEdit tx_Qty;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton tx_AddRow;
        private DevExpress.XtraEditors.SimpleButton tx_RemoveRow;
        public DevExpress.XtraEditors.ListBoxControl SubMaterialListBox;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PopupContainerControl popupTape;
        private DevExpress.XtraGrid.GridControl gridTapeControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridTapeView;
        public DevExpress.XtraEditors.PopupContainerEdit tx_InternalNumber;
        private DevExpress.XtraEditors.PopupContainerControl popupETC;
        private DevExpress.XtraGrid.GridControl gridEtcControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridEtcView;
        private DevExpress.XtraEditors.PopupContainerEdit tx_SubMaterial;
    }
}
