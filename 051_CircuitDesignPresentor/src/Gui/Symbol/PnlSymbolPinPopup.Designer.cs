namespace CircuitDesignPresentor.Gui.Symbol
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using DevExpress.XtraEditors;

    public class PnlSymbolPinPopup : DevExpress.XtraEditors.XtraUserControl
    {
        private CircuitDesignPackage.Document.ICircuitDesign _design;
        private SymbolDocument _cacheSymdoc;

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private SpinEdit PinNumber_Edit;
        private TextEdit PinName_Edit;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private SpinEdit GridStep_Edit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private SpinEdit PinCount_Edit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private RadioGroup Direction_Edit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private ComboBox PinType_Edit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private System.ComponentModel.IContainer components = null;

        public PnlSymbolPinPopup(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            this.InitializeComponent();

            this._design = design;

            this.InitUI();
            this.SetCopySymbolDocument();
            this.SetInitInformation();

            var onlyCad = design.Presentor as ZenbeNex.CadControl;
            if (onlyCad != null)
            {
                onlyCad.SizeChanged += CadControl_SizeChanged;
                SetLoadPosition();
            }

            this.Cursor = Cursors.Arrow;

        }

        private void PnlSymbolPinPopup_Load(object sender, EventArgs e)
        {
            this.SetSkin();
        }

        private void CadControl_SizeChanged(object sender, EventArgs e)
        {
            SetLoadPosition();
        }

        private void SetLoadPosition()
        {
            var cad = _design.Presentor as ZenbeNex.CadControl;
            if (cad == null) return;

            var loadPosX = cad.SurfaceWidth - this.Width;
            var loadPosY = 0;

            this.Location = new Point(loadPosX, loadPosY);
        }

        private void SetSkin()
        {
            var skinName = this.LookAndFeel.ActiveSkinName;
            this.LookAndFeel.SetSkinStyle(skinName);
            this.BackColor = this.ParentForm.BackColor;
        }


        //UI 설정
        private void InitUI()
        {
            this.Direction_Edit.Enabled = true;
        }

        private void SetCopySymbolDocument()
        {
            if (_design.SymDocument == null) return;
            this._cacheSymdoc = new SymbolDocument(_design.SymDocument);
        }

        private void SetInitInformation()
        {
            if (this.CanWork() == false) return;

            this.PinName_Edit.Text = _cacheSymdoc.PrefixPinName;
            this.PinNumber_Edit.Properties.MaxValue = Math.Max(this.PinNumber_Edit.Properties.MaxValue, _cacheSymdoc.NumOfPinCreated + 1);
            this.PinNumber_Edit.Value = _cacheSymdoc.NumOfPinCreated + 1;
            this.GridStep_Edit.Text = _cacheSymdoc.Sheet.GridStepX.ToString();
            this.Direction_Edit.SelectedIndex = 0;
            this.PinCount_Edit.Value = 1;

            //Pin Type 설정하기
            PinType_Edit.Items.Add(EntityType.None);
            PinType_Edit.Items.Add(EntityType.Pin);
            PinType_Edit.Items.Add(EntityType.PowerPin);
            PinType_Edit.Items.Add(EntityType.GroundPin);
            PinType_Edit.Items.Add(EntityType.SignalPin);
            PinType_Edit.Items.Add(EntityType.ShieldPin);
            PinType_Edit.Items.Add(EntityType.DrainPin);
            PinType_Edit.Items.Add(EntityType.SplicePin);
            PinType_Edit.Items.Add(EntityType.TerminalPin);
            PinType_Edit.Items.Add(EntityType.SpecialPin);

            PinType_Edit.SelectedIndex = 0;
            PinType_Edit.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        //Destroy
        private void layoutControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) DestroyPopup();
        }

        private void PinName_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            layoutControl1_KeyDown(sender, e);
        }

        private void PinType_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            layoutControl1_KeyDown(sender, e);
        }

        private void PinNumber_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            layoutControl1_KeyDown(sender, e);
        }

        private void GridStep_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            layoutControl1_KeyDown(sender, e);
        }

        private void PinCount_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            layoutControl1_KeyDown(sender, e);
        }

        private void Direction_Edit_KeyDown(object sender, KeyEventArgs e)
        {
            layoutControl1_KeyDown(sender, e);
        }


        #region public Methods

        private bool CanWork()
        {
            if (_cacheSymdoc == null) return false;
            return true;
        }

        public void DestroyPopup()
        {
            var cad = _design.Presentor as ZenbeNex.CadControl;
            if (cad == null) return;

            cad.SizeChanged -= CadControl_SizeChanged;

            if (cad.Controls.Contains(this))
            {
                cad.Controls.Remove(this);
                cad.Focus();
            }

            this.Dispose();
            cad.View.RestoreSelectionMode();
        }

        public SymbolDocument UpdatedSymDoc()
        {
            _cacheSymdoc.PrefixPinName = this.PinName_Edit.Text;
            _cacheSymdoc.NumOfPinCreated = Convert.ToInt32(this.PinNumber_Edit.Value) - 1;
            _cacheSymdoc.Sheet.GridStepX = Convert.ToDouble(this.GridStep_Edit.Value);

            return _cacheSymdoc;
        }

        public EntityType PinType()
        {
            return (EntityType)PinType_Edit.SelectedItem;
        }

        public int PinCount()
        {
            return Convert.ToInt32(this.PinCount_Edit.Value);
        }

        public bool IsHorizon()
        {
            if (this.Direction_Edit.SelectedIndex == 0) return true;
            return false;
        }

        public override void Refresh()
        {
            this.SetCopySymbolDocument();
            if (this.CanWork() == false) return;

            this.PinNumber_Edit.Properties.MaxValue = Math.Max(this.PinNumber_Edit.Properties.MaxValue, _cacheSymdoc.NumOfPinCreated + 1);

            this.PinName_Edit.Text = _cacheSymdoc.PrefixPinName;
            this.PinNumber_Edit.Value = _cacheSymdoc.NumOfPinCreated + 1;
        }
        #endregion

        #region  Component Designer generated code


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlSymbolPinPopup));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.PinType_Edit = new System.Windows.Forms.ComboBox();
            this.PinCount_Edit = new DevExpress.XtraEditors.SpinEdit();
            this.GridStep_Edit = new DevExpress.XtraEditors.SpinEdit();
            this.PinNumber_Edit = new DevExpress.XtraEditors.SpinEdit();
            this.PinName_Edit = new DevExpress.XtraEditors.TextEdit();
            this.Direction_Edit = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PinCount_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridStep_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PinNumber_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PinName_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Direction_Edit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Controls.Add(this.PinType_Edit);
            this.layoutControl1.Controls.Add(this.PinCount_Edit);
            this.layoutControl1.Controls.Add(this.GridStep_Edit);
            this.layoutControl1.Controls.Add(this.PinNumber_Edit);
            this.layoutControl1.Controls.Add(this.PinName_Edit);
            this.layoutControl1.Controls.Add(this.Direction_Edit);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.layoutControl1_KeyDown);
            // 
            // PinType_Edit
            // 
            resources.ApplyResources(this.PinType_Edit, "PinType_Edit");
            this.PinType_Edit.FormattingEnabled = true;
            this.PinType_Edit.Name = "PinType_Edit";
            this.PinType_Edit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PinType_Edit_KeyDown);
            // 
            // PinCount_Edit
            // 
            resources.ApplyResources(this.PinCount_Edit, "PinCount_Edit");
            this.PinCount_Edit.Name = "PinCount_Edit";
            this.PinCount_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("PinCount_Edit.Properties.Buttons"))))});
            this.PinCount_Edit.Properties.IsFloatValue = false;
            this.PinCount_Edit.Properties.Mask.EditMask = resources.GetString("PinCount_Edit.Properties.Mask.EditMask");
            this.PinCount_Edit.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.PinCount_Edit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PinCount_Edit.StyleController = this.layoutControl1;
            this.PinCount_Edit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PinCount_Edit_KeyDown);
            // 
            // GridStep_Edit
            // 
            resources.ApplyResources(this.GridStep_Edit, "GridStep_Edit");
            this.GridStep_Edit.Name = "GridStep_Edit";
            this.GridStep_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("GridStep_Edit.Properties.Buttons"))))});
            this.GridStep_Edit.Properties.IsFloatValue = false;
            this.GridStep_Edit.Properties.Mask.EditMask = resources.GetString("GridStep_Edit.Properties.Mask.EditMask");
            this.GridStep_Edit.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.GridStep_Edit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.GridStep_Edit.StyleController = this.layoutControl1;
            this.GridStep_Edit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridStep_Edit_KeyDown);
            // 
            // PinNumber_Edit
            // 
            resources.ApplyResources(this.PinNumber_Edit, "PinNumber_Edit");
            this.PinNumber_Edit.Name = "PinNumber_Edit";
            this.PinNumber_Edit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("PinNumber_Edit.Properties.Buttons"))))});
            this.PinNumber_Edit.Properties.IsFloatValue = false;
            this.PinNumber_Edit.Properties.Mask.EditMask = resources.GetString("PinNumber_Edit.Properties.Mask.EditMask");
            this.PinNumber_Edit.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.PinNumber_Edit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PinNumber_Edit.StyleController = this.layoutControl1;
            this.PinNumber_Edit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PinNumber_Edit_KeyDown);
            // 
            // PinName_Edit
            // 
            resources.ApplyResources(this.PinName_Edit, "PinName_Edit");
            this.PinName_Edit.Name = "PinName_Edit";
            this.PinName_Edit.StyleController = this.layoutControl1;
            this.PinName_Edit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PinName_Edit_KeyDown);
            // 
            // Direction_Edit
            // 
            resources.ApplyResources(this.Direction_Edit, "Direction_Edit");
            this.Direction_Edit.Name = "Direction_Edit";
            this.Direction_Edit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.Direction_Edit.Properties.Columns = 2;
            this.Direction_Edit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.Direction_Edit.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("Direction_Edit.Properties.Items"))), resources.GetString("Direction_Edit.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("Direction_Edit.Properties.Items2"))), resources.GetString("Direction_Edit.Properties.Items3"))});
            this.Direction_Edit.StyleController = this.layoutControl1;
            this.Direction_Edit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Direction_Edit_KeyDown);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem3,
            this.layoutControlItem6});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(300, 168);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.PinName_Edit;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(280, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(48, 14);
            // 
            // layoutControlItem2
            // 
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Control = this.PinNumber_Edit;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(280, 24);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(48, 14);
            // 
            // layoutControlItem4
            // 
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Control = this.GridStep_Edit;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 100);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(280, 24);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(48, 14);
            // 
            // layoutControlItem5
            // 
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Control = this.PinCount_Edit;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 124);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(280, 24);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(48, 14);
            // 
            // layoutControlItem3
            // 
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Control = this.Direction_Edit;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 73);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(280, 27);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(48, 14);
            // 
            // layoutControlItem6
            // 
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Control = this.PinType_Edit;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(280, 25);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(48, 14);
            // 
            // PnlSymbolPinPopup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "PnlSymbolPinPopup";
            this.Load += new System.EventHandler(this.PnlSymbolPinPopup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PinCount_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridStep_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PinNumber_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PinName_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Direction_Edit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
