namespace WiringSystem.Presentor.Gui.FBD_UI
{
    partial class DrawLayoutForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
           private System.Windows.Forms.ComboBox Tape3MatBox;
           private System.Windows.Forms.ComboBox Tape2MatBox;
           private System.Windows.Forms.ComboBox Tape1MatBox;
           private DevExpress.XtraEditors.LabelControl labelControl5;
           private DevExpress.XtraEditors.LabelControl labelControl4;
           private DevExpress.XtraEditors.LabelControl labelControl3;
           private DevExpress.XtraEditors.LabelControl labelControl1;
           private DevExpress.XtraEditors.SimpleButton OkButton;
           private DevExpress.XtraEditors.TextEdit LayoutOptionBox;
           private DevExpress.XtraEditors.LabelControl labelControl13;
           private System.Windows.Forms.GroupBox groupBox1;
           private ZenbeNex.CadControl SubmaterialCadControl;
        private DevExpress.XtraEditors.TextEdit LayoutLengthBox;
        private DevExpress.XtraEditors.TextEdit LayoutAngleBox;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.ColorPickEdit colorBox;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit Diameter1Box;
        private DevExpress.XtraEditors.TextEdit Diameter2Box;
        private DevExpress.XtraEditors.TextEdit Diameter3Box;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit Option1Box;
        private DevExpress.XtraEditors.TextEdit Option2Box;
        private DevExpress.XtraEditors.TextEdit Option3Box;
        private DevExpress.XtraEditors.CheckEdit ImageFigureCheckBox;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private System.Windows.Forms.ComboBox BaseTapeBox;
        private DevExpress.XtraEditors.SimpleButton simpleButton_reset;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.Tape3MatBox = new System.Windows.Forms.ComboBox();
            this.Tape2MatBox = new System.Windows.Forms.ComboBox();
            this.Tape1MatBox = new System.Windows.Forms.ComboBox();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.OkButton = new DevExpress.XtraEditors.SimpleButton();
            this.LayoutOptionBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SubmaterialCadControl = new ZenbeNex.CadControl();
            this.LayoutLengthBox = new DevExpress.XtraEditors.TextEdit();
            this.LayoutAngleBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.colorBox = new DevExpress.XtraEditors.ColorPickEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.Diameter1Box = new DevExpress.XtraEditors.TextEdit();
            this.Diameter2Box = new DevExpress.XtraEditors.TextEdit();
            this.Diameter3Box = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.Option1Box = new DevExpress.XtraEditors.TextEdit();
            this.Option2Box = new DevExpress.XtraEditors.TextEdit();
            this.Option3Box = new DevExpress.XtraEditors.TextEdit();
            this.ImageFigureCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.BaseTapeBox = new System.Windows.Forms.ComboBox();
            this.simpleButton_reset = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutOptionBox.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutLengthBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutAngleBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Diameter1Box.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Diameter2Box.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Diameter3Box.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Option1Box.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Option2Box.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Option3Box.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageFigureCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Tape3MatBox
            // 
            this.Tape3MatBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.Tape3MatBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.Tape3MatBox.FormattingEnabled = true;
            this.Tape3MatBox.Location = new System.Drawing.Point(92, 208);
            this.Tape3MatBox.Name = "Tape3MatBox";
            this.Tape3MatBox.Size = new System.Drawing.Size(97, 22);
            this.Tape3MatBox.Sorted = true;
            this.Tape3MatBox.TabIndex = 4;
            this.Tape3MatBox.SelectedValueChanged += new System.EventHandler(this.Tape3MatBox_SelectedIndexChanged);
            this.Tape3MatBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Tape3MatBox_KeyPress);
            // 
            // Tape2MatBox
            // 
            this.Tape2MatBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.Tape2MatBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.Tape2MatBox.FormattingEnabled = true;
            this.Tape2MatBox.Location = new System.Drawing.Point(92, 182);
            this.Tape2MatBox.Name = "Tape2MatBox";
            this.Tape2MatBox.Size = new System.Drawing.Size(97, 22);
            this.Tape2MatBox.Sorted = true;
            this.Tape2MatBox.TabIndex = 3;
            this.Tape2MatBox.SelectedValueChanged += new System.EventHandler(this.Tape2MatBox_SelectedValueChanged);
            this.Tape2MatBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Tape2MatBox_KeyPress);
            // 
            // Tape1MatBox
            // 
            this.Tape1MatBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.Tape1MatBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.Tape1MatBox.FormattingEnabled = true;
            this.Tape1MatBox.Location = new System.Drawing.Point(92, 156);
            this.Tape1MatBox.Name = "Tape1MatBox";
            this.Tape1MatBox.Size = new System.Drawing.Size(97, 22);
            this.Tape1MatBox.TabIndex = 2;
            this.Tape1MatBox.SelectedValueChanged += new System.EventHandler(this.Tape1MatBox_SelectedValueChanged);
            this.Tape1MatBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Tape1MatBox_KeyDown);
            this.Tape1MatBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Tape1MatBox_KeyPress);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(12, 211);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(65, 15);
            this.labelControl5.TabIndex = 29;
            this.labelControl5.Text = "Mat Tape 3 :";
            this.labelControl5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayoutOptionBox_KeyDown);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(12, 185);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(65, 15);
            this.labelControl4.TabIndex = 28;
            this.labelControl4.Text = "Mat Tape 2 :";
            this.labelControl4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayoutOptionBox_KeyDown);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(12, 159);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(65, 15);
            this.labelControl3.TabIndex = 26;
            this.labelControl3.Text = "Mat Tape 1 :";
            this.labelControl3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayoutOptionBox_KeyDown);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(76, 15);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "Length (mm) :";
            this.labelControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayoutOptionBox_KeyDown);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(289, 264);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(101, 23);
            this.OkButton.TabIndex = 5;
            this.OkButton.Text = "확인";
            // 
            // LayoutOptionBox
            // 
            this.LayoutOptionBox.EditValue = "";
            this.LayoutOptionBox.Location = new System.Drawing.Point(92, 99);
            this.LayoutOptionBox.Name = "LayoutOptionBox";
            this.LayoutOptionBox.Size = new System.Drawing.Size(97, 20);
            this.LayoutOptionBox.TabIndex = 7;
            this.LayoutOptionBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayoutOptionBox_KeyDown);
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl13.Location = new System.Drawing.Point(12, 102);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(43, 15);
            this.labelControl13.TabIndex = 46;
            this.labelControl13.Text = "Option :";
            this.labelControl13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayoutOptionBox_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SubmaterialCadControl);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(204, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(186, 129);
            this.groupBox1.TabIndex = 47;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Symbol";
            // 
            // SubmaterialCadControl
            // 
            this.SubmaterialCadControl.ApplySkipBlocksWhileCameraControlled = false;
            this.SubmaterialCadControl.BackColor = System.Drawing.Color.Black;
            this.SubmaterialCadControl.CanDrawHitTestBitmap = true;
            this.SubmaterialCadControl.CrossHairColor = System.Drawing.Color.WhiteSmoke;
            this.SubmaterialCadControl.CrossHairStyle = ZenbeNex.CrossHairStyle.BothLimited;
            this.SubmaterialCadControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.SubmaterialCadControl.CursorShown = true;
            this.SubmaterialCadControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SubmaterialCadControl.Id = null;
            this.SubmaterialCadControl.Location = new System.Drawing.Point(3, 19);
            this.SubmaterialCadControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.SubmaterialCadControl.Name = "SubmaterialCadControl";
            this.SubmaterialCadControl.ShowGravitySnapbox = false;
            this.SubmaterialCadControl.Size = new System.Drawing.Size(180, 107);
            this.SubmaterialCadControl.SizeControlTriggered = false;
            this.SubmaterialCadControl.SurfaceColor = System.Drawing.Color.Black;
            this.SubmaterialCadControl.TabIndex = 0;
            // 
            // LayoutLengthBox
            // 
            this.LayoutLengthBox.Location = new System.Drawing.Point(92, 27);
            this.LayoutLengthBox.Name = "LayoutLengthBox";
            this.LayoutLengthBox.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.LayoutLengthBox.Properties.Mask.EditMask = "n0";
            this.LayoutLengthBox.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.LayoutLengthBox.Properties.NullText = "0";
            this.LayoutLengthBox.Size = new System.Drawing.Size(97, 20);
            this.LayoutLengthBox.TabIndex = 0;
            this.LayoutLengthBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Tape1MatBox_KeyDown);
            // 
            // LayoutAngleBox
            // 
            this.LayoutAngleBox.EditValue = "0";
            this.LayoutAngleBox.Location = new System.Drawing.Point(92, 51);
            this.LayoutAngleBox.Name = "LayoutAngleBox";
            this.LayoutAngleBox.Properties.Mask.EditMask = "n0";
            this.LayoutAngleBox.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.LayoutAngleBox.Size = new System.Drawing.Size(97, 20);
            this.LayoutAngleBox.TabIndex = 6;
            this.LayoutAngleBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayoutAngleBox_KeyDown);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(12, 54);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(37, 15);
            this.labelControl2.TabIndex = 49;
            this.labelControl2.Text = "Angle :";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl14.Location = new System.Drawing.Point(12, 126);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(35, 15);
            this.labelControl14.TabIndex = 50;
            this.labelControl14.Text = "Color :";
            // 
            // colorBox
            // 
            this.colorBox.EditValue = System.Drawing.Color.White;
            this.colorBox.Location = new System.Drawing.Point(92, 123);
            this.colorBox.Name = "colorBox";
            this.colorBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorBox.Properties.CustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty,
        System.Drawing.Color.Empty};
            this.colorBox.Size = new System.Drawing.Size(97, 20);
            this.colorBox.TabIndex = 8;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(207, 159);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(49, 15);
            this.labelControl7.TabIndex = 53;
            this.labelControl7.Text = "Dia1 (Φ) :";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Location = new System.Drawing.Point(207, 185);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(49, 15);
            this.labelControl8.TabIndex = 54;
            this.labelControl8.Text = "Dia2 (Φ) :";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Location = new System.Drawing.Point(207, 211);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(49, 15);
            this.labelControl9.TabIndex = 55;
            this.labelControl9.Text = "Dia3 (Φ) :";
            // 
            // Diameter1Box
            // 
            this.Diameter1Box.EditValue = "0";
            this.Diameter1Box.Location = new System.Drawing.Point(262, 156);
            this.Diameter1Box.Name = "Diameter1Box";
            this.Diameter1Box.Properties.Mask.EditMask = "d";
            this.Diameter1Box.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Diameter1Box.Size = new System.Drawing.Size(40, 20);
            this.Diameter1Box.TabIndex = 9;
            // 
            // Diameter2Box
            // 
            this.Diameter2Box.EditValue = "0";
            this.Diameter2Box.Location = new System.Drawing.Point(262, 182);
            this.Diameter2Box.Name = "Diameter2Box";
            this.Diameter2Box.Properties.Mask.EditMask = "d";
            this.Diameter2Box.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Diameter2Box.Size = new System.Drawing.Size(40, 20);
            this.Diameter2Box.TabIndex = 10;
            // 
            // Diameter3Box
            // 
            this.Diameter3Box.EditValue = "0";
            this.Diameter3Box.Location = new System.Drawing.Point(262, 208);
            this.Diameter3Box.Name = "Diameter3Box";
            this.Diameter3Box.Properties.Mask.EditMask = "d";
            this.Diameter3Box.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Diameter3Box.Size = new System.Drawing.Size(40, 20);
            this.Diameter3Box.TabIndex = 11;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(308, 157);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(32, 15);
            this.labelControl6.TabIndex = 56;
            this.labelControl6.Text = "Opt1 :";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Location = new System.Drawing.Point(308, 185);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(32, 15);
            this.labelControl10.TabIndex = 57;
            this.labelControl10.Text = "Opt2 :";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Location = new System.Drawing.Point(308, 211);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(32, 15);
            this.labelControl11.TabIndex = 58;
            this.labelControl11.Text = "Opt3 :";
            // 
            // Option1Box
            // 
            this.Option1Box.Location = new System.Drawing.Point(350, 156);
            this.Option1Box.Name = "Option1Box";
            this.Option1Box.Size = new System.Drawing.Size(40, 20);
            this.Option1Box.TabIndex = 12;
            this.Option1Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Option1Box_KeyDown);
            // 
            // Option2Box
            // 
            this.Option2Box.Location = new System.Drawing.Point(350, 182);
            this.Option2Box.Name = "Option2Box";
            this.Option2Box.Size = new System.Drawing.Size(40, 20);
            this.Option2Box.TabIndex = 13;
            this.Option2Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Option2Box_KeyDown);
            // 
            // Option3Box
            // 
            this.Option3Box.Location = new System.Drawing.Point(350, 208);
            this.Option3Box.Name = "Option3Box";
            this.Option3Box.Size = new System.Drawing.Size(40, 20);
            this.Option3Box.TabIndex = 14;
            this.Option3Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Option3Box_KeyDown);
            // 
            // ImageFigureCheckBox
            // 
            this.ImageFigureCheckBox.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.ImageFigureCheckBox.Location = new System.Drawing.Point(11, 235);
            this.ImageFigureCheckBox.Name = "ImageFigureCheckBox";
            this.ImageFigureCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ImageFigureCheckBox.Properties.Appearance.Options.UseFont = true;
            this.ImageFigureCheckBox.Properties.Caption = "Image  :       ";
            this.ImageFigureCheckBox.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ImageFigureCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ImageFigureCheckBox.Size = new System.Drawing.Size(98, 19);
            this.ImageFigureCheckBox.TabIndex = 60;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl12.Location = new System.Drawing.Point(12, 78);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(59, 15);
            this.labelControl12.TabIndex = 61;
            this.labelControl12.Text = "Base Tape :";
            // 
            // BaseTapeBox
            // 
            this.BaseTapeBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.BaseTapeBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.BaseTapeBox.FormattingEnabled = true;
            this.BaseTapeBox.ItemHeight = 14;
            this.BaseTapeBox.Location = new System.Drawing.Point(92, 74);
            this.BaseTapeBox.Name = "BaseTapeBox";
            this.BaseTapeBox.Size = new System.Drawing.Size(97, 22);
            this.BaseTapeBox.TabIndex = 1;
            this.BaseTapeBox.SelectedValueChanged += new System.EventHandler(this.BaseTapeBox_SelectedValueChanged);
            this.BaseTapeBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BaseTapeBox_KeyDown);
            // 
            // simpleButton_reset
            // 
            this.simpleButton_reset.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleButton_reset.Appearance.Options.UseFont = true;
            this.simpleButton_reset.Location = new System.Drawing.Point(13, 264);
            this.simpleButton_reset.Name = "simpleButton_reset";
            this.simpleButton_reset.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_reset.TabIndex = 63;
            this.simpleButton_reset.Text = "Reset";
            this.simpleButton_reset.Click += new System.EventHandler(this.simpleButton_reset_Click);
            // 
            // DrawLayoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 302);
            this.Controls.Add(this.simpleButton_reset);
            this.Controls.Add(this.BaseTapeBox);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.ImageFigureCheckBox);
            this.Controls.Add(this.Option3Box);
            this.Controls.Add(this.Option2Box);
            this.Controls.Add(this.Option1Box);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.Diameter3Box);
            this.Controls.Add(this.Diameter2Box);
            this.Controls.Add(this.Diameter1Box);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.colorBox);
            this.Controls.Add(this.labelControl14);
            this.Controls.Add(this.LayoutAngleBox);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.LayoutLengthBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.LayoutOptionBox);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.Tape3MatBox);
            this.Controls.Add(this.Tape2MatBox);
            this.Controls.Add(this.Tape1MatBox);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DrawLayoutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LayoutUI";
            ((System.ComponentModel.ISupportInitialize)(this.LayoutOptionBox.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LayoutLengthBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutAngleBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Diameter1Box.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Diameter2Box.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Diameter3Box.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Option1Box.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Option2Box.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Option3Box.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageFigureCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
