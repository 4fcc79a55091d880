namespace WiringSystem.Presentor.Gui
{
    partial class EditControl_Connector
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
            this.OK_Button = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCrimping = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditVS = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.lb_Loc = new DevExpress.XtraEditors.LabelControl();
            this.lb_internalNo = new DevExpress.XtraEditors.LabelControl();
            this.labelPartNo = new DevExpress.XtraEditors.LabelControl();
            this.lb_manuNo = new DevExpress.XtraEditors.LabelControl();
            this.edit_Option = new DevExpress.XtraEditors.TextEdit();
            this.combobox_Plate = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCrimping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditVS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edit_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.combobox_Plate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OK_Button
            // 
            this.OK_Button.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OK_Button.Location = new System.Drawing.Point(7, 227);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(286, 27);
            this.OK_Button.TabIndex = 3;
            this.OK_Button.Text = "OK";
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // checkEditCrimping
            // 
            this.checkEditCrimping.Location = new System.Drawing.Point(7, 161);
            this.checkEditCrimping.Name = "checkEditCrimping";
            this.checkEditCrimping.Properties.Caption = "Crimping";
            this.checkEditCrimping.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkEditCrimping.Size = new System.Drawing.Size(108, 19);
            this.checkEditCrimping.TabIndex = 4;
            this.checkEditCrimping.TabStop = false;
            this.checkEditCrimping.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // checkEditVS
            // 
            this.checkEditVS.Location = new System.Drawing.Point(7, 131);
            this.checkEditVS.Name = "checkEditVS";
            this.checkEditVS.Properties.Caption = "Virtual Symbol";
            this.checkEditVS.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkEditVS.Size = new System.Drawing.Size(108, 19);
            this.checkEditVS.TabIndex = 3;
            this.checkEditVS.TabStop = false;
            this.checkEditVS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(7, 195);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(27, 14);
            this.labelControl6.TabIndex = 7;
            this.labelControl6.Text = "Plate";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(7, 104);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(37, 14);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Option";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.LightGray;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.labelName);
            this.panelControl1.Controls.Add(this.lb_Loc);
            this.panelControl1.Controls.Add(this.lb_internalNo);
            this.panelControl1.Controls.Add(this.labelPartNo);
            this.panelControl1.Controls.Add(this.lb_manuNo);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(300, 95);
            this.panelControl1.TabIndex = 6;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(67, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Connector";
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(8, 25);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(46, 14);
            this.labelName.TabIndex = 9;
            this.labelName.Text = "Location";
            // 
            // lb_Loc
            // 
            this.lb_Loc.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lb_Loc.Location = new System.Drawing.Point(103, 25);
            this.lb_Loc.Name = "lb_Loc";
            this.lb_Loc.Size = new System.Drawing.Size(47, 16);
            this.lb_Loc.TabIndex = 9;
            this.lb_Loc.Text = "Location";
            // 
            // lb_internalNo
            // 
            this.lb_internalNo.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lb_internalNo.Location = new System.Drawing.Point(103, 50);
            this.lb_internalNo.Name = "lb_internalNo";
            this.lb_internalNo.Size = new System.Drawing.Size(58, 16);
            this.lb_internalNo.TabIndex = 9;
            this.lb_internalNo.Text = "internalNo";
            // 
            // labelPartNo
            // 
            this.labelPartNo.Location = new System.Drawing.Point(8, 51);
            this.labelPartNo.Name = "labelPartNo";
            this.labelPartNo.Size = new System.Drawing.Size(89, 14);
            this.labelPartNo.TabIndex = 9;
            this.labelPartNo.Text = "Internal Number";
            // 
            // lb_manuNo
            // 
            this.lb_manuNo.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lb_manuNo.Location = new System.Drawing.Point(103, 72);
            this.lb_manuNo.Name = "lb_manuNo";
            this.lb_manuNo.Size = new System.Drawing.Size(91, 16);
            this.lb_manuNo.TabIndex = 9;
            this.lb_manuNo.Text = "ManufacturerNo";
            // 
            // edit_Option
            // 
            this.edit_Option.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edit_Option.Location = new System.Drawing.Point(92, 101);
            this.edit_Option.Name = "edit_Option";
            this.edit_Option.Size = new System.Drawing.Size(201, 20);
            this.edit_Option.TabIndex = 1;
            this.edit_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Option_KeyDown);
            this.edit_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Option_KeyPress);
            // 
            // combobox_Plate
            // 
            this.combobox_Plate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.combobox_Plate.Location = new System.Drawing.Point(92, 192);
            this.combobox_Plate.Name = "combobox_Plate";
            this.combobox_Plate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.combobox_Plate.Properties.Items.AddRange(new object[] {
            "",
            "T",
            "G",
            "V",
            "B"});
            this.combobox_Plate.Size = new System.Drawing.Size(201, 20);
            this.combobox_Plate.TabIndex = 2;
            this.combobox_Plate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            // 
            // EditControl_Connector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.checkEditCrimping);
            this.Controls.Add(this.checkEditVS);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.edit_Option);
            this.Controls.Add(this.combobox_Plate);
            this.Name = "EditControl_Connector";
            this.Size = new System.Drawing.Size(300, 583);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.propertyForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCrimping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditVS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edit_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.combobox_Plate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton OK_Button;
        private DevExpress.XtraEditors.CheckEdit checkEditCrimping;
        private DevExpress.XtraEditors.CheckEdit checkEditVS;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit edit_Option;
        private DevExpress.XtraEditors.ComboBoxEdit combobox_Plate;
        private DevExpress.XtraEditors.LabelControl labelPartNo;
        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.LabelControl lb_Loc;
        private DevExpress.XtraEditors.LabelControl lb_internalNo;
        private DevExpress.XtraEditors.LabelControl lb_manuNo;
    }
}
