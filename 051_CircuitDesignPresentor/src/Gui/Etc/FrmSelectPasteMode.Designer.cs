namespace CircuitDesignPresentor.Gui.Etc
{
	partial class FrmSelectPasteMode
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectPasteMode));
			this.rgCopyMode = new DevExpress.XtraEditors.RadioGroup();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.rgCopyMode.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// rgCopyMode
			// 
			resources.ApplyResources(this.rgCopyMode, "rgCopyMode");
			this.rgCopyMode.Name = "rgCopyMode";
			this.rgCopyMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgCopyMode.Properties.Items"), resources.GetString("rgCopyMode.Properties.Items1")),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgCopyMode.Properties.Items2"), resources.GetString("rgCopyMode.Properties.Items3")),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rgCopyMode.Properties.Items4"), resources.GetString("rgCopyMode.Properties.Items5"))});
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			// 
			// FrmSelectPasteMode
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.rgCopyMode);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmSelectPasteMode";
			((System.ComponentModel.ISupportInitialize)(this.rgCopyMode.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.RadioGroup rgCopyMode;
		private DevExpress.XtraEditors.SimpleButton btnOk;
	}
}
