/*
 * Loads every design of a project on a BackgroundWorker thread and keeps the resulting
 * CadControls, without writing any file. Work fetches and sorts the DesignDB records and installs
 * the cache managers on the project. For each diagram it then loads the diagram, sets its images,
 * refreshes it and stores its presentor in _cadConList. After Work, the caller reads the results
 * through CacheCadControls and ProjectSetting. Progress is 10 for the project plus a whole-number
 * share of 90 per diagram.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;

namespace ProjectSystem.IO
{
    // using Helpers; (no file declares this namespace)

    // 하나의 프로젝트를 읽어 와서 Render 시키는 쓰레드 프로젝트.
    public class CircuitProjectPrinter : IDataIO
    {
        private readonly AboveApp _app;
        private readonly string _projectId;
        private int _currentWriteDiagramNumber;
        private int _numOfDiagrams;
        private IOStatus _status;

        /// <summary>
        /// The list is created here, so CacheCadControls returns an empty list before Work runs.
        /// </summary>
        public CircuitProjectPrinter(AboveApp app, string projectId)
        {
            _app = app;
            _projectId = projectId;
            _currentWriteDiagramNumber = 0;

            _status = IOStatus.IsReadyToRender;

            _cadConList = new List<CadControl>();
        }

        /// <summary>
        /// Any null load cancels the whole run. Diagrams loaded before that stay in _cadConList.
        /// </summary>
        public void Work(Object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            string prjName = NetDataPkg.DatabaseNames.GetName(
                AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            Dictionary<string, DesignDB> dgnDocs =
                NetObjGetter.FindDocuments<DesignDB>(
                    prjName, NetDataPkg.CollectionNames.Project, _projectId, "DesignDB");

            if (dgnDocs.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            List<DesignDB> dgns = new List<DesignDB>(dgnDocs.Values);
            dgns.Sort(Compares.ByDiagramSequece);

            // The per-diagram step is truncated to an int. With 7 diagrams it is (int)(90/7) = 12,
            // so the loop would reach only 94; the last diagram therefore reports 100 directly.
            _numOfDiagrams = dgns.Count;

            // 90%는 각 도면 프로그래스 값으로 사용한다.
            int diagramClickAmount = (int)((1.0 / _numOfDiagrams) * 90);

            IProject pj = _app.ProjectTree.FindProject(_projectId);

            // Progress를 보고하기 위해 0~100 사이의 Percent를 사용한다.
            // 따라서, BackgroundWorker의 ReportProgress 함수에 Percent를 적당한 값으로 사용하면 된다.
            int currProgressPercent = (0);

            _status = IOStatus.IsLoadingProject;
            if (bw != null) bw.ReportProgress(currProgressPercent);

            var cpm = new CacheProjectManager(pj);

            if (pj == null)
            {
                e.Cancel = true;
                return;
            }

            pj.ClearModifiedShareEntityMgr();
            pj.ShareConnMgrFromMemory = cpm.ShareConnMgr;
            pj.ShareEntityMgrFromMemory = cpm.EntityMgr;
            pj.ObjectCreationMgrFromMemory = cpm.ObjectCreationMgr;

            // Captured for the ProjectSetting property. It remains null if Work stops before this
            // point.
            _prjSettings = pj.Setting;

            _status = IOStatus.IsLoadingProjectCompleted;
            currProgressPercent += 10;

            if (bw != null)
            {
                bw.ReportProgress(currProgressPercent);
                Thread.Sleep(500);
            }

            // One dictionary is handed to every loader and refresher in the loop, so they all see
            // the same Design collection.
            Dictionary<string, Design> dgnFExts = new Dictionary<string, Design>();

            foreach (var dgndb in dgns)
            {
                // Counted before loading, so WorkingNumber already includes the diagram in
                // progress.
                _currentWriteDiagramNumber++;

                _status = IOStatus.IsCreatingDiagrams;
                if (bw != null) bw.ReportProgress(currProgressPercent);

                var cad = new CadControl();
                // Will be removed by GC

                var loader = new DiagramMsgPackLoader(_app, dgndb, dgnFExts);
                ICircuitDesign icd = loader.LoadForPdf(cad);

                if (icd == null)
                {
                    e.Cancel = true;
                    return;
                }

                IOHelper.SetImages(icd);
                IOHelper.SetImagesForSymbol(icd);

                // The `as` cast stores null when the presentor is not a CadControl.
                _cadConList.Add(icd.Presentor as CadControl);

                icd.Project = pj;

                var rr = new CircuitDesignPresentor.Update.DiagramRefresher(icd, cpm, dgnFExts);
                rr.Refresh();

                _status = IOStatus.IsCreatingDiagramsCompleted;

                currProgressPercent += (Int32)diagramClickAmount;

                if (bw != null)
                {
                    if (_currentWriteDiagramNumber == _numOfDiagrams) bw.ReportProgress(100);
                    else bw.ReportProgress(currProgressPercent);
                }

                // A cancel leaves the controls loaded so far in the list.
                if (Cancel(bw, e))
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (currProgressPercent < 100) bw.ReportProgress(100);
        }

        // 쓰레드가 만든 캐드컨트롤 리스트를 Render화 하여 쓴다.
        List<ZenbeNex.CadControl> _cadConList;

        public List<CadControl> CacheCadControls
        {
            get
            {
                // A null list is replaced by a fresh empty one, so callers never get null.
                if (_cadConList == null) return new List<CadControl>();
                return _cadConList;
            }
        }

        /// <summary>
        /// Null until Work has found the project.
        /// </summary>
        private ProjectSetting _prjSettings;
        public ProjectSetting ProjectSetting
        {
            get { return _prjSettings; }
        }

        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                Thread.Sleep(1200);
                e.Cancel = true;

                return true;
            }

            return false;
        }

        #region Implements IOemitolor

        public bool Rollback()
        {
            return true;
        }

        public object RollbackFault
        {
            get { return null; }
        }

        public void AfterCompleteWork()
        {
        }

        public int Totals
        {
            get { return _numOfDiagrams; }
        }

        public int WorkingNumber
        {
            get { return _currentWriteDiagramNumber; }
        }

        public IOStatus Status
        {
            get { return _status; }
        }

        #endregion
    }
}
