#region Using Directives

using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

#endregion

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class PartlistGrid : XtraUserControl
    {
        private GridControl Gc;
        private GridView Gv;
        private RepositoryItemCheckEdit ItemCheckEdit;
        private ImageCollection imageCollection;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartlistGrid));
            this.Gc = new DevExpress.XtraGrid.GridControl();
            this.Gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageCollection = new DevExpress.Utils.ImageCollection();
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // Gc
            // 
            this.Gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Gc.Location = new System.Drawing.Point(0, 0);
            this.Gc.MainView = this.Gv;
            this.Gc.Name = "Gc";
            this.Gc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit});
            this.Gc.Size = new System.Drawing.Size(515, 376);
            this.Gc.TabIndex = 3;
            this.Gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv});
            // 
            // Gv
            // 
            this.Gv.GridControl = this.Gc;
            this.Gv.Name = "Gv";
            this.Gv.OptionsPrint.AutoWidth = false;
            this.Gv.OptionsView.ColumnAutoWidth = false;
            this.Gv.OptionsView.ShowGroupPanel = false;
            // 
            // ItemCheckEdit
            // 
            this.ItemCheckEdit.Caption = "Check";
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ItemCheckEdit.ImageIndexChecked = 0;
            this.ItemCheckEdit.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Images = this.imageCollection;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "checked.png");
            this.imageCollection.Images.SetKeyName(1, "unchecked.png");
            this.imageCollection.Images.SetKeyName(2, "application_side_list.png");
            // 
            // PartlistGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Gc);
            this.Name = "PartlistGrid";
            this.Size = new System.Drawing.Size(515, 376);
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
