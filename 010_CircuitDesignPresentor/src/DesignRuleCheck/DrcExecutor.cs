/*
 * Runs the design rule checks on a background worker and then shows their results in a docked
 * output panel. Do builds the set of checkers from the document and the check map, runs each one
 * against a shared result and progress counter, then keeps the result and detail maps and sorts
 * every detail list by object name. Create must follow Do, because it hands those stored maps to a
 * new FrmDrcOutput placed in the dock panel. Link requests raised by that form are passed on to
 * the application to show the matching objects.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Check;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.DesignRuleCheck
{
    public class DrcExecutor : AboveReport
    {
        #region *** 멤버변수 ***
        private IApp _app;
        private DockPanel _drcDock;

        /// <summary>
        /// Check types to run, keyed by result type; it is passed both to DrcFilter and to every
        /// checker's Do.
        /// </summary>
        private Dictionary<DrcResultType, List<string>> _checkMap;
        /// <summary>
        /// Filled by Do and read by Create; it stays null until Do has run.
        /// </summary>
        private Dictionary<DrcResultType, List<DrcResultInfo>> _resultMap;
        private Dictionary<string, List<DrcDetailInfo>> _detailResultMap;
        #endregion

        #region *** 생성자 ***
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="checkMap"></param>
        /// <param name="dp"></param>
        /// <param name="app"></param>
        public DrcExecutor(DrcDocument doc, Dictionary<DrcResultType, List<string>> checkMap, DockPanel dp, IApp app)
            : base(doc)
        {
            _app = app;
            _drcDock = dp;
            _checkMap = checkMap;
        }
        #endregion

        #region *** 함수 ***
        /// <summary>
        /// 실행
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            // Worker and Progress belong to the base type and are shared with the checkers;
            // progress restarts at 0 on each run.
            var worker = sender as BackgroundWorker;
            Worker = worker;
            Progress = 0;
            // The filter picks the checkers to run for the checks in the map, and every checker
            // writes into the DrcResult it returns.
            DrcFilter drcFilter = new DrcFilter(_drcDoc);
            DrcResult drcResult = drcFilter.Filter(_checkMap);

            foreach (Checker checker in drcResult.Checkers)
            {
                // The library delegate is set before each checker runs, so the checker can call
                // MostRecentBasicData during its own Do.
                checker._bringLibraryDelegate = new Checker.BringLibrary(MostRecentBasicData);
                // Progress is passed by ref, so each checker carries on from the value the
                // previous one left.
                checker.Do(Worker, ref Progress, drcResult, _checkMap);
            }
            // The maps are taken only after all checkers have finished, so Create sees the
            // complete results.
            _resultMap = drcResult.ResultMap;
            _detailResultMap = drcResult.DetailResultMap;

            if (_detailResultMap != null)
            {
                foreach (string key in _detailResultMap.Keys)
                {
                    List<DrcDetailInfo> ls = _detailResultMap[key];
                    // A key with a null list is skipped instead of sorted.
                    if (ls == null)
                    {
                        continue;
                    }
                    // Sorts each list in place by ObjectName with LogicalComparer, which sets the
                    // row order the output grid later receives.
                    ls.Sort(delegate(DrcDetailInfo ddi1, DrcDetailInfo ddi2) { return CircuitDesignPackage.Data.LogicalComparer.StringCompare(ddi1.ObjectName, ddi2.ObjectName); });
                }
            }
            // Reports 100 at the end, whatever value the checkers left in Progress.
            worker.ReportProgress(100);

            string result = string.Empty;
            return result;
        }

        /// <summary>
        /// 생성
        /// </summary>
        /// <returns></returns>
        public override XtraUserControl Create()
        {
            // With no dock panel or no document, nothing in the UI is touched.
            if (_drcDock == null)
                return null;

            if (_drcDoc == null)
                return null;

            _drcDock.ControlContainer.Visible = true;

            List<string> designs = new List<string>(_drcDoc.DesignMap.Keys);
            FrmDrcOutput fdo = new FrmDrcOutput(designs) { Dock = DockStyle.Fill };
            // The first ControlContainer of the dock is cleared, so only the newest output form is
            // held in it.
            var cc = _drcDock.Controls.OfType<ControlContainer>().FirstOrDefault();
            cc.Controls.Clear();
            cc.Controls.Add(fdo);
            // The grid gets the maps stored by Do; when Do has not run, both are null.
            fdo.SetGrid(_resultMap, _detailResultMap);

            // Show is called only when the panel is hidden, so a panel that is already visible
            // keeps its state.
            if (_drcDock.Visibility == DockVisibility.Hidden)
            {
                _drcDock.Show();
            }
            _drcDock.Text = _app.Localizer.GetCaption(MenuStrings.MHDR_DESIGN_RULE_CHECK) + " [" + _drcDoc.ProjectName + "]";
            _drcDock.Refresh();
            // Each Create builds a new form, so these handlers are attached once per form.
            fdo.ShowLinkData += new FrmDrcOutput.ShowObjHandler(fdo_ShowLinkData);
            fdo.ShowDetailLinkData += new FrmDrcOutput.ShowSchmHandler(fdo_ShowDetailLinkData);
            // Returns null on every path; the form lives inside the dock panel and is not
            // returned.
            return null;
        }
        #endregion

        public override void CreateCustom(List<XtraUserControl> ucs)
        {
        }
        #region Event
        private void _drcDock_ClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// The single object id is wrapped in a list and the entity type is passed as an int; the
        /// three false flags go through unchanged.
        /// </summary>
        private void fdo_ShowLinkData(string designId, string objId, CircuitDesignPackage.EntityType cet)
        {
            _app.ShowLinkData(designId, new List<string>() { objId }, (int)cet, false, false, false);
        }

        private void fdo_ShowDetailLinkData(string designId, string schmId, CircuitDesignPackage.EntityType cet)
        {
            // Same forwarding as fdo_ShowDetailLinkData's sibling above, but by schematic id
            // through ShowLinkDataUsingSchmIds.
            _app.ShowLinkDataUsingSchmIds(designId, new List<string>() { schmId }, (int)cet);
        }
        #endregion
    }
}
