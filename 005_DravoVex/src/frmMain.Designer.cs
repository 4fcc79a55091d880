namespace DravoVex
{
    partial class frmMain
    {
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.lblPatchFileDownload = new DevExpress.XtraEditors.LabelControl();
            this.lblPatching = new DevExpress.XtraEditors.LabelControl();
            this.pgbPatchFileDownLoad = new DevExpress.XtraEditors.ProgressBarControl();
            this.pgbPatching = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblPatchFileDownloadProgress = new DevExpress.XtraEditors.LabelControl();
            this.lblPatchingProgress = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pgbPatchFileDownLoad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgbPatching.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPatchFileDownload
            // 
            this.lblPatchFileDownload.Location = new System.Drawing.Point(12, 8);
            this.lblPatchFileDownload.Name = "lblPatchFileDownload";
            this.lblPatchFileDownload.Size = new System.Drawing.Size(131, 14);
            this.lblPatchFileDownload.TabIndex = 0;
            this.lblPatchFileDownload.Text = "Patch file down load.....";
            // 
            // lblPatching
            // 
            this.lblPatching.Location = new System.Drawing.Point(13, 52);
            this.lblPatching.Name = "lblPatching";
            this.lblPatching.Size = new System.Drawing.Size(67, 14);
            this.lblPatching.TabIndex = 1;
            this.lblPatching.Text = "Patching.....";
            // 
            // pgbPatchFileDownLoad
            // 
            this.pgbPatchFileDownLoad.Location = new System.Drawing.Point(12, 28);
            this.pgbPatchFileDownLoad.Name = "pgbPatchFileDownLoad";
            this.pgbPatchFileDownLoad.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pgbPatchFileDownLoad.Properties.ShowTitle = true;
            this.pgbPatchFileDownLoad.Properties.Step = 1;
            this.pgbPatchFileDownLoad.ShowToolTips = false;
            this.pgbPatchFileDownLoad.Size = new System.Drawing.Size(350, 11);
            this.pgbPatchFileDownLoad.TabIndex = 2;
            // 
            // pgbPatching
            // 
            this.pgbPatching.Location = new System.Drawing.Point(12, 73);
            this.pgbPatching.Name = "pgbPatching";
            this.pgbPatching.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pgbPatching.Properties.ShowTitle = true;
            this.pgbPatching.Properties.Step = 1;
            this.pgbPatching.ShowToolTips = false;
            this.pgbPatching.Size = new System.Drawing.Size(350, 11);
            this.pgbPatching.TabIndex = 3;
            // 
            // lblPatchFileDownloadProgress
            // 
            this.lblPatchFileDownloadProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblPatchFileDownloadProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblPatchFileDownloadProgress.Location = new System.Drawing.Point(297, 8);
            this.lblPatchFileDownloadProgress.Name = "lblPatchFileDownloadProgress";
            this.lblPatchFileDownloadProgress.Size = new System.Drawing.Size(70, 14);
            this.lblPatchFileDownloadProgress.TabIndex = 4;
            this.lblPatchFileDownloadProgress.Text = "(0/0)";
            // 
            // lblPatchingProgress
            // 
            this.lblPatchingProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblPatchingProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblPatchingProgress.Location = new System.Drawing.Point(297, 53);
            this.lblPatchingProgress.Name = "lblPatchingProgress";
            this.lblPatchingProgress.Size = new System.Drawing.Size(70, 14);
            this.lblPatchingProgress.TabIndex = 5;
            this.lblPatchingProgress.Text = "(0/0)";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 95);
            this.Controls.Add(this.lblPatchingProgress);
            this.Controls.Add(this.lblPatchFileDownloadProgress);
            this.Controls.Add(this.pgbPatching);
            this.Controls.Add(this.pgbPatchFileDownLoad);
            this.Controls.Add(this.lblPatching);
            this.Controls.Add(this.lblPatchFileDownload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updater";
            ((System.ComponentModel.ISupportInitialize)(this.pgbPatchFileDownLoad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pgbPatching.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblPatchFileDownload;
        private DevExpress.XtraEditors.LabelControl lblPatching;
        private DevExpress.XtraEditors.ProgressBarControl pgbPatchFileDownLoad;
        private DevExpress.XtraEditors.ProgressBarControl pgbPatching;
        private DevExpress.XtraEditors.LabelControl lblPatchFileDownloadProgress;
        private DevExpress.XtraEditors.LabelControl lblPatchingProgress;
    }
}
