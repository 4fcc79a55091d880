namespace WiringSystem.Presentor.Gui.FBD_UI
{
    partial class InsertClipForm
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
            DevExpress.XtraEditors.TileItemElement tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement2 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement3 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement4 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement5 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement6 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement7 = new DevExpress.XtraEditors.TileItemElement();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertClipForm));
            this.OK_Button = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_tileSelectCilp = new DevExpress.XtraEditors.TileControl();
            this.tileGroup1 = new DevExpress.XtraEditors.TileGroup();
            this.BCable = new DevExpress.XtraEditors.TileItem();
            this.Bcable_section = new DevExpress.XtraEditors.TileItem();
            this.Clip = new DevExpress.XtraEditors.TileItem();
            this.Clip_section = new DevExpress.XtraEditors.TileItem();
            this.Clip_section_B = new DevExpress.XtraEditors.TileItem();
            this.Clip_section_hori = new DevExpress.XtraEditors.TileItem();
            this.Clip_section_hori_B = new DevExpress.XtraEditors.TileItem();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.InternalNumberBox = new DevExpress.XtraEditors.TextEdit();
            this.ManufacturerNumberBox = new DevExpress.XtraEditors.TextEdit();
            this.OptionBox = new DevExpress.XtraEditors.TextEdit();
            this.SectionCodeBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternalNumberBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManufacturerNumberBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SectionCodeBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OK_Button
            // 
            this.OK_Button.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OK_Button.Appearance.Options.UseFont = true;
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_Button.Location = new System.Drawing.Point(448, 237);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(75, 23);
            this.OK_Button.TabIndex = 33;
            this.OK_Button.Text = "OK";
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.m_tileSelectCilp);
            this.groupBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupBox1.Location = new System.Drawing.Point(2, 26);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox1.Size = new System.Drawing.Size(523, 110);
            this.groupBox1.TabIndex = 35;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select a shape";
            // 
            // m_tileSelectCilp
            // 
            this.m_tileSelectCilp.AllowDrag = false;
            this.m_tileSelectCilp.DragSize = new System.Drawing.Size(0, 0);
            this.m_tileSelectCilp.Groups.Add(this.tileGroup1);
            this.m_tileSelectCilp.Images = this.imageCollection1;
            this.m_tileSelectCilp.ItemSize = 64;
            this.m_tileSelectCilp.Location = new System.Drawing.Point(3, 18);
            this.m_tileSelectCilp.Margin = new System.Windows.Forms.Padding(0);
            this.m_tileSelectCilp.MaxId = 3;
            this.m_tileSelectCilp.Name = "m_tileSelectCilp";
            this.m_tileSelectCilp.Padding = new System.Windows.Forms.Padding(0);
            this.m_tileSelectCilp.Size = new System.Drawing.Size(517, 77);
            this.m_tileSelectCilp.TabIndex = 25;
            this.m_tileSelectCilp.Text = "tileControl1";
            // 
            // tileGroup1
            // 
            this.tileGroup1.Items.Add(this.BCable);
            this.tileGroup1.Items.Add(this.Bcable_section);
            this.tileGroup1.Items.Add(this.Clip);
            this.tileGroup1.Items.Add(this.Clip_section);
            this.tileGroup1.Items.Add(this.Clip_section_B);
            this.tileGroup1.Items.Add(this.Clip_section_hori);
            this.tileGroup1.Items.Add(this.Clip_section_hori_B);
            this.tileGroup1.Name = "tileGroup1";
            this.tileGroup1.Text = "tileGroup1";
            // 
            // BCable
            // 
            this.BCable.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.BCable.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.BCable.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BCable.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BCable.AppearanceItem.Normal.Options.UseBackColor = true;
            this.BCable.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.BCable.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.BCable.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement1.ImageIndex = 0;
            tileItemElement1.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement1.Text = "";
            this.BCable.Elements.Add(tileItemElement1);
            this.BCable.Name = "BCable";
            this.BCable.Padding = new System.Windows.Forms.Padding(0);
            this.BCable.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.BCable_ItemClick);
            // 
            // Bcable_section
            // 
            this.Bcable_section.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Bcable_section.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Bcable_section.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Bcable_section.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Bcable_section.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Bcable_section.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement2.ImageIndex = 1;
            tileItemElement2.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement2.Text = "";
            this.Bcable_section.Elements.Add(tileItemElement2);
            this.Bcable_section.Name = "Bcable_section";
            this.Bcable_section.Padding = new System.Windows.Forms.Padding(0);
            this.Bcable_section.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Bcable_section_ItemClick);
            // 
            // Clip
            // 
            this.Clip.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement3.ImageIndex = 2;
            tileItemElement3.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement3.Text = "";
            this.Clip.Elements.Add(tileItemElement3);
            this.Clip.Name = "Clip";
            this.Clip.Padding = new System.Windows.Forms.Padding(0);
            this.Clip.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_ItemClick);
            // 
            // Clip_section
            // 
            this.Clip_section.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip_section.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip_section.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip_section.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement4.ImageIndex = 3;
            tileItemElement4.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement4.Text = "";
            this.Clip_section.Elements.Add(tileItemElement4);
            this.Clip_section.Name = "Clip_section";
            this.Clip_section.Padding = new System.Windows.Forms.Padding(0);
            this.Clip_section.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_section_ItemClick);
            // 
            // Clip_section_B
            // 
            this.Clip_section_B.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_B.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip_section_B.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip_section_B.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip_section_B.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_B.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement5.ImageIndex = 4;
            tileItemElement5.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement5.Text = "";
            this.Clip_section_B.Elements.Add(tileItemElement5);
            this.Clip_section_B.Name = "Clip_section_B";
            this.Clip_section_B.Padding = new System.Windows.Forms.Padding(0);
            this.Clip_section_B.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_section_B_ItemClick);
            // 
            // Clip_section_hori
            // 
            this.Clip_section_hori.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_hori.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip_section_hori.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip_section_hori.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip_section_hori.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_hori.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement6.ImageIndex = 5;
            tileItemElement6.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement6.Text = "";
            this.Clip_section_hori.Elements.Add(tileItemElement6);
            this.Clip_section_hori.Name = "Clip_section_hori";
            this.Clip_section_hori.Padding = new System.Windows.Forms.Padding(0);
            this.Clip_section_hori.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_section_hori_ItemClick);
            // 
            // Clip_section_hori_B
            // 
            this.Clip_section_hori_B.AppearanceItem.Hovered.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_hori_B.AppearanceItem.Hovered.Options.UseBorderColor = true;
            this.Clip_section_hori_B.AppearanceItem.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Clip_section_hori_B.AppearanceItem.Normal.Options.UseBorderColor = true;
            this.Clip_section_hori_B.AppearanceItem.Selected.BorderColor = System.Drawing.Color.Cyan;
            this.Clip_section_hori_B.AppearanceItem.Selected.Options.UseBorderColor = true;
            tileItemElement7.ImageIndex = 6;
            tileItemElement7.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
            tileItemElement7.Text = "";
            this.Clip_section_hori_B.Elements.Add(tileItemElement7);
            this.Clip_section_hori_B.Name = "Clip_section_hori_B";
            this.Clip_section_hori_B.Padding = new System.Windows.Forms.Padding(0);
            this.Clip_section_hori_B.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.Clip_section_hori_B_ItemClick);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(64, 64);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "clip1b.jpg");
            this.imageCollection1.Images.SetKeyName(1, "clip2b.jpg");
            this.imageCollection1.Images.SetKeyName(2, "clip3b.jpg");
            this.imageCollection1.Images.SetKeyName(3, "clip4b.jpg");
            this.imageCollection1.Images.SetKeyName(4, "clip5b.jpg");
            this.imageCollection1.Images.SetKeyName(5, "clip6b.jpg");
            this.imageCollection1.Images.SetKeyName(6, "clip7b.jpg");
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(7, 159);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(108, 14);
            this.labelControl4.TabIndex = 46;
            this.labelControl4.Text = "InternalNumber : ";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(256, 159);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(138, 14);
            this.labelControl5.TabIndex = 47;
            this.labelControl5.Text = "ManufacturerNumber :";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(7, 190);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(50, 14);
            this.labelControl6.TabIndex = 48;
            this.labelControl6.Text = "Option :";
            // 
            // InternalNumberBox
            // 
            this.InternalNumberBox.Location = new System.Drawing.Point(121, 156);
            this.InternalNumberBox.Name = "InternalNumberBox";
            this.InternalNumberBox.Size = new System.Drawing.Size(120, 20);
            this.InternalNumberBox.TabIndex = 49;
            // 
            // ManufacturerNumberBox
            // 
            this.ManufacturerNumberBox.Location = new System.Drawing.Point(400, 156);
            this.ManufacturerNumberBox.Name = "ManufacturerNumberBox";
            this.ManufacturerNumberBox.Size = new System.Drawing.Size(125, 20);
            this.ManufacturerNumberBox.TabIndex = 50;
            // 
            // OptionBox
            // 
            this.OptionBox.Location = new System.Drawing.Point(121, 187);
            this.OptionBox.Name = "OptionBox";
            this.OptionBox.Size = new System.Drawing.Size(120, 20);
            this.OptionBox.TabIndex = 51;
            // 
            // SectionCodeBox
            // 
            this.SectionCodeBox.Location = new System.Drawing.Point(400, 187);
            this.SectionCodeBox.Name = "SectionCodeBox";
            this.SectionCodeBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.SectionCodeBox.Size = new System.Drawing.Size(125, 20);
            this.SectionCodeBox.TabIndex = 52;
            this.SectionCodeBox.Visible = false;
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSize = true;
            this.labelControl7.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelControl7.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(253, 190);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelControl7.Size = new System.Drawing.Size(93, 15);
            this.labelControl7.TabIndex = 53;
            this.labelControl7.Text = "SectionCode :";
            this.labelControl7.Visible = false;
            // 
            // InsertClipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 272);
            this.Controls.Add(this.SectionCodeBox);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.OptionBox);
            this.Controls.Add(this.ManufacturerNumberBox);
            this.Controls.Add(this.InternalNumberBox);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FBDClipUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Clip";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FBDClipUI_FormClosing);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InternalNumberBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ManufacturerNumberBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SectionCodeBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton OK_Button;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.TileControl m_tileSelectCilp;
        private DevExpress.XtraEditors.TileGroup tileGroup1;
        public DevExpress.XtraEditors.TileItem BCable;
        public DevExpress.XtraEditors.TileItem Bcable_section;
        public DevExpress.XtraEditors.TileItem Clip;
        public DevExpress.XtraEditors.TileItem Clip_section;
        public DevExpress.XtraEditors.TileItem Clip_section_B;
        public DevExpress.XtraEditors.TileItem Clip_section_hori;
        public DevExpress.XtraEditors.TileItem Clip_section_hori_B;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit InternalNumberBox;
        private DevExpress.XtraEditors.TextEdit ManufacturerNumberBox;
        private DevExpress.XtraEditors.TextEdit OptionBox;
        public DevExpress.XtraEditors.TextEdit SectionCodeBox;
        public System.Windows.Forms.Label labelControl7;
    }
}
