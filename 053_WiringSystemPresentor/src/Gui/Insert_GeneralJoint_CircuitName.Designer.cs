namespace WiringSystem.Presentor.Gui
{
    partial class Insert_GeneralJoint_CircuitName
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
            this.label1 = new System.Windows.Forms.Label();
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.textEditJointOption = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxMainCir = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.textEditJointName = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxBranchCir1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir4 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir5 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir6 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir7 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir8 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir9 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir10 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir11 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir12 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.comboBoxBranchCir28 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir26 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir27 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir25 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir13 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir14 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir15 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir16 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir17 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir18 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir19 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir20 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir21 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir22 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir23 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxBranchCir24 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.checkEditUSM = new DevExpress.XtraEditors.CheckEdit();
            this.tx_AddRow = new DevExpress.XtraEditors.SimpleButton();
            this.tx_RemoveRow = new DevExpress.XtraEditors.SimpleButton();
            this.materialListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.comboBoxTube = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.tx_PartNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupETC = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridEtcControl = new DevExpress.XtraGrid.GridControl();
            this.gridEtcView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.checkEditZoom = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJointOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxMainCir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJointName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir28.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir26.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir27.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir25.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir16.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir17.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir18.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir19.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir20.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir21.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir22.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir23.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir24.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUSM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTube.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_PartNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).BeginInit();
            this.popupETC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZoom.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 15);
            this.label1.TabIndex = 990;
            this.label1.Text = "Main Circuit";
            // 
            // OKButton
            // 
            this.OKButton.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(212, 342);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(194, 33);
            this.OKButton.TabIndex = 39;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(7, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 15);
            this.label2.TabIndex = 992;
            this.label2.Text = "Branch Circuit";
            // 
            // textEditJointOption
            // 
            this.textEditJointOption.Location = new System.Drawing.Point(8, 71);
            this.textEditJointOption.Name = "textEditJointOption";
            this.textEditJointOption.Size = new System.Drawing.Size(176, 20);
            this.textEditJointOption.TabIndex = 31;
            this.textEditJointOption.TabStop = false;
            this.textEditJointOption.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_Option_KeyDown);
            this.textEditJointOption.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Option_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(5, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 15);
            this.label10.TabIndex = 995;
            this.label10.Text = "Option";
            // 
            // comboBoxMainCir
            // 
            this.comboBoxMainCir.Location = new System.Drawing.Point(95, 7);
            this.comboBoxMainCir.Name = "comboBoxMainCir";
            this.comboBoxMainCir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxMainCir.Size = new System.Drawing.Size(85, 20);
            this.comboBoxMainCir.TabIndex = 1;
            this.comboBoxMainCir.TextChanged += new System.EventHandler(this.comboBoxMainCir_TextChanged);
            this.comboBoxMainCir.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(5, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 15);
            this.label3.TabIndex = 994;
            this.label3.Text = "Joint Name";
            // 
            // textEditJointName
            // 
            this.textEditJointName.Location = new System.Drawing.Point(8, 30);
            this.textEditJointName.Name = "textEditJointName";
            this.textEditJointName.Size = new System.Drawing.Size(176, 20);
            this.textEditJointName.TabIndex = 30;
            this.textEditJointName.TabStop = false;
            this.textEditJointName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(7, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 15);
            this.label4.TabIndex = 995;
            this.label4.Text = "Shrink Tube";
            // 
            // comboBoxBranchCir1
            // 
            this.comboBoxBranchCir1.Location = new System.Drawing.Point(10, 29);
            this.comboBoxBranchCir1.Name = "comboBoxBranchCir1";
            this.comboBoxBranchCir1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir1.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir1.TabIndex = 2;
            this.comboBoxBranchCir1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir2
            // 
            this.comboBoxBranchCir2.Location = new System.Drawing.Point(10, 53);
            this.comboBoxBranchCir2.Name = "comboBoxBranchCir2";
            this.comboBoxBranchCir2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir2.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir2.TabIndex = 3;
            this.comboBoxBranchCir2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir3
            // 
            this.comboBoxBranchCir3.Location = new System.Drawing.Point(10, 77);
            this.comboBoxBranchCir3.Name = "comboBoxBranchCir3";
            this.comboBoxBranchCir3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir3.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir3.TabIndex = 4;
            this.comboBoxBranchCir3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir4
            // 
            this.comboBoxBranchCir4.Location = new System.Drawing.Point(10, 101);
            this.comboBoxBranchCir4.Name = "comboBoxBranchCir4";
            this.comboBoxBranchCir4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir4.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir4.TabIndex = 5;
            this.comboBoxBranchCir4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir5
            // 
            this.comboBoxBranchCir5.Location = new System.Drawing.Point(10, 125);
            this.comboBoxBranchCir5.Name = "comboBoxBranchCir5";
            this.comboBoxBranchCir5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir5.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir5.TabIndex = 6;
            this.comboBoxBranchCir5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir6
            // 
            this.comboBoxBranchCir6.Location = new System.Drawing.Point(10, 149);
            this.comboBoxBranchCir6.Name = "comboBoxBranchCir6";
            this.comboBoxBranchCir6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir6.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir6.TabIndex = 7;
            this.comboBoxBranchCir6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir7
            // 
            this.comboBoxBranchCir7.Location = new System.Drawing.Point(10, 173);
            this.comboBoxBranchCir7.Name = "comboBoxBranchCir7";
            this.comboBoxBranchCir7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir7.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir7.TabIndex = 8;
            this.comboBoxBranchCir7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir8
            // 
            this.comboBoxBranchCir8.Location = new System.Drawing.Point(10, 197);
            this.comboBoxBranchCir8.Name = "comboBoxBranchCir8";
            this.comboBoxBranchCir8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir8.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir8.TabIndex = 9;
            this.comboBoxBranchCir8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir9
            // 
            this.comboBoxBranchCir9.Location = new System.Drawing.Point(10, 221);
            this.comboBoxBranchCir9.Name = "comboBoxBranchCir9";
            this.comboBoxBranchCir9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir9.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir9.TabIndex = 10;
            this.comboBoxBranchCir9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir10
            // 
            this.comboBoxBranchCir10.Location = new System.Drawing.Point(10, 245);
            this.comboBoxBranchCir10.Name = "comboBoxBranchCir10";
            this.comboBoxBranchCir10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir10.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir10.TabIndex = 11;
            this.comboBoxBranchCir10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir11
            // 
            this.comboBoxBranchCir11.Location = new System.Drawing.Point(10, 269);
            this.comboBoxBranchCir11.Name = "comboBoxBranchCir11";
            this.comboBoxBranchCir11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir11.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir11.TabIndex = 12;
            this.comboBoxBranchCir11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // comboBoxBranchCir12
            // 
            this.comboBoxBranchCir12.Location = new System.Drawing.Point(10, 293);
            this.comboBoxBranchCir12.Name = "comboBoxBranchCir12";
            this.comboBoxBranchCir12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir12.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir12.TabIndex = 13;
            this.comboBoxBranchCir12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.comboBoxBranchCir28);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir26);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir27);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir25);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir13);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir14);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir15);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir16);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir17);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir18);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir19);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir20);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir21);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir22);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir23);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir24);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir10);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir11);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir12);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir7);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir8);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir9);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir4);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir5);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir6);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir3);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir2);
            this.panelControl1.Controls.Add(this.comboBoxBranchCir1);
            this.panelControl1.Location = new System.Drawing.Point(12, 49);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(194, 376);
            this.panelControl1.TabIndex = 992;
            // 
            // comboBoxBranchCir28
            // 
            this.comboBoxBranchCir28.Location = new System.Drawing.Point(95, 345);
            this.comboBoxBranchCir28.Name = "comboBoxBranchCir28";
            this.comboBoxBranchCir28.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir28.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir28.TabIndex = 29;
            // 
            // comboBoxBranchCir26
            // 
            this.comboBoxBranchCir26.Location = new System.Drawing.Point(10, 345);
            this.comboBoxBranchCir26.Name = "comboBoxBranchCir26";
            this.comboBoxBranchCir26.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir26.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir26.TabIndex = 15;
            // 
            // comboBoxBranchCir27
            // 
            this.comboBoxBranchCir27.Location = new System.Drawing.Point(96, 319);
            this.comboBoxBranchCir27.Name = "comboBoxBranchCir27";
            this.comboBoxBranchCir27.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir27.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir27.TabIndex = 28;
            // 
            // comboBoxBranchCir25
            // 
            this.comboBoxBranchCir25.Location = new System.Drawing.Point(10, 319);
            this.comboBoxBranchCir25.Name = "comboBoxBranchCir25";
            this.comboBoxBranchCir25.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir25.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir25.TabIndex = 14;
            // 
            // comboBoxBranchCir13
            // 
            this.comboBoxBranchCir13.Location = new System.Drawing.Point(96, 29);
            this.comboBoxBranchCir13.Name = "comboBoxBranchCir13";
            this.comboBoxBranchCir13.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir13.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir13.TabIndex = 16;
            // 
            // comboBoxBranchCir14
            // 
            this.comboBoxBranchCir14.Location = new System.Drawing.Point(96, 53);
            this.comboBoxBranchCir14.Name = "comboBoxBranchCir14";
            this.comboBoxBranchCir14.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir14.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir14.TabIndex = 17;
            // 
            // comboBoxBranchCir15
            // 
            this.comboBoxBranchCir15.Location = new System.Drawing.Point(96, 77);
            this.comboBoxBranchCir15.Name = "comboBoxBranchCir15";
            this.comboBoxBranchCir15.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir15.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir15.TabIndex = 18;
            // 
            // comboBoxBranchCir16
            // 
            this.comboBoxBranchCir16.Location = new System.Drawing.Point(96, 101);
            this.comboBoxBranchCir16.Name = "comboBoxBranchCir16";
            this.comboBoxBranchCir16.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir16.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir16.TabIndex = 19;
            // 
            // comboBoxBranchCir17
            // 
            this.comboBoxBranchCir17.Location = new System.Drawing.Point(96, 125);
            this.comboBoxBranchCir17.Name = "comboBoxBranchCir17";
            this.comboBoxBranchCir17.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir17.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir17.TabIndex = 20;
            // 
            // comboBoxBranchCir18
            // 
            this.comboBoxBranchCir18.Location = new System.Drawing.Point(96, 149);
            this.comboBoxBranchCir18.Name = "comboBoxBranchCir18";
            this.comboBoxBranchCir18.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir18.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir18.TabIndex = 21;
            // 
            // comboBoxBranchCir19
            // 
            this.comboBoxBranchCir19.Location = new System.Drawing.Point(96, 173);
            this.comboBoxBranchCir19.Name = "comboBoxBranchCir19";
            this.comboBoxBranchCir19.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir19.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir19.TabIndex = 22;
            // 
            // comboBoxBranchCir20
            // 
            this.comboBoxBranchCir20.Location = new System.Drawing.Point(96, 197);
            this.comboBoxBranchCir20.Name = "comboBoxBranchCir20";
            this.comboBoxBranchCir20.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir20.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir20.TabIndex = 23;
            // 
            // comboBoxBranchCir21
            // 
            this.comboBoxBranchCir21.Location = new System.Drawing.Point(96, 221);
            this.comboBoxBranchCir21.Name = "comboBoxBranchCir21";
            this.comboBoxBranchCir21.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir21.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir21.TabIndex = 24;
            // 
            // comboBoxBranchCir22
            // 
            this.comboBoxBranchCir22.Location = new System.Drawing.Point(96, 245);
            this.comboBoxBranchCir22.Name = "comboBoxBranchCir22";
            this.comboBoxBranchCir22.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir22.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir22.TabIndex = 25;
            // 
            // comboBoxBranchCir23
            // 
            this.comboBoxBranchCir23.Location = new System.Drawing.Point(96, 269);
            this.comboBoxBranchCir23.Name = "comboBoxBranchCir23";
            this.comboBoxBranchCir23.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir23.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir23.TabIndex = 26;
            // 
            // comboBoxBranchCir24
            // 
            this.comboBoxBranchCir24.Location = new System.Drawing.Point(96, 293);
            this.comboBoxBranchCir24.Name = "comboBoxBranchCir24";
            this.comboBoxBranchCir24.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxBranchCir24.Size = new System.Drawing.Size(84, 20);
            this.comboBoxBranchCir24.TabIndex = 27;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.comboBoxMainCir);
            this.panelControl2.Controls.Add(this.label1);
            this.panelControl2.Location = new System.Drawing.Point(12, 9);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(193, 34);
            this.panelControl2.TabIndex = 991;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.label3);
            this.panelControl3.Controls.Add(this.textEditJointOption);
            this.panelControl3.Controls.Add(this.label10);
            this.panelControl3.Controls.Add(this.textEditJointName);
            this.panelControl3.Location = new System.Drawing.Point(212, 9);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(194, 101);
            this.panelControl3.TabIndex = 993;
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.checkEditUSM);
            this.panelControl4.Controls.Add(this.tx_AddRow);
            this.panelControl4.Controls.Add(this.tx_RemoveRow);
            this.panelControl4.Controls.Add(this.materialListBox);
            this.panelControl4.Controls.Add(this.comboBoxTube);
            this.panelControl4.Controls.Add(this.label5);
            this.panelControl4.Controls.Add(this.label4);
            this.panelControl4.Controls.Add(this.tx_PartNumber);
            this.panelControl4.Location = new System.Drawing.Point(212, 116);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(194, 195);
            this.panelControl4.TabIndex = 994;
            // 
            // checkEditUSM
            // 
            this.checkEditUSM.Location = new System.Drawing.Point(10, 16);
            this.checkEditUSM.Name = "checkEditUSM";
            this.checkEditUSM.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkEditUSM.Properties.Appearance.Options.UseFont = true;
            this.checkEditUSM.Properties.Caption = "Ultra Sonic Melting";
            this.checkEditUSM.Size = new System.Drawing.Size(130, 19);
            this.checkEditUSM.TabIndex = 32;
            this.checkEditUSM.TabStop = false;
            this.checkEditUSM.CheckStateChanged += new System.EventHandler(this.checkUSM_CheckStateChanged);
            this.checkEditUSM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tx_AddRow
            // 
            this.tx_AddRow.Location = new System.Drawing.Point(152, 112);
            this.tx_AddRow.Name = "tx_AddRow";
            this.tx_AddRow.Size = new System.Drawing.Size(32, 20);
            this.tx_AddRow.TabIndex = 36;
            this.tx_AddRow.TabStop = false;
            this.tx_AddRow.Text = "+";
            this.tx_AddRow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tx_AddRow_MouseClick);
            // 
            // tx_RemoveRow
            // 
            this.tx_RemoveRow.Location = new System.Drawing.Point(152, 134);
            this.tx_RemoveRow.Name = "tx_RemoveRow";
            this.tx_RemoveRow.Size = new System.Drawing.Size(32, 51);
            this.tx_RemoveRow.TabIndex = 37;
            this.tx_RemoveRow.TabStop = false;
            this.tx_RemoveRow.Text = "-";
            this.tx_RemoveRow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tx_RemoveRow_MouseClick);
            // 
            // materialListBox
            // 
            this.materialListBox.Location = new System.Drawing.Point(10, 134);
            this.materialListBox.Name = "materialListBox";
            this.materialListBox.Size = new System.Drawing.Size(136, 51);
            this.materialListBox.TabIndex = 35;
            this.materialListBox.TabStop = false;
            // 
            // comboBoxTube
            // 
            this.comboBoxTube.EditValue = "NONE";
            this.comboBoxTube.Location = new System.Drawing.Point(10, 60);
            this.comboBoxTube.Name = "comboBoxTube";
            this.comboBoxTube.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comboBoxTube.Size = new System.Drawing.Size(174, 20);
            this.comboBoxTube.TabIndex = 33;
            this.comboBoxTube.TabStop = false;
            this.comboBoxTube.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(7, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 15);
            this.label5.TabIndex = 996;
            this.label5.Text = "ETC Materials";
            // 
            // tx_PartNumber
            // 
            this.tx_PartNumber.Location = new System.Drawing.Point(10, 112);
            this.tx_PartNumber.Name = "tx_PartNumber";
            this.tx_PartNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.tx_PartNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_PartNumber.Properties.NullValuePrompt = "Enter text to search...";
            this.tx_PartNumber.Properties.PopupControl = this.popupETC;
            this.tx_PartNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_PartNumber.Size = new System.Drawing.Size(136, 20);
            this.tx_PartNumber.TabIndex = 34;
            this.tx_PartNumber.TabStop = false;
            this.tx_PartNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_PartNumber_ButtonClick);
            this.tx_PartNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // popupETC
            // 
            this.popupETC.Controls.Add(this.gridEtcControl);
            this.popupETC.Location = new System.Drawing.Point(12, 474);
            this.popupETC.Name = "popupETC";
            this.popupETC.Size = new System.Drawing.Size(481, 153);
            this.popupETC.TabIndex = 84;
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
            // checkEditZoom
            // 
            this.checkEditZoom.Location = new System.Drawing.Point(212, 317);
            this.checkEditZoom.Name = "checkEditZoom";
            this.checkEditZoom.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkEditZoom.Properties.Appearance.Options.UseFont = true;
            this.checkEditZoom.Properties.Caption = "Auto Zoom";
            this.checkEditZoom.Size = new System.Drawing.Size(86, 19);
            this.checkEditZoom.TabIndex = 38;
            this.checkEditZoom.TabStop = false;
            // 
            // Insert_GeneralJoint_CircuitName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 436);
            this.Controls.Add(this.popupETC);
            this.Controls.Add(this.checkEditZoom);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Insert_GeneralJoint_CircuitName";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Insert Joint";
            this.Load += new System.EventHandler(this.Insert_GeneralJoint_MainCircuit_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEditJointOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxMainCir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditJointName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir28.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir26.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir27.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir25.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir16.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir17.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir18.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir19.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir20.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir21.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir22.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir23.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxBranchCir24.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUSM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTube.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_PartNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).EndInit();
            this.popupETC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZoom.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton OKButton;
        private System.Windows.Forms.Label label2;
        public DevExpress.XtraEditors.TextEdit textEditJointOption;
        private System.Windows.Forms.Label label10;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxMainCir;
        private System.Windows.Forms.Label label3;
        public DevExpress.XtraEditors.TextEdit textEditJointName;
        private System.Windows.Forms.Label label4;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir1;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir2;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir3;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir4;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir5;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir6;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir7;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir8;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir9;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir10;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir11;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir12;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir13;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir14;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir15;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir16;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir17;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir18;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir19;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir20;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir21;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir22;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir23;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir24;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxTube;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SimpleButton tx_AddRow;
        private DevExpress.XtraEditors.SimpleButton tx_RemoveRow;
        private DevExpress.XtraEditors.ListBoxControl materialListBox;
        public DevExpress.XtraEditors.CheckEdit checkEditUSM;
        public DevExpress.XtraEditors.CheckEdit checkEditZoom;
        private DevExpress.XtraEditors.PopupContainerControl popupETC;
        private DevExpress.XtraGrid.GridControl gridEtcControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridEtcView;
        private DevExpress.XtraEditors.PopupContainerEdit tx_PartNumber;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir28;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir26;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir27;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxBranchCir25;
    }
}
