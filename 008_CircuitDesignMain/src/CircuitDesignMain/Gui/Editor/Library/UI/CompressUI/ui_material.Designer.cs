namespace CircuitDesignMain.Gui.Editor.Library.UI.CompressUI
{
    partial class ui_material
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ui_material));
            this.GcControl = new DevExpress.XtraGrid.GridControl();
            this.GvControl = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.GcControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvControl)).BeginInit();
            this.SuspendLayout();
            // 
            // GcControl
            // 
            this.GcControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.GcControl, "GcControl");
            this.GcControl.MainView = this.GvControl;
            this.GcControl.Name = "GcControl";
            this.GcControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GvControl});
            // 
            // GvControl
            // 
            this.GvControl.GridControl = this.GcControl;
            this.GvControl.Name = "GvControl";
            this.GvControl.OptionsBehavior.Editable = false;
            this.GvControl.OptionsFind.ShowClearButton = false;
            this.GvControl.OptionsFind.ShowCloseButton = false;
            this.GvControl.OptionsFind.ShowFindButton = false;
            this.GvControl.OptionsSelection.MultiSelect = true;
            this.GvControl.OptionsView.ShowGroupPanel = false;
            // 
            // ui_material
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GcControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ui_material";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.GcControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl GcControl;
        private DevExpress.XtraGrid.Views.Grid.GridView GvControl;
    }
}
