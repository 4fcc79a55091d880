// Written from its callers (041 LogicProjectSettingEditorApp.cs, SettingController.cs, Utility.cs)
// because no file of the tree held it. It is the logic settings panel without the tabs of its
// sibling PnlMainBySetting: the settings tree on the left (tlMain, columns Name and Key, which
// Utility.LoadProjectSetting fills) and the editor of the clicked node on the right (AddOnRight).
using System.ComponentModel;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    /// <summary>
    /// A two-pane panel: a settings tree on the left and one editor control on the right. The tree
    /// is public so callers can fill it and react to its nodes. AddOnRight swaps in a docked
    /// editor, and ClearOnRight empties the right pane.
    /// </summary>
    [Localizable(true)]
    public class PnlMain : DevExpress.XtraEditors.XtraUserControl
    {
        public DevExpress.XtraTreeList.TreeList tlMain;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private IContainer components = null;

        public PnlMain()
        {
            InitializeComponent();
        }

        #region Interface
        public void AddOnRight(Control c)
        {
            // Clearing first keeps only one editor on the right; a null control leaves it empty.
            this.splitContainerControl1.Panel2.Controls.Clear();
            if (c == null) return;
            // Docking to Fill makes the editor take the whole right pane and follow the splitter.
            c.Dock = DockStyle.Fill;
            this.splitContainerControl1.Panel2.Controls.Add(c);
        }

        /// <summary>
        /// Controls.Clear only detaches the editor; it is not disposed, so whoever created it still
        /// owns it.
        /// </summary>
        public void ClearOnRight() { this.splitContainerControl1.Panel2.Controls.Clear(); }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Key column is bound but never made visible and column headers are hidden, so users
        /// see only node names while the key stays readable per node.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tlMain = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)(this.tlMain)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.tlMain);
            this.splitContainerControl1.SplitterPosition = 231;
            // 
            // tlMain
            // 
            this.tlMain.Dock = DockStyle.Fill;
            this.tlMain.Appearance.FocusedRow.BackColor = System.Drawing.Color.Azure;
            this.tlMain.Appearance.FocusedRow.Options.UseBackColor = true;
            this.tlMain.Appearance.SelectedRow.BackColor = System.Drawing.Color.Azure;
            this.tlMain.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tlMain.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            this.tlMain.Name = "tlMain";
            this.tlMain.OptionsView.ShowColumns = false;
            this.tlMain.OptionsView.ShowHorzLines = false;
            this.tlMain.OptionsView.ShowIndicator = false;
            this.tlMain.OptionsView.ShowVertLines = false;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.FieldName = "Key";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // PnlMain
            // 
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "PnlMain";
            ((ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.tlMain)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
