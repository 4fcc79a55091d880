namespace PanelUI.ProjectMgr
{
    partial class PnlWireListTable
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(PnlWireData));
            this.Gc = new DevExpress.XtraGrid.GridControl();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.Gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((global::System.ComponentModel.ISupportInitialize)(this.Gc)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Gv)).BeginInit();
            this.SuspendLayout();
            // 
            // Gc
            // 
            resources.ApplyResources(this.Gc, "Gc");
            this.Gc.MainView = this.Gv;
            this.Gc.Name = "Gc";
            this.Gc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit});
            this.Gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv});
            // 
            // ItemCheckEdit
            // 
            resources.ApplyResources(this.ItemCheckEdit, "ItemCheckEdit");
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ItemCheckEdit.ImageIndexChecked = 0;
            this.ItemCheckEdit.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // Gv
            // 
            this.Gv.GridControl = this.Gc;
            this.Gv.Name = "Gv";
            this.Gv.OptionsPrint.AutoWidth = false;
            this.Gv.OptionsView.ColumnAutoWidth = false;
            this.Gv.OptionsView.ShowGroupPanel = false;
            // 
            // PnlWireListTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Gc);
            this.Name = "PnlWireData";
            ((global::System.ComponentModel.ISupportInitialize)(this.Gc)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Gv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl Gc;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;


    }
}
