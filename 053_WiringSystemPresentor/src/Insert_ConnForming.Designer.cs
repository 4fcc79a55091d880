namespace WiringSystem.Presentor
{
    partial class Insert_ConnForming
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Insert_ConnForming));
            this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.tx_Desc = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxDrct = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tx_Height = new DevExpress.XtraEditors.TextEdit();
            this.tx_Width = new DevExpress.XtraEditors.TextEdit();
            this.tx_Depth = new DevExpress.XtraEditors.TextEdit();
            this.label_depth = new DevExpress.XtraEditors.LabelControl();
            this.label_width = new DevExpress.XtraEditors.LabelControl();
            this.label_height = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.radioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.label_distance = new DevExpress.XtraEditors.LabelControl();
            this.tx_Distance = new DevExpress.XtraEditors.TextEdit();
            this.label_distance2 = new DevExpress.XtraEditors.LabelControl();
            this.tx_Addlength = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Desc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDrct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Height.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Width.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Depth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Distance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Addlength.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.Location = new System.Drawing.Point(262, 217);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(91, 28);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "OK";
            this.btn_OK.Click += new System.EventHandler(this.simpleButton_Click);
            // 
            // tx_Desc
            // 
            this.tx_Desc.EditValue = "-";
            this.tx_Desc.Location = new System.Drawing.Point(97, 12);
            this.tx_Desc.Name = "tx_Desc";
            this.tx_Desc.Size = new System.Drawing.Size(131, 20);
            this.tx_Desc.TabIndex = 1;
            this.tx_Desc.TabStop = false;
            this.tx_Desc.Visible = false;
            this.tx_Desc.EditValueChanged += new System.EventHandler(this.textDesc_EditValueChanged);
            // 
            // comboBoxDrct
            // 
            this.comboBoxDrct.EditValue = "-";
            this.comboBoxDrct.Location = new System.Drawing.Point(12, 12);
            this.comboBoxDrct.Name = "comboBoxDrct";
            this.comboBoxDrct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxDrct.Properties.DropDownRows = 4;
            this.comboBoxDrct.Properties.Items.AddRange(new object[] {
            "Left",
            "Right",
            "Up",
            "Down"});
            this.comboBoxDrct.Size = new System.Drawing.Size(79, 20);
            this.comboBoxDrct.TabIndex = 0;
            this.comboBoxDrct.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrct_SelectedIndexChanged);
            // 
            // tx_Height
            // 
            this.tx_Height.EditValue = "0";
            this.tx_Height.Location = new System.Drawing.Point(42, 98);
            this.tx_Height.Name = "tx_Height";
            this.tx_Height.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Height.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tx_Height.Properties.Mask.EditMask = "n0";
            this.tx_Height.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Height.Size = new System.Drawing.Size(44, 20);
            this.tx_Height.TabIndex = 2;
            // 
            // tx_Width
            // 
            this.tx_Width.EditValue = "0";
            this.tx_Width.Location = new System.Drawing.Point(119, 167);
            this.tx_Width.Name = "tx_Width";
            this.tx_Width.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Width.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tx_Width.Properties.Mask.EditMask = "n0";
            this.tx_Width.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Width.Size = new System.Drawing.Size(58, 20);
            this.tx_Width.TabIndex = 3;
            // 
            // tx_Depth
            // 
            this.tx_Depth.EditValue = "0";
            this.tx_Depth.Location = new System.Drawing.Point(295, 164);
            this.tx_Depth.Name = "tx_Depth";
            this.tx_Depth.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Depth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tx_Depth.Properties.Mask.EditMask = "n0";
            this.tx_Depth.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Depth.Size = new System.Drawing.Size(58, 20);
            this.tx_Depth.TabIndex = 4;
            // 
            // label_depth
            // 
            this.label_depth.Location = new System.Drawing.Point(333, 144);
            this.label_depth.Name = "label_depth";
            this.label_depth.Size = new System.Drawing.Size(20, 14);
            this.label_depth.TabIndex = 6;
            this.label_depth.Text = "깊이";
            // 
            // label_width
            // 
            this.label_width.Location = new System.Drawing.Point(103, 170);
            this.label_width.Name = "label_width";
            this.label_width.Size = new System.Drawing.Size(10, 14);
            this.label_width.TabIndex = 7;
            this.label_width.Text = "폭";
            // 
            // label_height
            // 
            this.label_height.Location = new System.Drawing.Point(16, 101);
            this.label_height.Name = "label_height";
            this.label_height.Size = new System.Drawing.Size(20, 14);
            this.label_height.TabIndex = 8;
            this.label_height.Text = "높이";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageSize = new System.Drawing.Size(260, 191);
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "성형_260_left.png");
            this.imageCollection.Images.SetKeyName(1, "성형_260_right.png");
            this.imageCollection.Images.SetKeyName(2, "성형_260_up.png");
            this.imageCollection.Images.SetKeyName(3, "성형_260_down.png");
            this.imageCollection.Images.SetKeyName(4, "성형_260_base.png");
            // 
            // radioGroup
            // 
            this.radioGroup.Location = new System.Drawing.Point(248, 12);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "재설정", true, "reset"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "미설정 회로", true, "none"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "길이추가", true, "AddLength")});
            this.radioGroup.Size = new System.Drawing.Size(82, 61);
            this.radioGroup.TabIndex = 9;
            this.radioGroup.SelectedIndexChanged += new System.EventHandler(this.radioGroup_SelectedIndexChanged);
            // 
            // label_distance
            // 
            this.label_distance.Location = new System.Drawing.Point(16, 215);
            this.label_distance.Name = "label_distance";
            this.label_distance.Size = new System.Drawing.Size(64, 14);
            this.label_distance.TabIndex = 10;
            this.label_distance.Text = "무테이핑 구간";
            // 
            // tx_Distance
            // 
            this.tx_Distance.EditValue = "10";
            this.tx_Distance.Location = new System.Drawing.Point(88, 212);
            this.tx_Distance.Name = "tx_Distance";
            this.tx_Distance.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Distance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tx_Distance.Properties.Mask.EditMask = "n0";
            this.tx_Distance.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Distance.Size = new System.Drawing.Size(58, 20);
            this.tx_Distance.TabIndex = 5;
            // 
            // label_distance2
            // 
            this.label_distance2.Location = new System.Drawing.Point(17, 229);
            this.label_distance2.Name = "label_distance2";
            this.label_distance2.Size = new System.Drawing.Size(50, 14);
            this.label_distance2.TabIndex = 11;
            this.label_distance2.Text = "(성형높이)";
            // 
            // tx_Addlength
            // 
            this.tx_Addlength.EditValue = "0";
            this.tx_Addlength.Location = new System.Drawing.Point(319, 49);
            this.tx_Addlength.Name = "tx_Addlength";
            this.tx_Addlength.Properties.Appearance.Options.UseTextOptions = true;
            this.tx_Addlength.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.tx_Addlength.Properties.Mask.EditMask = "n0";
            this.tx_Addlength.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.tx_Addlength.Size = new System.Drawing.Size(34, 20);
            this.tx_Addlength.TabIndex = 12;
            this.tx_Addlength.Visible = false;
            // 
            // Insert_ConnForming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = System.Windows.Forms.ImageLayout.Center;
            this.BackgroundImageStore = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImageStore")));
            this.ClientSize = new System.Drawing.Size(365, 257);
            this.Controls.Add(this.tx_Addlength);
            this.Controls.Add(this.label_distance2);
            this.Controls.Add(this.tx_Distance);
            this.Controls.Add(this.label_distance);
            this.Controls.Add(this.radioGroup);
            this.Controls.Add(this.label_height);
            this.Controls.Add(this.label_width);
            this.Controls.Add(this.label_depth);
            this.Controls.Add(this.tx_Depth);
            this.Controls.Add(this.tx_Width);
            this.Controls.Add(this.tx_Height);
            this.Controls.Add(this.comboBoxDrct);
            this.Controls.Add(this.tx_Desc);
            this.Controls.Add(this.btn_OK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.HtmlImages = this.imageCollection;
            this.Name = "Insert_ConnForming";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " 커넥터 성형 및 보정길이 입력";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tx_Desc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDrct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Height.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Width.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Depth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Distance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_Addlength.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btn_OK;
        public DevExpress.XtraEditors.TextEdit tx_Desc;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxDrct;
        private DevExpress.XtraEditors.TextEdit tx_Height;
        private DevExpress.XtraEditors.TextEdit tx_Width;
        private DevExpress.XtraEditors.TextEdit tx_Depth;
        private DevExpress.XtraEditors.TextEdit tx_Distance;
        private DevExpress.XtraEditors.LabelControl label_depth;
        private DevExpress.XtraEditors.LabelControl label_width;
        private DevExpress.XtraEditors.LabelControl label_height;
        private DevExpress.XtraEditors.LabelControl label_distance;
        private DevExpress.Utils.ImageCollection imageCollection;
        public DevExpress.XtraEditors.RadioGroup radioGroup;
        private DevExpress.XtraEditors.LabelControl label_distance2;
        private DevExpress.XtraEditors.TextEdit tx_Addlength;
    }
}
