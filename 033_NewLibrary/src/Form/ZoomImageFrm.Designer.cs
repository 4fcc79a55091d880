namespace NewLibrary.Form
{
    partial class ZoomImageFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pe_zoomimage = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pe_zoomimage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pe_zoomimage
            // 
            this.pe_zoomimage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pe_zoomimage.Location = new System.Drawing.Point(0, 0);
            this.pe_zoomimage.Name = "pe_zoomimage";
            this.pe_zoomimage.Size = new System.Drawing.Size(759, 574);
            this.pe_zoomimage.TabIndex = 0;
            // 
            // ZoomImageFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 574);
            this.Controls.Add(this.pe_zoomimage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ZoomImageFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zoom Image";
            ((System.ComponentModel.ISupportInitialize)(this.pe_zoomimage.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit pe_zoomimage;
    }
}
