namespace WiringSystem.Presentor.Gui
{
    partial class Edit_GeneralJointForm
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
            this.textEditJointOption = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.labelTotalLength = new System.Windows.Forms.Label();
            this.textEditRightLength = new DevExpress.XtraEditors.TextEdit();
            this.textEditLeftLength = new DevExpress.XtraEditors.TextEdit();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.labelRight = new System.Windows.Forms.Label();
            this.labelLeft = new System.Windows.Forms.Label();
            this.listBoxControlRight = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButtonRightToLeft = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonLeftToRight = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxControlLeft = new DevExpress.XtraEditors.ListBoxControl();
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.textEditMainCircuit = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxTube = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkUSM = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tx_AddRow = new DevExpress.XtraEditors.SimpleButton();
            this.tx_RemoveRow = new DevExpress.XtraEditors.SimpleButton();
            this.materialListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.tx_PartNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupETC = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridEtcControl = new DevExpress.XtraGrid.GridControl();
            this.gridEtcView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJointOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRightLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLeftLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMainCircuit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTube.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUSM.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.materialListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_PartNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).BeginInit();
            this.popupETC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcView)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditJointOption
            // 
            this.textEditJointOption.Location = new System.Drawing.Point(187, 12);
            this.textEditJointOption.Name = "textEditJointOption";
            this.textEditJointOption.Size = new System.Drawing.Size(155, 20);
            this.textEditJointOption.TabIndex = 16;
            this.textEditJointOption.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_Option_KeyDown);
            this.textEditJointOption.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Option_KeyPress);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(109, 15);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(74, 17);
            this.label10.TabIndex = 995;
            this.label10.Text = "Joint option";
            // 
            // labelTotalLength
            // 
            this.labelTotalLength.AutoSize = true;
            this.labelTotalLength.Location = new System.Drawing.Point(148, 14);
            this.labelTotalLength.Name = "labelTotalLength";
            this.labelTotalLength.Size = new System.Drawing.Size(28, 14);
            this.labelTotalLength.TabIndex = 1000;
            this.labelTotalLength.Text = "100";
            this.labelTotalLength.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textEditRightLength
            // 
            this.textEditRightLength.Location = new System.Drawing.Point(267, 38);
            this.textEditRightLength.Name = "textEditRightLength";
            this.textEditRightLength.Size = new System.Drawing.Size(54, 20);
            this.textEditRightLength.TabIndex = 999;
            this.textEditRightLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            this.textEditRightLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEditRightLength_KeyPress);
            // 
            // textEditLeftLength
            // 
            this.textEditLeftLength.Location = new System.Drawing.Point(6, 38);
            this.textEditLeftLength.Name = "textEditLeftLength";
            this.textEditLeftLength.Size = new System.Drawing.Size(54, 20);
            this.textEditLeftLength.TabIndex = 998;
            this.textEditLeftLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            this.textEditLeftLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEditLeftLength_KeyPress);
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(66, 29);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(195, 45);
            this.trackBar1.TabIndex = 997;
            // 
            // labelRight
            // 
            this.labelRight.AutoSize = true;
            this.labelRight.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRight.Location = new System.Drawing.Point(277, 20);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new System.Drawing.Size(35, 15);
            this.labelRight.TabIndex = 996;
            this.labelRight.Text = "Right";
            // 
            // labelLeft
            // 
            this.labelLeft.AutoSize = true;
            this.labelLeft.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeft.Location = new System.Drawing.Point(18, 20);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new System.Drawing.Size(27, 15);
            this.labelLeft.TabIndex = 995;
            this.labelLeft.Text = "Left";
            // 
            // listBoxControlRight
            // 
            this.listBoxControlRight.Location = new System.Drawing.Point(183, 89);
            this.listBoxControlRight.Name = "listBoxControlRight";
            this.listBoxControlRight.Size = new System.Drawing.Size(141, 103);
            this.listBoxControlRight.TabIndex = 1;
            // 
            // simpleButtonRightToLeft
            // 
            this.simpleButtonRightToLeft.Location = new System.Drawing.Point(154, 139);
            this.simpleButtonRightToLeft.Name = "simpleButtonRightToLeft";
            this.simpleButtonRightToLeft.Size = new System.Drawing.Size(21, 23);
            this.simpleButtonRightToLeft.TabIndex = 3;
            this.simpleButtonRightToLeft.Text = "←";
            this.simpleButtonRightToLeft.Click += new System.EventHandler(this.simpleButtonRightToLeft_Click);
            // 
            // simpleButtonLeftToRight
            // 
            this.simpleButtonLeftToRight.Location = new System.Drawing.Point(154, 98);
            this.simpleButtonLeftToRight.Name = "simpleButtonLeftToRight";
            this.simpleButtonLeftToRight.Size = new System.Drawing.Size(21, 23);
            this.simpleButtonLeftToRight.TabIndex = 2;
            this.simpleButtonLeftToRight.Text = "→";
            this.simpleButtonLeftToRight.Click += new System.EventHandler(this.simpleButtonLeftToRight_Click);
            // 
            // listBoxControlLeft
            // 
            this.listBoxControlLeft.Location = new System.Drawing.Point(6, 89);
            this.listBoxControlLeft.Name = "listBoxControlLeft";
            this.listBoxControlLeft.Size = new System.Drawing.Size(141, 103);
            this.listBoxControlLeft.TabIndex = 0;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.Location = new System.Drawing.Point(267, 351);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 26);
            this.OKButton.TabIndex = 44;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // textEditMainCircuit
            // 
            this.textEditMainCircuit.Location = new System.Drawing.Point(130, 63);
            this.textEditMainCircuit.Name = "textEditMainCircuit";
            this.textEditMainCircuit.Properties.ReadOnly = true;
            this.textEditMainCircuit.Size = new System.Drawing.Size(73, 20);
            this.textEditMainCircuit.TabIndex = 996;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(97, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 14);
            this.label4.TabIndex = 995;
            this.label4.Text = "Main";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 15);
            this.label5.TabIndex = 992;
            this.label5.Text = "Shrink tube";
            // 
            // comboBoxTube
            // 
            this.comboBoxTube.Location = new System.Drawing.Point(6, 36);
            this.comboBoxTube.Name = "comboBoxTube";
            this.comboBoxTube.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comboBoxTube.Size = new System.Drawing.Size(141, 20);
            this.comboBoxTube.TabIndex = 993;
            this.comboBoxTube.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // checkUSM
            // 
            this.checkUSM.Location = new System.Drawing.Point(6, 62);
            this.checkUSM.Name = "checkUSM";
            this.checkUSM.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkUSM.Properties.Appearance.Options.UseFont = true;
            this.checkUSM.Properties.Caption = "Ultra Sonic Melting";
            this.checkUSM.Size = new System.Drawing.Size(130, 19);
            this.checkUSM.TabIndex = 43;
            this.checkUSM.CheckStateChanged += new System.EventHandler(this.checkUSM_CheckStateChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelTotalLength);
            this.groupBox1.Controls.Add(this.simpleButtonLeftToRight);
            this.groupBox1.Controls.Add(this.textEditRightLength);
            this.groupBox1.Controls.Add(this.textEditMainCircuit);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.listBoxControlLeft);
            this.groupBox1.Controls.Add(this.textEditLeftLength);
            this.groupBox1.Controls.Add(this.simpleButtonRightToLeft);
            this.groupBox1.Controls.Add(this.listBoxControlRight);
            this.groupBox1.Controls.Add(this.labelRight);
            this.groupBox1.Controls.Add(this.labelLeft);
            this.groupBox1.Controls.Add(this.trackBar1);
            this.groupBox1.Location = new System.Drawing.Point(12, 147);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 198);
            this.groupBox1.TabIndex = 997;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Circuit positioning";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tx_AddRow);
            this.groupBox2.Controls.Add(this.tx_RemoveRow);
            this.groupBox2.Controls.Add(this.comboBoxTube);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.materialListBox);
            this.groupBox2.Controls.Add(this.checkUSM);
            this.groupBox2.Controls.Add(this.tx_PartNumber);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(12, 41);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(330, 100);
            this.groupBox2.TabIndex = 999;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Additional information";
            // 
            // tx_AddRow
            // 
            this.tx_AddRow.Location = new System.Drawing.Point(292, 36);
            this.tx_AddRow.Name = "tx_AddRow";
            this.tx_AddRow.Size = new System.Drawing.Size(32, 20);
            this.tx_AddRow.TabIndex = 1001;
            this.tx_AddRow.TabStop = false;
            this.tx_AddRow.Text = "+";
            this.tx_AddRow.Click += new System.EventHandler(this.tx_AddRow_Click);
            // 
            // tx_RemoveRow
            // 
            this.tx_RemoveRow.Location = new System.Drawing.Point(292, 58);
            this.tx_RemoveRow.Name = "tx_RemoveRow";
            this.tx_RemoveRow.Size = new System.Drawing.Size(32, 36);
            this.tx_RemoveRow.TabIndex = 1002;
            this.tx_RemoveRow.TabStop = false;
            this.tx_RemoveRow.Text = "-";
            this.tx_RemoveRow.Click += new System.EventHandler(this.tx_RemoveRow_Click);
            // 
            // materialListBox
            // 
            this.materialListBox.Location = new System.Drawing.Point(175, 58);
            this.materialListBox.Name = "materialListBox";
            this.materialListBox.Size = new System.Drawing.Size(111, 36);
            this.materialListBox.TabIndex = 1003;
            this.materialListBox.TabStop = false;
            // 
            // tx_PartNumber
            // 
            this.tx_PartNumber.Location = new System.Drawing.Point(175, 36);
            this.tx_PartNumber.Name = "tx_PartNumber";
            this.tx_PartNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_PartNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_PartNumber.Properties.NullValuePrompt = "Enter text to search...";
            this.tx_PartNumber.Properties.PopupControl = this.popupETC;
            this.tx_PartNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_PartNumber.Size = new System.Drawing.Size(111, 20);
            this.tx_PartNumber.TabIndex = 1004;
            this.tx_PartNumber.TabStop = false;
            this.tx_PartNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_PartNumber_ButtonClick);
            // 
            // popupETC
            // 
            this.popupETC.Controls.Add(this.gridEtcControl);
            this.popupETC.Location = new System.Drawing.Point(15, 421);
            this.popupETC.Name = "popupETC";
            this.popupETC.Size = new System.Drawing.Size(481, 153);
            this.popupETC.TabIndex = 1000;
            // 
            // gridEtcControl
            // 
            this.gridEtcControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEtcControl.Location = new System.Drawing.Point(0, 0);
            this.gridEtcControl.MainView = this.gridEtcView;
            this.gridEtcControl.Name = "gridEtcControl";
            this.gridEtcControl.Size = new System.Drawing.Size(481, 153);
            this.gridEtcControl.TabIndex = 0;
            this.gridEtcControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridEtcView});
            // 
            // gridEtcView
            // 
            this.gridEtcView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridEtcView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.gridEtcView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.gridEtcView.GridControl = this.gridEtcControl;
            this.gridEtcView.Name = "gridEtcView";
            this.gridEtcView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridEtcView.OptionsFind.AlwaysVisible = true;
            this.gridEtcView.OptionsFind.FindDelay = 100;
            this.gridEtcView.OptionsFind.ShowClearButton = false;
            this.gridEtcView.OptionsFind.ShowCloseButton = false;
            this.gridEtcView.OptionsFind.ShowFindButton = false;
            this.gridEtcView.OptionsSelection.MultiSelect = true;
            this.gridEtcView.OptionsView.ShowGroupPanel = false;
            this.gridEtcView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridEtcView_KeyDown);
            this.gridEtcView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridEtcView_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(172, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 15);
            this.label1.TabIndex = 1000;
            this.label1.Text = "Crimp materials";
            // 
            // Edit_GeneralJointForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 389);
            this.Controls.Add(this.popupETC);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.textEditJointOption);
            this.Controls.Add(this.label10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Edit_GeneralJointForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Joint editor";
            this.Load += new System.EventHandler(this.Edit_GeneralJointForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textEditJointOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRightLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLeftLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditMainCircuit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTube.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUSM.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.materialListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_PartNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).EndInit();
            this.popupETC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcView)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.Label labelRight;
        public System.Windows.Forms.Label labelLeft;
        public DevExpress.XtraEditors.TextEdit textEditJointOption;
        public DevExpress.XtraEditors.TextEdit textEditMainCircuit;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxTube;
        public System.Windows.Forms.TrackBar trackBar1;
        public System.Windows.Forms.Label labelTotalLength;
        public DevExpress.XtraEditors.TextEdit textEditLeftLength;
        public DevExpress.XtraEditors.TextEdit textEditRightLength;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRightToLeft;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLeftToRight;
        public DevExpress.XtraEditors.ListBoxControl listBoxControlLeft;
        public DevExpress.XtraEditors.ListBoxControl listBoxControlRight;
        private DevExpress.XtraEditors.SimpleButton OKButton;
        public DevExpress.XtraEditors.CheckEdit checkUSM;
        private DevExpress.XtraEditors.SimpleButton tx_AddRow;
        private DevExpress.XtraEditors.SimpleButton tx_RemoveRow;
        private DevExpress.XtraEditors.ListBoxControl materialListBox;
        private DevExpress.XtraEditors.PopupContainerEdit tx_PartNumber;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PopupContainerControl popupETC;
        private DevExpress.XtraGrid.GridControl gridEtcControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridEtcView;
    }
}
