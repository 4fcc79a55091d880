namespace WiringSystem.Presentor.Gui
{
    partial class InsertTube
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
            this.components = new System.ComponentModel.Container();
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.tb_sameLength = new DevExpress.XtraEditors.CheckEdit();
            this.tb_Size = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tp_Material = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tp_Method = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lb_option = new DevExpress.XtraEditors.LabelControl();
            this.tb_Option = new DevExpress.XtraEditors.TextEdit();
            this.tb_nonCombine = new DevExpress.XtraEditors.CheckEdit();
            this.tb_Crimping = new DevExpress.XtraEditors.CheckEdit();
            this.lb_taping = new DevExpress.XtraEditors.LabelControl();
            this.lb_length = new DevExpress.XtraEditors.LabelControl();
            this.lb_size = new DevExpress.XtraEditors.LabelControl();
            this.tb_Length = new DevExpress.XtraEditors.TextEdit();
            this.xtraScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.m_toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_sameLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Size.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp_Material.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp_Method.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_nonCombine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Crimping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Length.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.Location = new System.Drawing.Point(542, 490);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 5;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.BtnOkClick);
            this.OKButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // groupControl
            // 
            this.groupControl.Controls.Add(this.tb_sameLength);
            this.groupControl.Controls.Add(this.tb_Size);
            this.groupControl.Controls.Add(this.tp_Material);
            this.groupControl.Controls.Add(this.tp_Method);
            this.groupControl.Controls.Add(this.lb_option);
            this.groupControl.Controls.Add(this.tb_Option);
            this.groupControl.Controls.Add(this.tb_nonCombine);
            this.groupControl.Controls.Add(this.tb_Crimping);
            this.groupControl.Controls.Add(this.lb_taping);
            this.groupControl.Controls.Add(this.lb_length);
            this.groupControl.Controls.Add(this.lb_size);
            this.groupControl.Controls.Add(this.tb_Length);
            this.groupControl.Location = new System.Drawing.Point(12, 406);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(605, 78);
            this.groupControl.TabIndex = 2;
            this.groupControl.Text = "Tube Spec";
            // 
            // tb_sameLength
            // 
            this.tb_sameLength.Location = new System.Drawing.Point(202, 26);
            this.tb_sameLength.Name = "tb_sameLength";
            this.tb_sameLength.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_sameLength.Properties.Appearance.Options.UseFont = true;
            this.tb_sameLength.Properties.Caption = "";
            this.tb_sameLength.Size = new System.Drawing.Size(18, 19);
            this.tb_sameLength.TabIndex = 2;
            this.tb_sameLength.TabStop = false;
            this.tb_sameLength.ToolTip = "Same length as the segment";
            this.tb_sameLength.CheckedChanged += new System.EventHandler(this.tb_sameLength_CheckedChanged);
            this.tb_sameLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tb_Size
            // 
            this.tb_Size.EditValue = "0";
            this.tb_Size.Location = new System.Drawing.Point(73, 25);
            this.tb_Size.Name = "tb_Size";
            this.tb_Size.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tb_Size.Size = new System.Drawing.Size(75, 20);
            this.tb_Size.TabIndex = 1;
            this.tb_Size.Tag = "";
            this.tb_Size.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tp_Material
            // 
            this.tp_Material.EditValue = "B";
            this.tp_Material.Location = new System.Drawing.Point(73, 51);
            this.tp_Material.Name = "tp_Material";
            this.tp_Material.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tp_Material.Size = new System.Drawing.Size(36, 20);
            this.tp_Material.TabIndex = 3;
            this.tp_Material.Tag = "";
            this.tp_Material.ToolTip = "Select Material code";
            this.tp_Material.SelectedIndexChanged += new System.EventHandler(this.TpMaterialSelectedIndexChanged);
            this.tp_Material.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tp_Method
            // 
            this.tp_Method.EditValue = "B";
            this.tp_Method.Location = new System.Drawing.Point(112, 51);
            this.tp_Method.Name = "tp_Method";
            this.tp_Method.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tp_Method.Properties.Items.AddRange(new object[] {
            "B",
            "A",
            "C",
            "M"});
            this.tp_Method.Size = new System.Drawing.Size(36, 20);
            this.tp_Method.TabIndex = 4;
            this.tp_Method.Tag = "";
            this.tp_Method.ToolTip = "Select Methord code";
            this.tp_Method.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // lb_option
            // 
            this.lb_option.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_option.Location = new System.Drawing.Point(341, 28);
            this.lb_option.Name = "lb_option";
            this.lb_option.Size = new System.Drawing.Size(37, 15);
            this.lb_option.TabIndex = 7;
            this.lb_option.Text = "Option";
            // 
            // tb_Option
            // 
            this.tb_Option.EditValue = "";
            this.tb_Option.Location = new System.Drawing.Point(391, 25);
            this.tb_Option.Name = "tb_Option";
            this.tb_Option.Size = new System.Drawing.Size(184, 20);
            this.tb_Option.TabIndex = 4;
            this.tb_Option.TabStop = false;
            this.tb_Option.EditValueChanged += new System.EventHandler(this.tb_Option_EditValueChanged);
            this.tb_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Option_KeyDown);
            this.tb_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_Option_KeyPress);
            // 
            // tb_nonCombine
            // 
            this.tb_nonCombine.Location = new System.Drawing.Point(471, 52);
            this.tb_nonCombine.Name = "tb_nonCombine";
            this.tb_nonCombine.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_nonCombine.Properties.Appearance.Options.UseFont = true;
            this.tb_nonCombine.Properties.Caption = "Non-Combine";
            this.tb_nonCombine.Size = new System.Drawing.Size(104, 19);
            this.tb_nonCombine.TabIndex = 8;
            this.tb_nonCombine.TabStop = false;
            this.tb_nonCombine.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tb_Crimping
            // 
            this.tb_Crimping.Location = new System.Drawing.Point(350, 52);
            this.tb_Crimping.Name = "tb_Crimping";
            this.tb_Crimping.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Crimping.Properties.Appearance.Options.UseFont = true;
            this.tb_Crimping.Properties.Caption = "Before Crimping";
            this.tb_Crimping.Size = new System.Drawing.Size(115, 19);
            this.tb_Crimping.TabIndex = 7;
            this.tb_Crimping.TabStop = false;
            this.tb_Crimping.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // lb_taping
            // 
            this.lb_taping.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_taping.Location = new System.Drawing.Point(28, 54);
            this.lb_taping.Name = "lb_taping";
            this.lb_taping.Size = new System.Drawing.Size(37, 15);
            this.lb_taping.TabIndex = 1;
            this.lb_taping.Text = "Taping";
            // 
            // lb_length
            // 
            this.lb_length.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_length.Location = new System.Drawing.Point(159, 28);
            this.lb_length.Name = "lb_length";
            this.lb_length.Size = new System.Drawing.Size(37, 15);
            this.lb_length.TabIndex = 1;
            this.lb_length.Text = "Length";
            // 
            // lb_size
            // 
            this.lb_size.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_size.Location = new System.Drawing.Point(28, 28);
            this.lb_size.Name = "lb_size";
            this.lb_size.Size = new System.Drawing.Size(20, 15);
            this.lb_size.TabIndex = 1;
            this.lb_size.Text = "Size";
            // 
            // tb_Length
            // 
            this.tb_Length.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tb_Length.Location = new System.Drawing.Point(220, 25);
            this.tb_Length.Name = "tb_Length";
            this.tb_Length.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tb_Length.Properties.MaxLength = 4;
            this.tb_Length.Size = new System.Drawing.Size(104, 20);
            this.tb_Length.TabIndex = 2;
            this.tb_Length.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // xtraScrollableControl
            // 
            this.xtraScrollableControl.Location = new System.Drawing.Point(12, 12);
            this.xtraScrollableControl.Name = "xtraScrollableControl";
            this.xtraScrollableControl.Size = new System.Drawing.Size(605, 388);
            this.xtraScrollableControl.TabIndex = 1;
            this.xtraScrollableControl.TabStop = false;
            // 
            // m_toolTipController
            // 
            this.m_toolTipController.Rounded = true;
            // 
            // InsertTube
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 527);
            this.Controls.Add(this.xtraScrollableControl);
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InsertTube";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Tube Select";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.groupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_sameLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Size.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp_Material.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp_Method.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_nonCombine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Crimping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Length.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton OKButton;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.LabelControl lb_taping;
        private DevExpress.XtraEditors.LabelControl lb_length;
        private DevExpress.XtraEditors.LabelControl lb_size;
        private DevExpress.XtraEditors.LabelControl lb_option;
        public DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl;
        private DevExpress.Utils.ToolTipController m_toolTipController;
        public DevExpress.XtraEditors.CheckEdit tb_Crimping;
        public DevExpress.XtraEditors.TextEdit tb_Length;
        public DevExpress.XtraEditors.TextEdit tb_Option;
        public DevExpress.XtraEditors.ComboBoxEdit tp_Method;
        public DevExpress.XtraEditors.ComboBoxEdit tp_Material;
        public DevExpress.XtraEditors.ComboBoxEdit tb_Size;
        public DevExpress.XtraEditors.CheckEdit tb_nonCombine;
        public DevExpress.XtraEditors.CheckEdit tb_sameLength;
    }
}
