namespace WiringSystem.Presentor.Report
{
	partial class FrmBomError
	{
		private DevExpress.XtraEditors.SimpleButton _Btn_Ok;
		private DevExpress.XtraEditors.SimpleButton _Btn_Save;
		private DevExpress.XtraGrid.GridControl ErrListControl;
		private DevExpress.XtraGrid.Views.Grid.GridView ErrListView;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBomError));
			this._Btn_Ok = new DevExpress.XtraEditors.SimpleButton();
			this._Btn_Save = new DevExpress.XtraEditors.SimpleButton();
			this.ErrListControl = new DevExpress.XtraGrid.GridControl();
			this.ErrListView = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.ErrListControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrListView)).BeginInit();
			this.SuspendLayout();
			// 
			// _Btn_Ok
			// 
			this._Btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._Btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._Btn_Ok.Location = new System.Drawing.Point(594, 353);
			this._Btn_Ok.Name = "_Btn_Ok";
			this._Btn_Ok.Size = new System.Drawing.Size(75, 26);
			this._Btn_Ok.TabIndex = 1;
			this._Btn_Ok.Text = "확인";
			this._Btn_Ok.Click += new System.EventHandler(this._Btn_Ok_Click);
			// 
			// _Btn_Save
			// 
			this._Btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._Btn_Save.Location = new System.Drawing.Point(12, 353);
			this._Btn_Save.Name = "_Btn_Save";
			this._Btn_Save.Size = new System.Drawing.Size(75, 26);
			this._Btn_Save.TabIndex = 2;
			this._Btn_Save.Text = "Save";
			this._Btn_Save.Click += new System.EventHandler(this._Btn_Save_Click);
			// 
			// ErrListControl
			// 
			this.ErrListControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ErrListControl.Location = new System.Drawing.Point(12, 12);
			this.ErrListControl.MainView = this.ErrListView;
			this.ErrListControl.Name = "ErrListControl";
			this.ErrListControl.Size = new System.Drawing.Size(657, 335);
			this.ErrListControl.TabIndex = 2;
			this.ErrListControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.ErrListView});
			// 
			// ErrListView
			// 
			this.ErrListView.GridControl = this.ErrListControl;
			this.ErrListView.Name = "ErrListView";
			this.ErrListView.OptionsView.EnableAppearanceEvenRow = true;
			this.ErrListView.OptionsView.ShowGroupPanel = false;
			// 
			// FrmBomError
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(681, 391);
			this.Controls.Add(this.ErrListControl);
			this.Controls.Add(this._Btn_Save);
			this.Controls.Add(this._Btn_Ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmBomError";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " 오류 리스트";
			((System.ComponentModel.ISupportInitialize)(this.ErrListControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrListView)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
