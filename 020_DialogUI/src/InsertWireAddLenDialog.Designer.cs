namespace DialogUI
{
    partial class InsertWireAddLenDialog
    {
        /// <summary>
        /// 필요한 디자이너 변수입니다.
        /// </summary>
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

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertWireAddLenDialog));
            this.BtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.BtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.se_Abs = new DevExpress.XtraEditors.SpinEdit();
            this.se_Percnt = new DevExpress.XtraEditors.SpinEdit();
            this.ce_Abs = new DevExpress.XtraEditors.CheckEdit();
            this.ce_Percnt = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.se_Abs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_Percnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Abs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Percnt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnOk
            // 
            resources.ApplyResources(this.BtnOk, "BtnOk");
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            // 
            // se_Abs
            // 
            resources.ApplyResources(this.se_Abs, "se_Abs");
            this.se_Abs.Name = "se_Abs";
            this.se_Abs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("se_Abs.Properties.Buttons"))))});
            // 
            // se_Percnt
            // 
            resources.ApplyResources(this.se_Percnt, "se_Percnt");
            this.se_Percnt.Name = "se_Percnt";
            this.se_Percnt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("se_Percnt.Properties.Buttons"))))});
            // 
            // ce_Abs
            // 
            resources.ApplyResources(this.ce_Abs, "ce_Abs");
            this.ce_Abs.Name = "ce_Abs";
            this.ce_Abs.Properties.Caption = resources.GetString("ce_Abs.Properties.Caption");
            this.ce_Abs.Properties.DisplayValueChecked = resources.GetString("ce_Abs.Properties.DisplayValueChecked");
            this.ce_Abs.Properties.DisplayValueGrayed = resources.GetString("ce_Abs.Properties.DisplayValueGrayed");
            this.ce_Abs.Properties.DisplayValueUnchecked = resources.GetString("ce_Abs.Properties.DisplayValueUnchecked");
            this.ce_Abs.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ce_Abs.Properties.GlyphVerticalAlignment")));
            this.ce_Abs.CheckedChanged += new System.EventHandler(this.ce_Abs_CheckedChanged);
            // 
            // ce_Percnt
            // 
            resources.ApplyResources(this.ce_Percnt, "ce_Percnt");
            this.ce_Percnt.Name = "ce_Percnt";
            this.ce_Percnt.Properties.Caption = resources.GetString("ce_Percnt.Properties.Caption");
            this.ce_Percnt.Properties.DisplayValueChecked = resources.GetString("ce_Percnt.Properties.DisplayValueChecked");
            this.ce_Percnt.Properties.DisplayValueGrayed = resources.GetString("ce_Percnt.Properties.DisplayValueGrayed");
            this.ce_Percnt.Properties.DisplayValueUnchecked = resources.GetString("ce_Percnt.Properties.DisplayValueUnchecked");
            this.ce_Percnt.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("ce_Percnt.Properties.GlyphVerticalAlignment")));
            this.ce_Percnt.CheckedChanged += new System.EventHandler(this.ce_Percnt_CheckedChanged);
            // 
            // InsertWireAddLenDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ce_Percnt);
            this.Controls.Add(this.ce_Abs);
            this.Controls.Add(this.se_Percnt);
            this.Controls.Add(this.se_Abs);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertWireAddLenDialog";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.se_Abs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.se_Percnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Abs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ce_Percnt.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton BtnOk;
        private DevExpress.XtraEditors.SimpleButton BtnCancel;
        private DevExpress.XtraEditors.SpinEdit se_Abs;
        private DevExpress.XtraEditors.SpinEdit se_Percnt;
        private DevExpress.XtraEditors.CheckEdit ce_Abs;
        private DevExpress.XtraEditors.CheckEdit ce_Percnt;
    }
}
