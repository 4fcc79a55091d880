namespace CircuitDesignPresentor.Gui.Report.Column
{
    partial class FrmInputNode
    {
        private DevExpress.XtraEditors.SimpleButton _btnOk;
        private DevExpress.XtraEditors.SimpleButton _btnCancel;
        public DevExpress.XtraEditors.TextEdit _teName;
        public DevExpress.XtraEditors.CheckEdit _ceRoot;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該公開 Managed 資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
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
            this._btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._btnOk.Name = "_btnOk";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.Name = "_btnCancel";
            // 
            // _ceRoot
            // 
            resources.ApplyResources(this._ceRoot, "_ceRoot");
            this._ceRoot.Name = "_ceRoot";
            this._ceRoot.Properties.Caption = resources.GetString("_ceRoot.Properties.Caption");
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

        #endregion
    }
}
