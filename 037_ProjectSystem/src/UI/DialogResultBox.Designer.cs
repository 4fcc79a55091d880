namespace ProjectSystem.UI
{
    partial class DialogResultBox
    {
        private DevExpress.XtraEditors.SimpleButton OkButton;
        private DevExpress.XtraEditors.LabelControl labelControlbox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogResultBox));
            this.OkButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlbox = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Name = "OkButton";
            // 
            // labelControlbox
            // 
            resources.ApplyResources(this.labelControlbox, "labelControlbox");
            this.labelControlbox.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlbox.Appearance.Font")));
            this.labelControlbox.Appearance.Options.UseFont = true;
            this.labelControlbox.Name = "labelControlbox";
            // 
            // DialogResultBox
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.labelControlbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogResultBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogResultBox_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
