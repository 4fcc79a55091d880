/*
 * Background job that writes each diagram of a project to its own DXF file in a target folder.
 * Work runs as a BackgroundWorker DoWork handler. It fetches the project's diagram records, sorts
 * them by sequence and points the project at in-memory shared managers from a CacheProjectManager.
 * Then, for each diagram, it loads it into a new CadControl, refreshes it against the cache, sets
 * images and exports it. Status, progress and the counters read through Totals and WorkingNumber
 * advance as it goes, and cancellation is checked after each diagram.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using ZenbeNex;

namespace ProjectSystem.IO
{
    public class CircuitProjectDxfDwgExporter : IDataIO
    {
        private readonly AboveApp _app;
        private readonly string _projectId;
        private int _numOfDiagrams;
        private IOStatus _status;
        private string _path;
        /// <summary>
        /// Incremented before each diagram is loaded, so WorkingNumber reports the 1-based number
        /// of the diagram in progress.
        /// </summary>
        private int _currentWriteDiagramNumber;

        public CircuitProjectDxfDwgExporter(AboveApp app, string projectId, string path)
        {
            _app = app;
            _projectId = projectId;
            _path = path;

        }

        #region IDataIO 멤버

        public void Work( object sender, DoWorkEventArgs e )
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            Dictionary<string, DesignDB> diagrams = NetObjGetter.FindRelationDocuments<DesignDB>(NetDataPkg.Tables.Diagram, _projectId, "DesignDB", CommPackage.Apps.AboveProejctManagement.ToString());
            // A failed lookup ends the job as cancelled before any progress is reported.
            if (diagrams is null) { e.Cancel = true; return; }

            List<DesignDB> l = new List<DesignDB>(diagrams.Values);
            l.Sort(Compares.ByDiagramSequece);
            _numOfDiagrams = l.Count;

            // The first 10 percent covers setup, and each diagram adds an equal share of the
            // remaining 90, truncated. Example: 3 diagrams give 30 each, so the total reaches 100.
            // 7 diagrams give 12 each, so the total reaches only 94, and the last-diagram check
            // below reports 100 instead.
            int avgPercent = (int)((1.0 / _numOfDiagrams) * 90.0);

            IProject prj = _app.ProjectTree.FindProject(_projectId);
            int percent = 0;
            _status = IOStatus.LoadFromDBInit;
            if( bw != null ) bw.ReportProgress(percent);

            CacheProjectManager cacheManager = new CacheProjectManager (prj);

            if (prj is null) { e.Cancel = true; return; }

            // Modified shared entities are cleared, and the project's shared connection, entity
            // and object-creation managers are replaced with the cache manager's. This way every
            // refresh in the loop works against the same in-memory state.
            prj.ClearModifiedShareEntityMgr();
            prj.ShareConnMgrFromMemory = cacheManager.ShareConnMgr;
            prj.ShareEntityMgrFromMemory = cacheManager.EntityMgr;
            prj.ObjectCreationMgrFromMemory = cacheManager.ObjectCreationMgr;

            _status = IOStatus.LoadFromDBSettings;
            percent += 10;
            if (bw != null)
            {
                bw.ReportProgress(percent);
                Thread.Sleep(500);
            }


            // One design cache is shared by all loaders in the loop, so each Design document is
            // fetched at most once per DesignDB Id.
            Dictionary<string, Design> cacheDesign = new Dictionary<string, Design> ();
            ExportToCadFile e2pdf = new ExportToCadFile ();
            foreach( DesignDB dgnDB in l )
            {
                ++_currentWriteDiagramNumber;
                _status = IOStatus.ExportToPdfLoaded;

                if (bw != null) bw.ReportProgress(percent);

                ZenbeNex.CadControl c = new CadControl();
                DiagramMsgPackLoader loader = new DiagramMsgPackLoader(_app, dgnDB, cacheDesign);
                CircuitDesignPackage.Document.ICircuitDesign loadedDesign = 
                    loader.LoadForPdf( c );
                
                // One diagram that fails to load cancels the whole job. Files already written stay
                // in place.
                if( loadedDesign is null) { e.Cancel = true; return; }
                loadedDesign.Project = prj;
                CircuitDesignPresentor.Update.DiagramRefresher refresher = new CircuitDesignPresentor.Update.DiagramRefresher(loadedDesign, cacheManager, cacheDesign);
                refresher.Refresh();

                IOHelper.SetImages(loadedDesign);

                // Each file is written into _path as the diagram record's name plus ".dxf". Two
                // records with the same name write to the same file name.
                e2pdf.Excute(loadedDesign.Presentor as CadControl, _path, dgnDB.Name + ".dxf");

                _status = IOStatus.ExportToPdfCompleted;
                percent += avgPercent;

                if (bw != null) { 
                    // The last diagram reports 100 directly, so truncated shares cannot leave the
                    // bar short.
                    if(_currentWriteDiagramNumber == _numOfDiagrams) 
                        bw.ReportProgress(100);
                    else
                        bw.ReportProgress(percent); 
                }
                if (Cancel(bw, e)) { e.Cancel = true; return; }
            }

            if (percent < 100 && bw != null) bw.ReportProgress(100);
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
        /// Reports success without doing anything, so files written before a failure are not
        /// removed.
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
