namespace CircuitDesignMain.Gui.Editor.Library.UI.ConvertUI
{
    partial class ui_exception
    {
        public DevExpress.XtraGrid.GridControl gc_ExceptionData;
        public DevExpress.XtraGrid.Views.Grid.GridView gv_ExceptionData;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ui_exception));
            this.gc_ExceptionData = new DevExpress.XtraGrid.GridControl();
            this.gv_ExceptionData = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gc_ExceptionData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_ExceptionData)).BeginInit();
            this.SuspendLayout();
            // 
            // gc_ExceptionData
            // 
            resources.ApplyResources(this.gc_ExceptionData, "gc_ExceptionData");
            this.gc_ExceptionData.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gc_ExceptionData.EmbeddedNavigator.Margin")));
            this.gc_ExceptionData.MainView = this.gv_ExceptionData;
            this.gc_ExceptionData.Name = "gc_ExceptionData";
            this.gc_ExceptionData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_ExceptionData});
            // 
            // gv_ExceptionData
            // 
            this.gv_ExceptionData.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gv_ExceptionData.Appearance.EvenRow.BackColor")));
            this.gv_ExceptionData.Appearance.EvenRow.Options.UseBackColor = true;
            this.gv_ExceptionData.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gv_ExceptionData.Appearance.HeaderPanel.BackColor")));
            this.gv_ExceptionData.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gv_ExceptionData.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gv_ExceptionData.Appearance.OddRow.BackColor")));
            this.gv_ExceptionData.Appearance.OddRow.Options.UseBackColor = true;
            this.gv_ExceptionData.GridControl = this.gc_ExceptionData;
            this.gv_ExceptionData.Name = "gv_ExceptionData";
            this.gv_ExceptionData.OptionsFind.AlwaysVisible = true;
            this.gv_ExceptionData.OptionsFind.ShowClearButton = false;
            this.gv_ExceptionData.OptionsFind.ShowCloseButton = false;
            this.gv_ExceptionData.OptionsFind.ShowFindButton = false;
            this.gv_ExceptionData.OptionsSelection.MultiSelect = true;
            this.gv_ExceptionData.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gv_ExceptionData.OptionsView.AllowCellMerge = true;
            this.gv_ExceptionData.OptionsView.ShowGroupPanel = false;
            this.gv_ExceptionData.OptionsView.ShowIndicator = false;
            this.gv_ExceptionData.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gv_ExceptionData.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gv_ExceptionData_CellMerge);
            this.gv_ExceptionData.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gv_ExceptionData_RowCellStyle);
            // 
            // ui_exception
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gc_ExceptionData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ui_exception";
            ((System.ComponentModel.ISupportInitialize)(this.gc_ExceptionData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_ExceptionData)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
