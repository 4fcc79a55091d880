/*
 * Hosts a PnlLogicReport in the report window's layout and registers the form on the app as its
 * report main window. The back button, hidden at start, clears any extra controls from the layout
 * when the network is available. CellPoint is a mutable row and column pair.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using LocalizationPackage;
using Localization;
using CircuitDesignPresentor.Network;

namespace CircuitDesignPresentor.Gui.Report
{
    public partial class FrmReportMain : XtraForm
    {
        PnlLogicReport _pnlLogicReport = null;

        public FrmReportMain(IApp app, DockPanel drcpanel)
        {
            InitializeComponent();

            // Registering here lets other code reach this form through the app.
            app.ReportMain = this;

            btnBack.Visible = false;

            _pnlLogicReport = new PnlLogicReport(app
                , drcpanel);

            // The panel sits at column 1, row 0, beside the back button in column 0.
            tableLayoutPanel1.Controls.Add(_pnlLogicReport, 1, 0);
            _pnlLogicReport.Dock = DockStyle.Fill;

        }

        #region Back
        private void btnBack_Click(object sender, EventArgs e)
        {
            // While the network is delayed or disconnected, only a message is shown and nothing
            // changes.
            if(PersistentNetwork.DelayOrDisconnected)
            {
                XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.DELAY_OR_DISCONNECT));
                return;
            }
            btnBack.Visible = false;
            Text = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.REPORT);

            if (tableLayoutPanel1 == null) return;
            // The controls are copied to an array first, because removing them while iterating the
            // live collection would change it mid-loop.
            var controls = new Control[tableLayoutPanel1.Controls.Count];
            tableLayoutPanel1.Controls.CopyTo(controls, 0);
            foreach (var control in controls)
            {
                if (control == null) continue;
                // Controls are kept by matching Name, so only the back button and the logic report
                // panel survive.
                if (((Control)control).Name.Equals(btnBack.Name) || ((Control)control).Name.Equals(_pnlLogicReport.Name))
                    continue;

                tableLayoutPanel1.Controls.Remove((Control)control);
            }
        }
        #endregion
    }

    public class CellPoint {
        public CellPoint(int row, int column) {
            this.Row = row;
            this.Column = column;
        }

        private int _row;
        public int Row {
            get { return _row; }
            set { _row = value; }
        }

        private int _column;
        public int Column {
            get { return _column; }
            set { _column = value; }
        }
    }
}
