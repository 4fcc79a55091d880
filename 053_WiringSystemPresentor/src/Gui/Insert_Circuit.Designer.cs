namespace WiringSystem.Presentor.Gui
{
    partial class Insert_Circuit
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
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.CircuitName = new DevExpress.XtraEditors.TextEdit();
            this.text_Option = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.materialListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.etc_RemoveRow = new DevExpress.XtraEditors.SimpleButton();
            this.etc_AddRow = new DevExpress.XtraEditors.SimpleButton();
            this.Cavity = new DevExpress.XtraEditors.LabelControl();
            this.Connector = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelAdjustment = new DevExpress.XtraEditors.LabelControl();
            this.labelRemainsSld = new DevExpress.XtraEditors.LabelControl();
            this.AdjustmentLength = new DevExpress.XtraEditors.TextEdit();
            this.ShieldStripLength = new DevExpress.XtraEditors.TextEdit();
            this.panelMaterials = new DevExpress.XtraEditors.PanelControl();
            this.src_EtcPartNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupETC = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridEtcControl = new DevExpress.XtraGrid.GridControl();
            this.gridEtcView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.comboPlt = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelPlt = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.GroupNo = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxLength = new System.Windows.Forms.GroupBox();
            this.labelStrip = new DevExpress.XtraEditors.LabelControl();
            this.StripLength = new DevExpress.XtraEditors.TextEdit();
            this.panelTerminal = new DevExpress.XtraEditors.PanelControl();
            this.labelTerminal = new DevExpress.XtraEditors.LabelControl();
            this.tml_AddRow = new DevExpress.XtraEditors.SimpleButton();
            this.tml_RemoveRow = new DevExpress.XtraEditors.SimpleButton();
            this.terminalListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.src_TmlPartNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupTml = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridTmlControl = new DevExpress.XtraGrid.GridControl();
            this.gridTmlView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.CircuitName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdjustmentLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShieldStripLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMaterials)).BeginInit();
            this.panelMaterials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.src_EtcPartNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).BeginInit();
            this.popupETC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPlt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.groupBoxLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StripLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTerminal)).BeginInit();
            this.panelTerminal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.terminalListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.src_TmlPartNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupTml)).BeginInit();
            this.popupTml.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTmlControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTmlView)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Location = new System.Drawing.Point(203, 419);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(79, 23);
            this.simpleButton1.TabIndex = 9;
            this.simpleButton1.Text = "OK";
            this.simpleButton1.Click += new System.EventHandler(this.OK_Click);
            this.simpleButton1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            // 
            // CircuitName
            // 
            this.CircuitName.Location = new System.Drawing.Point(106, 53);
            this.CircuitName.Name = "CircuitName";
            this.CircuitName.Size = new System.Drawing.Size(156, 20);
            this.CircuitName.TabIndex = 1;
            this.CircuitName.TabStop = false;
            this.CircuitName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            // 
            // text_Option
            // 
            this.text_Option.Enabled = false;
            this.text_Option.Location = new System.Drawing.Point(106, 79);
            this.text_Option.Name = "text_Option";
            this.text_Option.Size = new System.Drawing.Size(156, 20);
            this.text_Option.TabIndex = 2;
            this.text_Option.TabStop = false;
            this.text_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_Option_KeyDown);
            this.text_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Option_KeyPress);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(15, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(62, 15);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Connector :";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(15, 32);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(42, 15);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Cavity : ";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(15, 56);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(70, 15);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "Circuit Name";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(15, 82);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(75, 15);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "Circuit Option";
            // 
            // materialListBox
            // 
            this.materialListBox.Location = new System.Drawing.Point(106, 27);
            this.materialListBox.Name = "materialListBox";
            this.materialListBox.Size = new System.Drawing.Size(123, 40);
            this.materialListBox.TabIndex = 48;
            this.materialListBox.TabStop = false;
            // 
            // etc_RemoveRow
            // 
            this.etc_RemoveRow.Location = new System.Drawing.Point(230, 27);
            this.etc_RemoveRow.Name = "etc_RemoveRow";
            this.etc_RemoveRow.Size = new System.Drawing.Size(32, 40);
            this.etc_RemoveRow.TabIndex = 46;
            this.etc_RemoveRow.TabStop = false;
            this.etc_RemoveRow.Text = "-";
            this.etc_RemoveRow.Click += new System.EventHandler(this.etc_RemoveRow_Click);
            // 
            // etc_AddRow
            // 
            this.etc_AddRow.Location = new System.Drawing.Point(230, 5);
            this.etc_AddRow.Name = "etc_AddRow";
            this.etc_AddRow.Size = new System.Drawing.Size(32, 20);
            this.etc_AddRow.TabIndex = 45;
            this.etc_AddRow.TabStop = false;
            this.etc_AddRow.Text = "+";
            this.etc_AddRow.Click += new System.EventHandler(this.etc_AddRow_Click);
            // 
            // Cavity
            // 
            this.Cavity.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cavity.Location = new System.Drawing.Point(106, 32);
            this.Cavity.Name = "Cavity";
            this.Cavity.Size = new System.Drawing.Size(4, 14);
            this.Cavity.TabIndex = 49;
            this.Cavity.Text = "-";
            // 
            // Connector
            // 
            this.Connector.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Connector.Location = new System.Drawing.Point(106, 8);
            this.Connector.Name = "Connector";
            this.Connector.Size = new System.Drawing.Size(4, 14);
            this.Connector.TabIndex = 50;
            this.Connector.Text = "-";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(15, 8);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(79, 15);
            this.labelControl5.TabIndex = 51;
            this.labelControl5.Text = "Crimp material";
            // 
            // labelAdjustment
            // 
            this.labelAdjustment.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjustment.Location = new System.Drawing.Point(15, 27);
            this.labelAdjustment.Name = "labelAdjustment";
            this.labelAdjustment.Size = new System.Drawing.Size(62, 15);
            this.labelAdjustment.TabIndex = 52;
            this.labelAdjustment.Text = "Adjustment";
            // 
            // labelRemainsSld
            // 
            this.labelRemainsSld.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRemainsSld.Location = new System.Drawing.Point(15, 79);
            this.labelRemainsSld.Name = "labelRemainsSld";
            this.labelRemainsSld.Size = new System.Drawing.Size(80, 15);
            this.labelRemainsSld.TabIndex = 53;
            this.labelRemainsSld.Text = "Remains Shield";
            // 
            // AdjustmentLength
            // 
            this.AdjustmentLength.Location = new System.Drawing.Point(106, 24);
            this.AdjustmentLength.Name = "AdjustmentLength";
            this.AdjustmentLength.Properties.Mask.EditMask = "d";
            this.AdjustmentLength.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.AdjustmentLength.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.AdjustmentLength.Size = new System.Drawing.Size(156, 20);
            this.AdjustmentLength.TabIndex = 6;
            this.AdjustmentLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            // 
            // ShieldStripLength
            // 
            this.ShieldStripLength.Location = new System.Drawing.Point(106, 76);
            this.ShieldStripLength.Name = "ShieldStripLength";
            this.ShieldStripLength.Properties.Mask.EditMask = "d";
            this.ShieldStripLength.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.ShieldStripLength.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ShieldStripLength.Size = new System.Drawing.Size(156, 20);
            this.ShieldStripLength.TabIndex = 8;
            this.ShieldStripLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.ShieldStripLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ShieldStripLength_KeyPress);
            // 
            // panelMaterials
            // 
            this.panelMaterials.Controls.Add(this.labelControl5);
            this.panelMaterials.Controls.Add(this.etc_AddRow);
            this.panelMaterials.Controls.Add(this.etc_RemoveRow);
            this.panelMaterials.Controls.Add(this.materialListBox);
            this.panelMaterials.Controls.Add(this.src_EtcPartNumber);
            this.panelMaterials.Location = new System.Drawing.Point(12, 228);
            this.panelMaterials.Name = "panelMaterials";
            this.panelMaterials.Size = new System.Drawing.Size(270, 71);
            this.panelMaterials.TabIndex = 57;
            // 
            // src_EtcPartNumber
            // 
            this.src_EtcPartNumber.Location = new System.Drawing.Point(106, 5);
            this.src_EtcPartNumber.Name = "src_EtcPartNumber";
            this.src_EtcPartNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.src_EtcPartNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.src_EtcPartNumber.Properties.NullValuePrompt = "Enter text to search...";
            this.src_EtcPartNumber.Properties.PopupControl = this.popupETC;
            this.src_EtcPartNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.src_EtcPartNumber.Size = new System.Drawing.Size(123, 20);
            this.src_EtcPartNumber.TabIndex = 5;
            this.src_EtcPartNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.src_EtcPartNumber_ButtonClick);
            this.src_EtcPartNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            // 
            // popupETC
            // 
            this.popupETC.Controls.Add(this.gridEtcControl);
            this.popupETC.Location = new System.Drawing.Point(315, 233);
            this.popupETC.Name = "popupETC";
            this.popupETC.Size = new System.Drawing.Size(490, 180);
            this.popupETC.TabIndex = 83;
            // 
            // gridEtcControl
            // 
            this.gridEtcControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEtcControl.Location = new System.Drawing.Point(0, 0);
            this.gridEtcControl.MainView = this.gridEtcView;
            this.gridEtcControl.Name = "gridEtcControl";
            this.gridEtcControl.Size = new System.Drawing.Size(490, 180);
            this.gridEtcControl.TabIndex = 0;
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
            // comboPlt
            // 
            this.comboPlt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboPlt.Location = new System.Drawing.Point(106, 73);
            this.comboPlt.Name = "comboPlt";
            this.comboPlt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboPlt.Size = new System.Drawing.Size(156, 20);
            this.comboPlt.TabIndex = 4;
            this.comboPlt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            // 
            // labelPlt
            // 
            this.labelPlt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPlt.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlt.Location = new System.Drawing.Point(15, 76);
            this.labelPlt.Name = "labelPlt";
            this.labelPlt.Size = new System.Drawing.Size(72, 15);
            this.labelPlt.TabIndex = 52;
            this.labelPlt.Text = "Plate material";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.GroupNo);
            this.panelControl3.Controls.Add(this.labelControl8);
            this.panelControl3.Controls.Add(this.labelControl1);
            this.panelControl3.Controls.Add(this.CircuitName);
            this.panelControl3.Controls.Add(this.text_Option);
            this.panelControl3.Controls.Add(this.Connector);
            this.panelControl3.Controls.Add(this.labelControl2);
            this.panelControl3.Controls.Add(this.Cavity);
            this.panelControl3.Controls.Add(this.labelControl3);
            this.panelControl3.Controls.Add(this.labelControl4);
            this.panelControl3.Location = new System.Drawing.Point(12, 12);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(270, 106);
            this.panelControl3.TabIndex = 58;
            // 
            // GroupNo
            // 
            this.GroupNo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupNo.Location = new System.Drawing.Point(216, 33);
            this.GroupNo.Name = "GroupNo";
            this.GroupNo.Size = new System.Drawing.Size(4, 14);
            this.GroupNo.TabIndex = 52;
            this.GroupNo.Text = "-";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Location = new System.Drawing.Point(138, 33);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(58, 15);
            this.labelControl8.TabIndex = 51;
            this.labelControl8.Text = "GroupNo : ";
            // 
            // groupBoxLength
            // 
            this.groupBoxLength.Controls.Add(this.labelStrip);
            this.groupBoxLength.Controls.Add(this.labelRemainsSld);
            this.groupBoxLength.Controls.Add(this.labelAdjustment);
            this.groupBoxLength.Controls.Add(this.StripLength);
            this.groupBoxLength.Controls.Add(this.AdjustmentLength);
            this.groupBoxLength.Controls.Add(this.ShieldStripLength);
            this.groupBoxLength.Location = new System.Drawing.Point(12, 305);
            this.groupBoxLength.Name = "groupBoxLength";
            this.groupBoxLength.Size = new System.Drawing.Size(270, 107);
            this.groupBoxLength.TabIndex = 59;
            this.groupBoxLength.TabStop = false;
            this.groupBoxLength.Text = "Length";
            // 
            // labelStrip
            // 
            this.labelStrip.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStrip.Location = new System.Drawing.Point(15, 53);
            this.labelStrip.Name = "labelStrip";
            this.labelStrip.Size = new System.Drawing.Size(24, 15);
            this.labelStrip.TabIndex = 55;
            this.labelStrip.Text = "Strip";
            // 
            // StripLength
            // 
            this.StripLength.Location = new System.Drawing.Point(106, 50);
            this.StripLength.Name = "StripLength";
            this.StripLength.Properties.Mask.EditMask = "d";
            this.StripLength.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.StripLength.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.StripLength.Size = new System.Drawing.Size(156, 20);
            this.StripLength.TabIndex = 7;
            this.StripLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            // 
            // panelTerminal
            // 
            this.panelTerminal.Controls.Add(this.comboPlt);
            this.panelTerminal.Controls.Add(this.labelPlt);
            this.panelTerminal.Controls.Add(this.labelTerminal);
            this.panelTerminal.Controls.Add(this.tml_AddRow);
            this.panelTerminal.Controls.Add(this.tml_RemoveRow);
            this.panelTerminal.Controls.Add(this.terminalListBox);
            this.panelTerminal.Controls.Add(this.src_TmlPartNumber);
            this.panelTerminal.Location = new System.Drawing.Point(12, 124);
            this.panelTerminal.Name = "panelTerminal";
            this.panelTerminal.Size = new System.Drawing.Size(270, 98);
            this.panelTerminal.TabIndex = 58;
            // 
            // labelTerminal
            // 
            this.labelTerminal.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTerminal.Location = new System.Drawing.Point(15, 8);
            this.labelTerminal.Name = "labelTerminal";
            this.labelTerminal.Size = new System.Drawing.Size(47, 15);
            this.labelTerminal.TabIndex = 51;
            this.labelTerminal.Text = "Terminal";
            // 
            // tml_AddRow
            // 
            this.tml_AddRow.Location = new System.Drawing.Point(230, 5);
            this.tml_AddRow.Name = "tml_AddRow";
            this.tml_AddRow.Size = new System.Drawing.Size(32, 20);
            this.tml_AddRow.TabIndex = 45;
            this.tml_AddRow.TabStop = false;
            this.tml_AddRow.Text = "+";
            this.tml_AddRow.Click += new System.EventHandler(this.tml_AddRow_Click);
            // 
            // tml_RemoveRow
            // 
            this.tml_RemoveRow.Location = new System.Drawing.Point(230, 27);
            this.tml_RemoveRow.Name = "tml_RemoveRow";
            this.tml_RemoveRow.Size = new System.Drawing.Size(32, 40);
            this.tml_RemoveRow.TabIndex = 46;
            this.tml_RemoveRow.TabStop = false;
            this.tml_RemoveRow.Text = "-";
            this.tml_RemoveRow.Click += new System.EventHandler(this.tml_RemoveRow_Click);
            // 
            // terminalListBox
            // 
            this.terminalListBox.Location = new System.Drawing.Point(106, 27);
            this.terminalListBox.Name = "terminalListBox";
            this.terminalListBox.Size = new System.Drawing.Size(123, 40);
            this.terminalListBox.TabIndex = 48;
            this.terminalListBox.TabStop = false;
            // 
            // src_TmlPartNumber
            // 
            this.src_TmlPartNumber.Location = new System.Drawing.Point(106, 5);
            this.src_TmlPartNumber.Name = "src_TmlPartNumber";
            this.src_TmlPartNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.src_TmlPartNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.src_TmlPartNumber.Properties.NullValuePrompt = "Enter text to search...";
            this.src_TmlPartNumber.Properties.PopupControl = this.popupTml;
            this.src_TmlPartNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.src_TmlPartNumber.Size = new System.Drawing.Size(123, 20);
            this.src_TmlPartNumber.TabIndex = 4;
            this.src_TmlPartNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.src_TmlPartNumber_ButtonClick);
            this.src_TmlPartNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            // 
            // popupTml
            // 
            this.popupTml.Controls.Add(this.gridTmlControl);
            this.popupTml.Location = new System.Drawing.Point(315, 129);
            this.popupTml.Name = "popupTml";
            this.popupTml.Size = new System.Drawing.Size(490, 180);
            this.popupTml.TabIndex = 84;
            // 
            // gridTmlControl
            // 
            this.gridTmlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTmlControl.Location = new System.Drawing.Point(0, 0);
            this.gridTmlControl.MainView = this.gridTmlView;
            this.gridTmlControl.Name = "gridTmlControl";
            this.gridTmlControl.Size = new System.Drawing.Size(490, 180);
            this.gridTmlControl.TabIndex = 0;
            this.gridTmlControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridTmlView});
            // 
            // gridTmlView
            // 
            this.gridTmlView.GridControl = this.gridTmlControl;
            this.gridTmlView.Name = "gridTmlView";
            this.gridTmlView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridTmlView.OptionsFind.AlwaysVisible = true;
            this.gridTmlView.OptionsFind.FindDelay = 100;
            this.gridTmlView.OptionsFind.FindFilterColumns = "InternalNumber";
            this.gridTmlView.OptionsFind.ShowClearButton = false;
            this.gridTmlView.OptionsFind.ShowCloseButton = false;
            this.gridTmlView.OptionsFind.ShowFindButton = false;
            this.gridTmlView.OptionsView.ShowGroupPanel = false;
            this.gridTmlView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridTmlView_KeyDown);
            this.gridTmlView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridTmlView_MouseDown);
            // 
            // Insert_Circuit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 450);
            this.Controls.Add(this.popupTml);
            this.Controls.Add(this.panelTerminal);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.groupBoxLength);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelMaterials);
            this.Controls.Add(this.popupETC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Insert_Circuit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inserted into the circuit";
            this.Load += new System.EventHandler(this.Insert_Circuit_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.CircuitName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.materialListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdjustmentLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShieldStripLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMaterials)).EndInit();
            this.panelMaterials.ResumeLayout(false);
            this.panelMaterials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.src_EtcPartNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupETC)).EndInit();
            this.popupETC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEtcView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPlt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            this.groupBoxLength.ResumeLayout(false);
            this.groupBoxLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StripLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTerminal)).EndInit();
            this.panelTerminal.ResumeLayout(false);
            this.panelTerminal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.terminalListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.src_TmlPartNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupTml)).EndInit();
            this.popupTml.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTmlControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTmlView)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.TextEdit CircuitName;
        private DevExpress.XtraEditors.TextEdit text_Option;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ListBoxControl materialListBox;
        private DevExpress.XtraEditors.SimpleButton etc_RemoveRow;
        private DevExpress.XtraEditors.SimpleButton etc_AddRow;
        private DevExpress.XtraEditors.LabelControl Cavity;
        private DevExpress.XtraEditors.LabelControl Connector;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelAdjustment;
        private DevExpress.XtraEditors.LabelControl labelRemainsSld;
        private DevExpress.XtraEditors.TextEdit AdjustmentLength;
        private DevExpress.XtraEditors.TextEdit ShieldStripLength;
        private DevExpress.XtraEditors.PanelControl panelMaterials;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl GroupNo;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.GroupBox groupBoxLength;
        private DevExpress.XtraEditors.LabelControl labelStrip;
        private DevExpress.XtraEditors.TextEdit StripLength;
        public DevExpress.XtraEditors.ComboBoxEdit comboPlt;
        private DevExpress.XtraEditors.LabelControl labelPlt;
        private DevExpress.XtraEditors.PopupContainerControl popupETC;
        private DevExpress.XtraEditors.PopupContainerEdit src_EtcPartNumber;
        private DevExpress.XtraGrid.GridControl gridEtcControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridEtcView;
        private DevExpress.XtraEditors.PanelControl panelTerminal;
        private DevExpress.XtraEditors.LabelControl labelTerminal;
        private DevExpress.XtraEditors.SimpleButton tml_AddRow;
        private DevExpress.XtraEditors.SimpleButton tml_RemoveRow;
        private DevExpress.XtraEditors.ListBoxControl terminalListBox;
        private DevExpress.XtraEditors.PopupContainerEdit src_TmlPartNumber;
        private DevExpress.XtraEditors.PopupContainerControl popupTml;
        private DevExpress.XtraGrid.GridControl gridTmlControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridTmlView;
    }
}
