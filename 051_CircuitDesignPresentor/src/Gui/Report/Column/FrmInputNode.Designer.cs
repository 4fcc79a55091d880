using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Report.Column
{
    public class FrmInputNode : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        public FrmInputNode()
        {
            InitializeComponent();

            this.KeyDown += InputNodeNameDialog_KeyDown;
            this._teName.KeyDown += _teName_KeyDown;
        }

        private void _teName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(this._teName.Text))
                {
                    this._btnOk.PerformClick();
                }
            }
        }

        private void InputNodeNameDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Cancel)
            {
                this.Close();
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputNode));
            this._teName = new DevExpress.XtraEditors.TextEdit();
            this._btnOk = new DevExpress.XtraEditors.SimpleButton();
            this._btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this._ceRoot = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this._teName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceRoot.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _teName
            // 
            resources.ApplyResources(this._teName, "_teName");
            this._teName.Name = "_teName";
            // 
            // _btnOk
            // 
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOk.Name = "_btnOk";
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            // 
            // _ceRoot
            // 
            resources.ApplyResources(this._ceRoot, "_ceRoot");
            this._ceRoot.Name = "_ceRoot";
            this._ceRoot.Properties.Caption = resources.GetString("_ceRoot.Properties.Caption");
            this._ceRoot.Properties.DisplayValueChecked = resources.GetString("_ceRoot.Properties.DisplayValueChecked");
            this._ceRoot.Properties.DisplayValueGrayed = resources.GetString("_ceRoot.Properties.DisplayValueGrayed");
            this._ceRoot.Properties.DisplayValueUnchecked = resources.GetString("_ceRoot.Properties.DisplayValueUnchecked");
            this._ceRoot.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("_ceRoot.Properties.GlyphVerticalAlignment")));
            // 
            // FrmInputNode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._ceRoot);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._teName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInputNode";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this._teName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ceRoot.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private DevExpress.XtraEditors.SimpleButton _btnCancel;
        public DevExpress.XtraEditors.TextEdit _teName;
        public DevExpress.XtraEditors.CheckEdit _ceRoot;
    }
}
