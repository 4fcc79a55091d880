namespace CircuitDesignPresentor.Gui.Etc
{
    partial class FrmLibrarySelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLibrarySelector));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.Gc_LibrarySelection = new DevExpress.XtraGrid.GridControl();
            this.Gv_LibrarySelection = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gc_LibrarySelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_LibrarySelection)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.Gc_LibrarySelection, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btn_Ok);
            this.panel2.Name = "panel2";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btn_Ok
            // 
            resources.ApplyResources(this.btn_Ok, "btn_Ok");
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // Gc_LibrarySelection
            // 
            resources.ApplyResources(this.Gc_LibrarySelection, "Gc_LibrarySelection");
            this.Gc_LibrarySelection.AllowDrop = true;
            this.Gc_LibrarySelection.Cursor = System.Windows.Forms.Cursors.Default;
            this.Gc_LibrarySelection.EmbeddedNavigator.AccessibleDescription = resources.GetString("Gc_LibrarySelection.EmbeddedNavigator.AccessibleDescription");
            this.Gc_LibrarySelection.EmbeddedNavigator.AccessibleName = resources.GetString("Gc_LibrarySelection.EmbeddedNavigator.AccessibleName");
            this.Gc_LibrarySelection.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Gc_LibrarySelection.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.Gc_LibrarySelection.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Gc_LibrarySelection.EmbeddedNavigator.Anchor")));
            this.Gc_LibrarySelection.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Gc_LibrarySelection.EmbeddedNavigator.BackgroundImage")));
            this.Gc_LibrarySelection.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("Gc_LibrarySelection.EmbeddedNavigator.BackgroundImageLayout")));
            this.Gc_LibrarySelection.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Gc_LibrarySelection.EmbeddedNavigator.ImeMode")));
            this.Gc_LibrarySelection.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("Gc_LibrarySelection.EmbeddedNavigator.MaximumSize")));
            this.Gc_LibrarySelection.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("Gc_LibrarySelection.EmbeddedNavigator.TextLocation")));
            this.Gc_LibrarySelection.EmbeddedNavigator.ToolTip = resources.GetString("Gc_LibrarySelection.EmbeddedNavigator.ToolTip");
            this.Gc_LibrarySelection.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Gc_LibrarySelection.EmbeddedNavigator.ToolTipIconType")));
            this.Gc_LibrarySelection.EmbeddedNavigator.ToolTipTitle = resources.GetString("Gc_LibrarySelection.EmbeddedNavigator.ToolTipTitle");
            this.Gc_LibrarySelection.MainView = this.Gv_LibrarySelection;
            this.Gc_LibrarySelection.Name = "Gc_LibrarySelection";
            this.Gc_LibrarySelection.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv_LibrarySelection});
            // 
            // Gv_LibrarySelection
            // 
            this.Gv_LibrarySelection.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
            this.Gv_LibrarySelection.Appearance.FocusedCell.BackColor2 = ((System.Drawing.Color)(resources.GetObject("Gv_LibrarySelection.Appearance.FocusedCell.BackColor2")));
            this.Gv_LibrarySelection.Appearance.FocusedCell.Options.UseBackColor = true;
            this.Gv_LibrarySelection.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Gv_LibrarySelection.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("Gv_LibrarySelection.Appearance.FocusedRow.BackColor2")));
            this.Gv_LibrarySelection.Appearance.FocusedRow.Options.UseBackColor = true;
            this.Gv_LibrarySelection.Appearance.HorzLine.BackColor = System.Drawing.Color.Silver;
            this.Gv_LibrarySelection.Appearance.HorzLine.BackColor2 = ((System.Drawing.Color)(resources.GetObject("Gv_LibrarySelection.Appearance.HorzLine.BackColor2")));
            this.Gv_LibrarySelection.Appearance.HorzLine.Options.UseBackColor = true;
            this.Gv_LibrarySelection.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Gv_LibrarySelection.Appearance.SelectedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("Gv_LibrarySelection.Appearance.SelectedRow.BackColor2")));
            this.Gv_LibrarySelection.Appearance.SelectedRow.Options.UseBackColor = true;
            resources.ApplyResources(this.Gv_LibrarySelection, "Gv_LibrarySelection");
            this.Gv_LibrarySelection.GridControl = this.Gc_LibrarySelection;
            this.Gv_LibrarySelection.Name = "Gv_LibrarySelection";
            this.Gv_LibrarySelection.OptionsBehavior.Editable = false;
            this.Gv_LibrarySelection.OptionsView.ShowGroupPanel = false;
            this.Gv_LibrarySelection.DoubleClick += new System.EventHandler(this.Gv_LibrarySelection_DoubleClick);
            // 
            // FrmLibrarySelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FrmLibrarySelector";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Gc_LibrarySelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_LibrarySelection)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraGrid.GridControl Gc_LibrarySelection;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv_LibrarySelection;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btn_Ok;
    }
}
