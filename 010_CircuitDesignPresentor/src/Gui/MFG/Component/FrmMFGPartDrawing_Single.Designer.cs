using DevExpress.XtraBars;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmMFGPartDrawing_Single
    {
        #region Components & Form Initialization

        private BarSubItem barSubItem2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMFGPartDrawing_Single));
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.SuspendLayout();
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "barSubItem1";
            this.barSubItem2.Id = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // FrmMFGPartDrawing_Single
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1073, 811);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMFGPartDrawing_Single";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Partnumber Drawing";
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
