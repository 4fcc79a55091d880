/*
 * Runs the selected design rule checks on a background worker and then presents their results in a
 * dock panel. Do asks DrcFilter for a DrcResult built from the check map. It runs every checker in
 * that result with one shared progress counter, keeps the two result maps and sorts each detail
 * list by object name. Create must come after Do: it places an FrmDrcOutput in the panel, hands it
 * those maps and forwards the form's link requests to the application.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Interfaces; (no file declares this namespace)
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.Report;
using AboveReport = CircuitDesignPresentor.Gui.Report.AboveReport; // the DRC base (CircuitDesignPackage.Report holds an older one)
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CircuitDesignPresentor.DesignRuleCheck
{

    public class DrcExecutor : AboveReport
    {
        private IApp _app;
        private DockPanel _drcDockPanel;
        /// <summary>
        /// Its keys choose which check categories DrcFilter adds, and the whole map is also passed
        /// to every checker.
        /// </summary>
        private Dictionary<DrcResultType, List<string>> _checkMap;
        private Dictionary<DrcResultType, List<DrcResultInfo>> _resultMap;
        private Dictionary<string, List<DrcDetailInfo>> _detailResultMap;

        public DrcExecutor(DrcDocument doc, Dictionary<DrcResultType, List<string>> checkMap, DockPanel dp, IApp app) : base(doc)
        {
            _app = app;
            _drcDockPanel = dp;
            _checkMap = checkMap;
        }

        public override string Do(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker bw = sender as BackgroundWorker;
            this.Worker = bw;
            // Worker and Progress are shared with the checkers; Progress goes by ref, so each
            // checker carries on from the value the previous one left.
            this.Progress = 0;

            DrcFilter filter = new DrcFilter(_drcDocument);
            DrcResult result = filter.Filter(_checkMap);

            foreach (var checker in result.Checkers)
            {
                checker.Do(Worker, ref Progress, result, _checkMap);
            }

            _resultMap = result.ResultMap;
            _detailResultMap = result.DetailResultMap;
            if (_detailResultMap != null)
            {
                foreach (var key in _detailResultMap.Keys)
                {
                    var finalCdrs = _detailResultMap[key];
                    // A key whose list is null is left as it is.
                    if (finalCdrs == null) continue;

                    finalCdrs.Sort((ddi1, ddi2) =>
                    {
                        return LogicalComparer.StringCompare(ddi1.ObjectName, ddi2.ObjectName);
                    });
                }
            }

            // A report at 100 is what makes FrmDrcProgress advance its overall bar by one step.
            bw.ReportProgress(100);

            // An empty return tells FrmDrcProgress that this report has nothing to add to its
            // failure list.
            string noData = string.Empty;

            return noData;
        }


        public override XtraUserControl Create()
        {

            if (_drcDockPanel == null) return null;
            if (_drcDocument == null) return null;

            _drcDockPanel.ControlContainer.Visible = true;
            List<string> designIds = new List<string>(_drcDocument.DesignMap.Keys);
            FrmDrcOutput fdo = new FrmDrcOutput(designIds);
            fdo.Dock = System.Windows.Forms.DockStyle.Fill;
            ControlContainer ctrlContainer = _drcDockPanel.Controls.OfType<ControlContainer>().FirstOrDefault();
            // Clearing first means a repeated run replaces the previous output instead of stacking
            // a second one.
            ctrlContainer.Controls.Clear();
            ctrlContainer.Controls.Add(fdo);
            // The maps are null until Do has run.
            fdo.SetGrid(_resultMap, _detailResultMap);

            if (_drcDockPanel.Visibility == DockVisibility.AutoHide)
            {
                _drcDockPanel.Show();
            }
            _drcDockPanel.Text = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.WarnMsg) + " [" + _drcDocument.ProjectName + "]";
            _drcDockPanel.Refresh();

            // Row link requests go back to the application, one by object id and one by schematic
            // id.
            fdo.ShowLinkData += fdo_ShowLinkData;
            fdo.ShowDetailLinkData += fdo_ShowDetailLinkData;

            return null;
        }

        public override void CreateCustom(List<XtraUserControl> ucs)
        {
        }


        private void _drcDock_ClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void fdo_ShowLinkData(string designId, string objId, EntityType cet)
        {
            _app.ShowLinkData(designId, new List<string> { objId }, (int)cet, false, false, false);
        }

        private void fdo_ShowDetailLinkData(string designId, string schmId, EntityType cet)
        {
            _app.ShowLinkDataUsingSchmIds(designId, new List<string> { schmId }, (int)cet);
        }
    }
}
