/*
 * Hosts the logic report panel in a table layout and registers itself on the application object.
 * The back button starts hidden. When it is clicked while the network is delayed or disconnected,
 * the form only shows a message. Otherwise it hides the button, restores the DRC caption and
 * removes every other control from the table, keeping only the button and the report panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using LocalizationPackage;
using Localization;

namespace CircuitDesignPresentor.Gui.Report
{
    public class FrmReportMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created once in the constructor and placed in column 1, row 0. btnBack_Click keeps it in
        /// the table by matching its Name.
        /// </summary>
        private PnlLogicReport _pnlLogicReport = null;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public DevExpress.XtraEditors.SimpleButton btnBack;
        private System.ComponentModel.IContainer components = null;

        public FrmReportMain(IApp app, DevExpress.XtraBars.Docking.DockPanel drcpanel):base()
        {
            InitializeComponent();
            app.ReportMain = this;
            btnBack.Visible = false;

            _pnlLogicReport = new PnlLogicReport(app, drcpanel);
            this.tableLayoutPanel1.Controls.Add(_pnlLogicReport, 1, 0);
            _pnlLogicReport.Dock = DockStyle.Fill;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (PersistentNetwork.DelayOrDisconnected == true)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PersistentNet_CannotWorkForDisconnected));
                return;
            }

            this.btnBack.Visible = false;
            this.Text = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.DRC);

            if (this.tableLayoutPanel1 == null) return;
            // The controls are copied to an array first, because removing items from Controls
            // while enumerating it would break the enumeration.
            Control[] controls = new Control[this.tableLayoutPanel1.Controls.Count];
            this.tableLayoutPanel1.Controls.CopyTo(controls, 0);
            foreach (Control c in controls)
            {
                if (c == null) continue;

                // Controls are matched by Name, so any other control that has the button's or the
                // panel's Name is kept as well.
                if (c.Name.Equals(this.btnBack.Name))
                    continue;
                if (c.Name.Equals(this._pnlLogicReport.Name))
                    continue;

                this.tableLayoutPanel1.Controls.Remove(c);
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportMain));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnBack, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnBack.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnBack.ImageOptions.Image")));
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FrmReportMain";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
