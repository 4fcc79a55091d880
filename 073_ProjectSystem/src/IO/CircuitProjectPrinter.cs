/*
 * Background job that loads every diagram of a project into its own CadControl and keeps those
 * controls for printing after the work ends. Work runs as a BackgroundWorker DoWork handler and
 * follows the same steps as the DXF exporter: fetch the diagram records, sort them by sequence and
 * share the CacheProjectManager's managers with the project. It then loads, attaches and refreshes
 * each diagram, but writes no files. The caller reads CacheCadControls and ProjectSetting once
 * Work is done. Status, progress and the Totals and WorkingNumber counters follow the same 10
 * percent setup plus equal-share scheme.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Update;
using ZenbeNex;

namespace ProjectSystem.IO
{
   public class CircuitProjectPrinter : IDataIO
    {
        private readonly AboveApp _app;
        private readonly string _projectId;
        private int _numOfDiagrams;
        private IOStatus _status;
        private int _currentWriteDiagramNumber;
        /// <summary>
        /// Holds one presentor per loaded diagram, in sort order. It is filled only by Work, so it
        /// stays empty until Work runs.
        /// </summary>
        private List<CadControl> _cadConList;

        /// <summary>
        /// Captured from the project during Work and null before then.
        /// </summary>
        private CircuitDesignPackage.Setting.ProjectSetting _prjSettings;
        
        public CircuitProjectPrinter(AboveApp app, string projectId)
        {
            _app = app;
            _projectId = projectId;
            _currentWriteDiagramNumber = 0;
            _status = IOStatus.IOnNothing;
            _cadConList = new List<CadControl>();
        }

        #region IDataIO 멤버

        public void Work( object sender, DoWorkEventArgs e )
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            Dictionary<string, DesignDB> diagrams = NetObjGetter.FindRelationDocuments<DesignDB>(NetDataPkg.Tables.Diagram, _projectId, "DesignDB", CommPackage.Apps.AboveProejctManagement.ToString());
            if (diagrams is null) { e.Cancel = true; return; }

            List<DesignDB> l = new List<DesignDB>(diagrams.Values);
            l.Sort(Compares.ByDiagramSequece);
            _numOfDiagrams = l.Count;

            // Each diagram gets an equal share of 90 percent, truncated. Example: 4 diagrams give
            // 22 each, so 10 + 88 reaches 98, and the last diagram reports 100 instead.
            int avgPercent = (int)((1.0 / _numOfDiagrams) * 90.0);

            IProject prj = _app.ProjectTree.FindProject(_projectId);
            int percent = 0;
            _status = IOStatus.LoadFromDBInit;
            if( bw != null ) bw.ReportProgress(percent);

            CacheProjectManager cacheManager = new CacheProjectManager(prj);
            if (prj is null) { e.Cancel = true; return; }
            // The project is switched to the cache manager's shared managers before any diagram
            // loads, so every DiagramRefresher sees the same in-memory state.
            prj.ClearModifiedShareEntityMgr();
            prj.ShareConnMgrFromMemory = cacheManager.ShareConnMgr;
            prj.ShareEntityMgrFromMemory = cacheManager.EntityMgr;
            prj.ObjectCreationMgrFromMemory = cacheManager.ObjectCreationMgr;


            // Taken after the shared managers are set, from the same project the diagrams are
            // attached to.
            _prjSettings = prj.Setting;

            _status = IOStatus.LoadFromDBSettings;
            percent += 10;
            if (bw != null)
            {
                bw.ReportProgress(percent);
                Thread.Sleep(500);
            }


            // Shared by every loader and refresher in the loop, so each Design document is fetched
            // at most once per DesignDB Id.
            Dictionary<string, Design> cacheDesign = new Dictionary<string, Design>();
            // CacheManager에서 넘어오는 설계내용을 감안하여 생성함.
            foreach( DesignDB dgnDB in l )
            {
                // Incremented before loading, so WorkingNumber names the diagram currently being
                // processed, counting from 1.
                ++_currentWriteDiagramNumber;
                _status = IOStatus.PrintLoaded;

                if( bw != null ) bw.ReportProgress(percent);

                ZenbeNex.CadControl c = new CadControl();
                DiagramMsgPackLoader loader = new DiagramMsgPackLoader(_app, dgnDB, cacheDesign);
                CircuitDesignPackage.Document.ICircuitDesign loadedDesign =
                    loader.LoadForPdf(c);
                
                // A load failure cancels the whole run. Controls already added stay in
                // _cadConList.
                if( loadedDesign is null) { e.Cancel = true; return; }
                // The presentor is stored before the refresh, but it is the same object that
                // Refresh then updates, so the list holds the refreshed drawing.
                _cadConList.Add(loadedDesign.Presentor as ZenbeNex.CadControl);
                loadedDesign.Project = prj;
                DiagramRefresher refresher = new CircuitDesignPresentor.Update.DiagramRefresher(loadedDesign, cacheManager, cacheDesign);
                refresher.Refresh();

                _status = IOStatus.PrintCompleted;
                percent += avgPercent;

                if( bw != null )
                {
                    if(_currentWriteDiagramNumber == _numOfDiagrams )
                        bw.ReportProgress(100);


                    else
                        bw.ReportProgress(percent); 
                }

                // On cancellation the list keeps the diagrams loaded so far.
                if (Cancel(bw, e)) { e.Cancel = true; return; }
            }

            if (percent < 100 && bw != null) bw.ReportProgress(100);
        }

        /// <summary>
        /// The constructor always sets _cadConList, so the fallback empty list is returned only if
        /// the field is later null. That fallback list is not stored.
        /// </summary>
        public List<CadControl> CacheCadControls
        {
            get {
                if (_cadConList is null) return new List<CadControl> (); 
                return _cadConList; 
            }
        }

        public CircuitDesignPackage.Setting.ProjectSetting ProjectSetting
        {
            get { return _prjSettings; }
        }


        /// <summary>
        /// Honors a pending cancel only after a 1.2-second pause, then marks the run as cancelled.
        /// </summary>
        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                Thread.Sleep(1200);
                e.Cancel = true;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Reports success without undoing anything. Loaded controls stay in the list.
        /// </summary>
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
