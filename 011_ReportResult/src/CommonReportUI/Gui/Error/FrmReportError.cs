/*
 * Lists report errors in a detail list view, one row per error, and lets a double-click send the
 * host application to the entity behind that error. The constructor builds the designer controls,
 * keeps the app and result, then calls Set to fill the rows and attach the double-click handler.
 * The handler reads the harness, entity id and type back from fixed sub-item positions 3, 4 and 5,
 * so the row layout in Set and the handler must stay in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using Localization;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPackage.Document;
using LocalizationPackage;

namespace CommonReportUI.Gui.Error
{
    public class FrmReportError : XtraForm
    {
        IApp _app;
        ReportErrResult _rer;

        public FrmReportError(IApp app, ReportErrResult rer)
        {
            InitializeComponent();
            _app = app;
            _rer = rer;
            Set();
        }

        private void Set()
        {
            // ErrMap is keyed by harness, and every Err in a key's list becomes its own row.
            foreach (String harness in _rer.ErrMap.Keys)
            {
                String hnc = harness;
                foreach (Err err in _rer.ErrMap[harness])
                {
                    // The sub-item order is bracketed design name, name, message, harness, entity
                    // id, type; the double-click handler depends on indexes 3 to 5.
                    m_lwError.Items.Add(new ListViewItem(new string[] { "[" + err.DesignName + "]", 
                        err.Name, err.Message, hnc, err.EntId, err.Type.ToString() }));
                }
            }
            m_lwError.MouseDoubleClick += new MouseEventHandler(m_lwError_MouseDoubleClick);
        }

        private void m_lwError_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // No selection or a multi-row selection does nothing.
            if (m_lwError.SelectedItems.Count == 1)
            {
                System.Windows.Forms.ListView.SelectedListViewItemCollection items = m_lwError.SelectedItems;
                ListViewItem item = items[0];
                String hnc = item.SubItems[3].Text;
                String entId = item.SubItems[4].Text;
                String type = item.SubItems[5].Text;
                // A row with any empty key field is skipped rather than sent to the app.
                if (string.IsNullOrEmpty(hnc) || string.IsNullOrEmpty(entId) || string.IsNullOrEmpty(type))
                    return;

                // The type text is converted to an integer and the single entity id is wrapped in
                // a one-item list.
                _app.ShowLinkData(hnc, new System.Collections.Generic.List<string>() { entId }, Convert.ToInt32(type), false);
            }
        }

        private IContainer components = null;
        private System.Windows.Forms.ListView m_lwError;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Headers are added in the order 3, 1, 2, 4, 5, 6, which sets their on-screen column
        /// order; captions and widths come from resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmReportError));
            this.m_lwError = new System.Windows.Forms.ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.SuspendLayout();
            // 
            // m_lwError
            // 
            this.m_lwError.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader3,
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader4,
                this.columnHeader5,
                this.columnHeader6});
            resources.ApplyResources(this.m_lwError, "m_lwError");
            this.m_lwError.Name = "m_lwError";
            this.m_lwError.UseCompatibleStateImageBehavior = false;
            this.m_lwError.View = View.Details;
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // FrmReportError
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_lwError);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "FrmReportErrorTest";
            this.ResumeLayout(false);
        }
    }
}
