using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace WiringSystem.Presentor
{
    partial class Insert_GrommetProtectorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tx_Option = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tx_Qty = new DevExpress.XtraEditors.TextEdit();
            this.grommetOilBox = new System.Windows.Forms.GroupBox();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tx_grommetQty = new DevExpress.XtraEditors.TextEdit();
            this.tx_grommetName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.SubMaterialListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.tx_RemoveRow = new DevExpress.XtraEditors.SimpleButton();
            this.tx_AddRow = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tx_SubMaterial = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupETC1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridETCControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridETCView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.popupETC = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Qty.Properties)).BeginInit();
            this.grommetOilBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_grommetQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_grommetName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubMaterialListBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_SubMaterial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC1)).BeginInit();
            this.popupETC1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).BeginInit();
            this.popupETC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.Location = new System.Drawing.Point(151, 163);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 6;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.simpleButton_OK_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(191, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 14);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Option";
            // 
            // tx_Option
            // 
            this.tx_Option.Location = new System.Drawing.Point(197, 32);
            this.tx_Option.Name = "tx_Option";
            this.tx_Option.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_Option.Size = new System.Drawing.Size(165, 20);
            this.tx_Option.TabIndex = 2;
            this.tx_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Option_KeyDown);
            this.tx_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Option_KeyPress);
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
            this.tx_Qty.EditValue = "1";
            this.tx_Qty.Location = new System.Drawing.Point(19, 78);
            this.tx_Qty.Name = "tx_Qty";
            this.tx_Qty.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Qty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tx_Qty.Properties.Mask.EditMask = "N2";
            this.tx_Qty.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Qty.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_Qty.Size = new System.Drawing.Size(140, 20);
            this.tx_Qty.TabIndex = 3;
            this.tx_Qty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // grommetOilBox
            // 
            this.grommetOilBox.Controls.Add(this.labelControl5);
            this.grommetOilBox.Controls.Add(this.tx_grommetQty);
            this.grommetOilBox.Controls.Add(this.tx_grommetName);
            this.grommetOilBox.Location = new System.Drawing.Point(12, 104);
            this.grommetOilBox.Name = "grommetOilBox";
            this.grommetOilBox.Size = new System.Drawing.Size(173, 53);
            this.grommetOilBox.TabIndex = 18;
            this.grommetOilBox.TabStop = false;
            this.grommetOilBox.Text = "Grommet/Protector Oil";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(160, 25);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(7, 14);
            this.labelControl5.TabIndex = 20;
            this.labelControl5.Text = "g";
            // 
            // tx_grommetQty
            // 
            this.tx_grommetQty.EditValue = 1D;
            this.tx_grommetQty.Location = new System.Drawing.Point(129, 22);
            this.tx_grommetQty.Name = "tx_grommetQty";
            this.tx_grommetQty.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_grommetQty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tx_grommetQty.Properties.Mask.EditMask = "0.0";
            this.tx_grommetQty.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_grommetQty.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.tx_grommetQty.Size = new System.Drawing.Size(28, 20);
            this.tx_grommetQty.TabIndex = 1;
            this.tx_grommetQty.TabStop = false;
            this.tx_grommetQty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tx_grommetName
            // 
            this.tx_grommetName.EditValue = "KF96+KS64(6:4)";
            this.tx_grommetName.Location = new System.Drawing.Point(7, 22);
            this.tx_grommetName.Name = "tx_grommetName";
            this.tx_grommetName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tx_grommetName.Properties.DropDownRows = 4;
            this.tx_grommetName.Properties.Items.AddRange(new object[] {
            "KF96+KS64(6:4)",
            "KF96",
            "CALO D-5",
            "ULTRASIL 1104",
            "LTCH"});
            this.tx_grommetName.Size = new System.Drawing.Size(116, 20);
            this.tx_grommetName.TabIndex = 4;
            this.tx_grommetName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // SubMaterialListBox
            // 
            this.SubMaterialListBox.Location = new System.Drawing.Point(6, 39);
            this.SubMaterialListBox.Name = "SubMaterialListBox";
            this.SubMaterialListBox.Size = new System.Drawing.Size(123, 54);
            this.SubMaterialListBox.TabIndex = 52;
            this.SubMaterialListBox.TabStop = false;
            // 
            // tx_RemoveRow
            // 
            this.tx_RemoveRow.Location = new System.Drawing.Point(131, 39);
            this.tx_RemoveRow.Name = "tx_RemoveRow";
            this.tx_RemoveRow.Size = new System.Drawing.Size(32, 54);
            this.tx_RemoveRow.TabIndex = 51;
            this.tx_RemoveRow.TabStop = false;
            this.tx_RemoveRow.Text = "-";
            this.tx_RemoveRow.Click += new System.EventHandler(this.tx_RemoveRow_Click);
            // 
            // tx_AddRow
            // 
            this.tx_AddRow.Location = new System.Drawing.Point(131, 16);
            this.tx_AddRow.Name = "tx_AddRow";
            this.tx_AddRow.Size = new System.Drawing.Size(32, 20);
            this.tx_AddRow.TabIndex = 50;
            this.tx_AddRow.TabStop = false;
            this.tx_AddRow.Text = "+";
            this.tx_AddRow.Click += new System.EventHandler(this.tx_AddRow_Click);
            this.tx_AddRow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tx_AddRow);
            this.groupBox1.Controls.Add(this.tx_RemoveRow);
            this.groupBox1.Controls.Add(this.SubMaterialListBox);
            this.groupBox1.Controls.Add(this.tx_SubMaterial);
            this.groupBox1.Location = new System.Drawing.Point(191, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(171, 99);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sub Material";
            // 
            // tx_SubMaterial
            // 
            this.tx_SubMaterial.Location = new System.Drawing.Point(6, 16);
            this.tx_SubMaterial.Name = "tx_SubMaterial";
            this.tx_SubMaterial.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.tx_SubMaterial.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_SubMaterial.Properties.NullValuePromptShowForEmptyValue = true;
            this.tx_SubMaterial.Properties.PopupControl = this.popupETC1;
            this.tx_SubMaterial.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_SubMaterial.Properties.ValidateOnEnterKey = true;
            this.tx_SubMaterial.Size = new System.Drawing.Size(123, 20);
            this.tx_SubMaterial.TabIndex = 5;
            this.tx_SubMaterial.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_SubMaterial_ButtonClick);
            this.tx_SubMaterial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // popupETC1
            // 
            this.popupETC1.Controls.Add(this.gridETCControl1);
            this.popupETC1.Location = new System.Drawing.Point(12, 179);
            this.popupETC1.Name = "popupETC1";
            this.popupETC1.Size = new System.Drawing.Size(490, 240);
            this.popupETC1.TabIndex = 83;
            // 
            // gridETCControl1
            // 
            this.gridETCControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridETCControl1.Location = new System.Drawing.Point(0, 0);
            this.gridETCControl1.MainView = this.gridETCView1;
            this.gridETCControl1.Name = "gridETCControl1";
            this.gridETCControl1.Size = new System.Drawing.Size(490, 240);
            this.gridETCControl1.TabIndex = 7;
            this.gridETCControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridETCView1});
            // 
            // gridETCView1
            // 
            this.gridETCView1.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridETCView1.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.gridETCView1.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.gridETCView1.GridControl = this.gridETCControl1;
            this.gridETCView1.Name = "gridETCView1";
            this.gridETCView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridETCView1.OptionsFind.AlwaysVisible = true;
            this.gridETCView1.OptionsFind.FindDelay = 100;
            this.gridETCView1.OptionsFind.ShowClearButton = false;
            this.gridETCView1.OptionsFind.ShowCloseButton = false;
            this.gridETCView1.OptionsFind.ShowFindButton = false;
            this.gridETCView1.OptionsSelection.MultiSelect = true;
            this.gridETCView1.OptionsView.ShowGroupPanel = false;
            this.gridETCView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridETCView1_KeyDown);
            this.gridETCView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridETCView1_MouseDown);
            // 
            // popupETC
            // 
            this.popupETC.Controls.Add(this.gridETCControl);
            this.popupETC.Location = new System.Drawing.Point(12, 163);
            this.popupETC.Name = "popupETC";
            this.popupETC.Size = new System.Drawing.Size(490, 240);
            this.popupETC.TabIndex = 82;
            // 
            // gridETCControl
            // 
            this.gridETCControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridETCControl.Location = new System.Drawing.Point(0, 0);
            this.gridETCControl.MainView = this.gridETCView;
            this.gridETCControl.Name = "gridETCControl";
            this.gridETCControl.Size = new System.Drawing.Size(490, 240);
            this.gridETCControl.TabIndex = 7;
            this.gridETCControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridETCView});
            // 
            // gridETCView
            // 
            this.gridETCView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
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
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(165, 81);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(15, 14);
            this.labelControl4.TabIndex = 19;
            this.labelControl4.Text = "EA";
            // 
            // tx_InternalNumber
            // 
            this.tx_InternalNumber.Location = new System.Drawing.Point(19, 32);
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.NullValuePromptShowForEmptyValue = true;
            this.tx_InternalNumber.Properties.PopupControl = this.popupETC;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.Properties.ValidateOnEnterKey = true;
            this.tx_InternalNumber.Size = new System.Drawing.Size(166, 20);
            this.tx_InternalNumber.TabIndex = 1;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick);
            this.tx_InternalNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // Insert_GrommetProtectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 198);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.grommetOilBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tx_Qty);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.tx_Option);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.popupETC);
            this.Controls.Add(this.tx_InternalNumber);
            this.Controls.Add(this.popupETC1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Insert_GrommetProtectorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "  Add Block ";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tx_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Qty.Properties)).EndInit();
            this.grommetOilBox.ResumeLayout(false);
            this.grommetOilBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tx_grommetQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_grommetName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubMaterialListBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tx_SubMaterial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC1)).EndInit();
            this.popupETC1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).EndInit();
            this.popupETC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private SimpleButton OKButton;
        private LabelControl labelControl1;
        public TextEdit tx_Option;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        public TextEdit tx_Qty;
        private
        GroupBox grommetOilBox;
        public TextEdit tx_grommetQty;
        public ComboBoxEdit tx_grommetName;
        public ListBoxControl SubMaterialListBox;
        private SimpleButton tx_RemoveRow;
        private SimpleButton tx_AddRow;
        private GroupBox groupBox1;
        private
                LabelControl labelControl5;
        private LabelControl labelControl4;
        private PopupContainerControl popupETC;
        private DevExpress.XtraGrid.GridControl gridETCControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridETCView;
        public PopupContainerEdit tx_InternalNumber;
        private PopupContainerEdit tx_SubMaterial;
        private PopupContainerControl popupETC1;
        private DevExpress.XtraGrid.GridControl gridETCControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridETCView1;
    }
}
