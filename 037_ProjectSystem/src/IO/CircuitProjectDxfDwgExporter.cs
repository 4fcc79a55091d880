/*
 * Exports every diagram of one project, looked up by id, as a separate DXF file in a target
 * folder, and runs as a BackgroundWorker DoWork handler. Work fetches the project's design records
 * and sorts them by diagram sequence. It points the in-memory project at the share managers of a
 * CacheProjectManager. For each design it then loads a fresh CadControl, refreshes it against
 * those managers, and writes it with ExportToCadFile. Progress reaches 10 after preparation and
 * then rises in equal shares of 90. Totals, WorkingNumber and Status read counters that only Work
 * updates.
 */
using System.Collections.Generic;
using System.ComponentModel;
// using CADvizorMongoRepository; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Update;
using CommPackage;
using DevExpress.XtraEditors;
using ZenbeNex;
using MongoDB.Driver;
using NetDataPkg;

namespace ProjectSystem.IO
{
    public class CircuitProjectDxfDwgExporter : IDataIO
    {
        private readonly AboveApp _app;
        private readonly string _projectId;
        private int _currentWriteDiagramNumber;
        private int _numOfDiagrams;
        private IOStatus _status;
        private string _path;

        public CircuitProjectDxfDwgExporter(AboveApp app, string projectId, string path)
        {
            _app = app;
            _projectId = projectId;
            _path = path;
            
        }
        
        public void Work(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;

            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.IM21.ToString());
            var designs = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.Drawing, _projectId, "DesignDB");
            var oderedByDiagramSequenceNumber = new List<DesignDB>(designs.Values);
            // Sorting fixes the order in which diagrams are written and counted; each file name
            // comes from the design name, not from its position.
            oderedByDiagramSequenceNumber.Sort(CircuitDesignPackage.Compares.ByDiagramSequece);

            _numOfDiagrams = oderedByDiagramSequenceNumber.Count;

            // Integer truncation of the share, e.g. 7 diagrams: (1/7)*90 = 12.86 becomes 12, so
            // progress runs 10, 22, 34 and so on.
            var eachProgressRatio = (int) ((1.0/ _numOfDiagrams) * 90);

            var project = _app.ProjectTree.FindProject(_projectId);

            var beforeProgress = 0;
            _status = IOStatus.CircuitProjectReadPrepare;
            bw?.ReportProgress(beforeProgress);

            var projMgr = new CacheProjectManager(project);

            // With no project in the tree nothing is written, and Status stays at
            // CircuitProjectReadPrepare.
            if (project == null)
            {
                e.Cancel = true;
            }
            else
            {
                project.ClearModifiedShareEntityMgr();
                project.ShareConnMgrFromMemory = projMgr.ShareConnMgr;
                project.ShareEntityMgrFromMemory = projMgr.EntityMgr;
                project.ObjectCreationMgrFromMemory = projMgr.ObjectCreationMgr;

                _status = IOStatus.CircuitProjectProjectFileReadEnd;

                beforeProgress += 10;
                if (bw != null)
                {
                    bw.ReportProgress(beforeProgress);
                    // Pauses the worker half a second after the first progress step.
                    System.Threading.Thread.Sleep(500);
                }

                // The same dictionary instance is handed to every loader and refresher in the
                // loop.
                var diums = new Dictionary<string, Design>();
                var excute = new ExportToCadFile();

                foreach (var dgn in oderedByDiagramSequenceNumber)
                {
                    _currentWriteDiagramNumber++;

                    _status = IOStatus.CircuitProjectDiagramReadStart;

                    if (bw != null)
                        bw.ReportProgress(beforeProgress);

                    var cad = new CadControl();
                    var diagLoader = new DiagramMsgPackLoader(_app, dgn, diums);
                    var id = diagLoader.LoadForPdf(cad);
                    // A diagram that fails to load cancels the whole export; DXF files already
                    // written for earlier diagrams stay on disk.
                    if (id == null)
                    {
                        e.Cancel = true;
                        return;
                    }

                    id.Project = project;
                    var  diaRefresher = new DiagramRefresher(id, projMgr, diums);
                    diaRefresher.Refresh();
                    IOHelper.SetImages(id);

                    // Designs with the same name produce the same file name.
                    excute.Excute(id.Presentor as CadControl, _path, dgn.Name+".dxf");
                    
                    _status = IOStatus.CircuitProjectDiagramReadEnd;

                    beforeProgress += eachProgressRatio;

                    if (bw != null)
                    {
                        // The last diagram reports 100 outright, because the truncated shares add
                        // up to less than 90, e.g. 10 + 7*12 = 94.
                        if (_currentWriteDiagramNumber == _numOfDiagrams)
                            bw.ReportProgress(100);
                        else
                            bw.ReportProgress(beforeProgress);
                    }


                    // Cancellation is only checked between diagrams, so a diagram that has started
                    // is always written.
                    if (Cancel(bw,e))
                    {
                        e.Cancel = true;
                        return;
                    }

                }

                if (beforeProgress < 100)
                    bw.ReportProgress(100);
            }
        }

        /// <summary>
        /// Returns true when the worker has a pending cancel request, after a 1.2 second pause;
        /// with no worker it never cancels.
        /// </summary>
        private bool Cancel(BackgroundWorker bw,DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                System.Threading.Thread.Sleep(1200);
                e.Cancel = true;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Nothing is undone; written DXF files are left in place.
        /// </summary>
        public bool Rollback()
        {
            return true;
        }

        public object RollbackFault => null;

        public void AfterCompleteWork()
        {
        }

        /// <summary>
        /// Zero until Work has counted the designs.
        /// </summary>
        public int Totals => _numOfDiagrams;

        public int WorkingNumber => _currentWriteDiagramNumber;

        public IOStatus Status => _status;
    }
}
