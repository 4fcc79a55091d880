namespace WiringSystem.Presentor.Gui.ProjectUI
{
    partial class UI_addWireTable
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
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
            this.sb_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.sb_addRevision = new DevExpress.XtraEditors.SimpleButton();
            this.sb_wireListOpen = new DevExpress.XtraEditors.SimpleButton();
            this.te_wireListPath = new DevExpress.XtraEditors.TextEdit();
            this.lc_wireList = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.te_wireListPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sb_Cancel
            // 
            this.sb_Cancel.Location = new System.Drawing.Point(214, 93);
            this.sb_Cancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.sb_Cancel.Name = "sb_Cancel";
            this.sb_Cancel.Size = new System.Drawing.Size(164, 27);
            this.sb_Cancel.TabIndex = 3;
            this.sb_Cancel.Text = "Cancel";
            this.sb_Cancel.Click += new System.EventHandler(this.sb_Cancel_Click);
            // 
            // sb_addRevision
            // 
            this.sb_addRevision.Location = new System.Drawing.Point(12, 93);
            this.sb_addRevision.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.sb_addRevision.Name = "sb_addRevision";
            this.sb_addRevision.Size = new System.Drawing.Size(164, 27);
            this.sb_addRevision.TabIndex = 2;
            this.sb_addRevision.Text = "Add";
            this.sb_addRevision.Click += new System.EventHandler(this.sb_addRevision_Click);
            // 
            // sb_wireListOpen
            // 
            this.sb_wireListOpen.Location = new System.Drawing.Point(322, 19);
            this.sb_wireListOpen.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.sb_wireListOpen.Name = "sb_wireListOpen";
            this.sb_wireListOpen.Size = new System.Drawing.Size(56, 20);
            this.sb_wireListOpen.TabIndex = 1;
            this.sb_wireListOpen.Text = "Open";
            this.sb_wireListOpen.Click += new System.EventHandler(this.sb_wireListOpen_Click);
            // 
            // te_wireListPath
            // 
            this.te_wireListPath.Location = new System.Drawing.Point(35, 43);
            this.te_wireListPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.te_wireListPath.Name = "te_wireListPath";
            this.te_wireListPath.Size = new System.Drawing.Size(343, 20);
            this.te_wireListPath.TabIndex = 29;
            this.te_wireListPath.TabStop = false;
            // 
            // lc_wireList
            // 
            this.lc_wireList.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lc_wireList.Location = new System.Drawing.Point(12, 25);
            this.lc_wireList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lc_wireList.Name = "lc_wireList";
            this.lc_wireList.Size = new System.Drawing.Size(43, 14);
            this.lc_wireList.TabIndex = 27;
            this.lc_wireList.Text = "WireList";
            // 
            // UI_addWireTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 131);
            this.Controls.Add(this.sb_Cancel);
            this.Controls.Add(this.sb_addRevision);
            this.Controls.Add(this.sb_wireListOpen);
            this.Controls.Add(this.te_wireListPath);
            this.Controls.Add(this.lc_wireList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "UI_addWireTable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add WireTable";
            ((System.ComponentModel.ISupportInitialize)(this.te_wireListPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton sb_Cancel;
        private DevExpress.XtraEditors.SimpleButton sb_addRevision;
        private DevExpress.XtraEditors.SimpleButton sb_wireListOpen;
        private DevExpress.XtraEditors.TextEdit te_wireListPath;
        private DevExpress.XtraEditors.LabelControl lc_wireList;
    }
}
