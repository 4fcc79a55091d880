/*
 * Runs a design rule check in a background worker and shows the results in a docked output panel.
 * Do filters the requested checks for the project and designs into a set of checkers, runs each
 * one in turn with a shared progress counter, and keeps the resulting map. Create must run after
 * Do, because it fills the output grid from that map.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using DevExpress.XtraEditors;
using CircuitDesignPackage.Document;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Lemonade.Mathmatics;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using CircuitDesignPackage.Manager;
using DevExpress.XtraBars.Docking;
using CircuitDesignPresentor.DesignRuleCheck.Check;
using DialogUI;
using Localization;
using System.ComponentModel;
using CircuitDesignPackage.Report;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    public class DrcGen : AboveReport
    {
        public DrcGen(string prjId, List<string> dgnIds, Dictionary<DrcResultType, List<string>> checkMap, DockPanel dp, IApp app)
            : base(null)
        {
            _prjId = prjId;
            _designIds = dgnIds;
            _checkMap = checkMap;
            _drcDock = dp;
            _app = app;
        }
        
        private string _prjId;
        private List<string> _designIds;
        private DockPanel _drcDock;
        private IApp _app;
        private Dictionary<DrcResultType, List<string>> _checkMap;
        private Dictionary<DrcResultType, List<DrcResultInfo>> _resultMap;

        public override string Do(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            _bw = bw;
            _progress = 0;
            // The filter and every checker take _progress by ref, so progress accumulates across
            // them in checker order.
            var df = new DrcFilter(_bw, ref _progress, _prjId, _designIds);
            var drcResult = df.Filter(_checkMap);

            foreach (Checker checker in drcResult.Checkers)
            {
                checker.Do(_bw, ref _progress, drcResult, _checkMap);
            }
            _resultMap = drcResult.ResultMap;
            // Report the finish message
            bw.ReportProgress(100);
            //  Return the result message for this operation
            return string.Empty;
        }

        public override XtraUserControl Create()
        {
            _drcDock.ControlContainer.Visible = true;

            var fdo = new FrmDrcOutput(_designIds)
            {
                Dock = DockStyle.Fill
            };

            var cc = _drcDock.Controls.OfType<ControlContainer>().FirstOrDefault();
            // A hidden dock or an empty container receives the new output form. Otherwise the form
            // already shown is reused and only its grid is refreshed.
            if (_drcDock.Visibility == DockVisibility.Hidden || cc.Controls.Count == 0)
            {
                cc.Controls.Clear();
                cc.Controls.Add(fdo);
                if (_drcDock != null)
                {
                    _drcDock.Refresh();
                    _drcDock.Show();
                }
                fdo.SetGrid(_resultMap);
            }
            else
            {
                // If the existing control is not an output form, nothing is updated.
                var f = cc.Controls[0] as FrmDrcOutput;
                if (f == null)
                    return null;

                f.SetGrid(_resultMap);
            }

            fdo.ShowLinkData += fdo_ShowLinkData;
            // Create returns null on every path; the panel is placed in the dock directly.
            return null;
        }

        /// <summary>
        /// Forwards a clicked result to the app as a one-item id list, with the entity type passed
        /// as an int.
        /// </summary>
        void fdo_ShowLinkData(string designId, string objId, EntityType cet)
        {
            _app.ShowLinkData(designId, new List<string>() { objId }, (int)cet, false);
        }
    }
}
