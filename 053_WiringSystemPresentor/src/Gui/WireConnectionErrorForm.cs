/*
 * Shows a topmost error report with one row per circuit from a list of wire-connection errors, and
 * can also list broken names in a second list view. Both data constructors build the controls,
 * de-duplicate the errors by circuit name and then fill the list views. The OK button and the
 * Return key both go through the click handler, which only changes the dialog result while
 * EnableOKButton is true.
 */
using System.Collections.Generic;
using WiringSystem.Presentor.Bom;

namespace WiringSystem.Presentor.Gui
{
    public class WireConnectionErrorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Errors kept after de-duplication: at most one entry per CircuitName.
        /// </summary>
        private List<WireConnectionError> m_errors;
        /// <summary>
        /// Stays null when the single-argument constructor is used, because only the two-argument
        /// constructor assigns it.
        /// </summary>
        private List<string> m_brokenShieldCoreNames;
        private System.ComponentModel.IContainer components = null;

        public WireConnectionErrorForm()
        {
            this.InitializeComponent();
            EnableOKButton = true;
            this.KeyDown += WireConnectionErrorForm_KeyDown;
        }

        private void WireConnectionErrorForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return is routed through PerformClick so it follows the same EnableOKButton check as
            // a mouse click.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.m_btnOK.PerformClick();
            }
        }

        public WireConnectionErrorForm(List<WireConnectionError> errors, List<string> brokenShieldCoreNames)
        {
            this.InitializeComponent();
            EnableOKButton = true;
            this.m_btnOK.Focus();

            // If errors holds circuits A, B and A again, the list view gets only two rows, and the
            // row for A shows the first A error's contact count and message.
            m_errors = GetNoneDuplicatedErrors(errors);
            m_brokenShieldCoreNames = brokenShieldCoreNames;

            foreach (var error in m_errors)
            {
                m_lvError.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { error.CircuitName, error.NumOfContactPoints.ToString(), error.Message }));
            }

            // Each name becomes a one-column row under the broken-names header.
            foreach (var item in m_brokenShieldCoreNames)
            {
                m_lvBrokenSharpCore.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { item }));
            }
        }

        // For monitoring of jointinformation
        public WireConnectionErrorForm(List<WireConnectionError> jointPositionErr)
        {
            this.InitializeComponent();
            EnableOKButton = true;
            this.m_btnOK.Focus();
            m_errors = GetNoneDuplicatedErrors(jointPositionErr);

            foreach (var error in m_errors)
            {
                m_lvError.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { error.CircuitName, error.NumOfContactPoints.ToString(), error.Message }));
            }
        }

        /// <summary>
        /// The first error seen for each CircuitName is kept and later ones with the same name are
        /// dropped. A null CircuitName makes the Dictionary throw ArgumentNullException, and an
        /// empty input list returns an empty list.
        /// </summary>
        private List<WireConnectionError> GetNoneDuplicatedErrors(List<WireConnectionError> errors)
        {
            var dictionary = new Dictionary<string, WireConnectionError>();
            foreach (var error in errors)
            {
                if (!dictionary.ContainsKey(error.CircuitName))
                    dictionary.Add(error.CircuitName, error);
            }

            var newList = new List<WireConnectionError>();
            newList.AddRange(dictionary.Values);

            return newList;
        }

        private void m_btnOK_Click(object sender, System.EventArgs e)
        {
            // When EnableOKButton is false the handler leaves DialogResult untouched.
            if (!EnableOKButton) return;
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }

        public bool EnableOKButton { get; set; }
        #region Code had been generated

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.m_lvError = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lvBrokenSharpCore = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnOK.Appearance.Options.UseFont = true;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(554, 362);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 24);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "확인";
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_lvError
            // 
            this.m_lvError.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader4});
            this.m_lvError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvError.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvError.Location = new System.Drawing.Point(3, 3);
            this.m_lvError.Name = "m_lvError";
            this.m_lvError.Size = new System.Drawing.Size(626, 232);
            this.m_lvError.TabIndex = 0;
            this.m_lvError.UseCompatibleStateImageBehavior = false;
            this.m_lvError.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Circuit name";
            this.columnHeader1.Width = 94;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Contact points";
            this.columnHeader2.Width = 98;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Message";
            this.columnHeader4.Width = 559;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_lvError, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lvBrokenSharpCore, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_btnOK, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(632, 389);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // m_lvBrokenSharpCore
            // 
            this.m_lvBrokenSharpCore.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.m_lvBrokenSharpCore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvBrokenSharpCore.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lvBrokenSharpCore.Location = new System.Drawing.Point(3, 241);
            this.m_lvBrokenSharpCore.Name = "m_lvBrokenSharpCore";
            this.m_lvBrokenSharpCore.Size = new System.Drawing.Size(626, 105);
            this.m_lvBrokenSharpCore.TabIndex = 2;
            this.m_lvBrokenSharpCore.UseCompatibleStateImageBehavior = false;
            this.m_lvBrokenSharpCore.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Broken #,%,@ names";
            this.columnHeader3.Width = 333;
            // 
            // WireConnectionErrorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 389);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "WireConnectionErrorForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Error report";
            this.TopMost = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton m_btnOK;
        private System.Windows.Forms.ListView m_lvError;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView m_lvBrokenSharpCore;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        #endregion
    }
}
