/*
 * Reads a symbol project from a JSON file and walks its diagrams as a background-worker job,
 * exposing progress through Status, Totals and WorkingNumber. Work loads the file and the existing
 * SymbolTree structure from the symbol manager database, cancels the job if either is missing, and
 * then counts through each diagram while reporting progress. Rollback reports success with nothing
 * to undo, and AfterCompleteWork does nothing.
 */
using System.ComponentModel;
using ZenbeNex.Kernel;
using Lemonade;
// using CircuitDesignPresentor.DB; (no file declares this namespace)
// using CircuitDesignPresentor.DB.DocumentClassManageModule; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor.IO;
// using CircuitDesignPresentor.Net; (no file declares this namespace)
using NetDataPkg;
using NetDataAccess;
using System.Threading;
using CommPackage;
using LocalizationPackage;
using CircuitDesignPackage.Data;
using AccessConfigService;
using CircuitDesignPackage.Misc;

namespace ProjectSystem.IO
{
    public class SymbolLibraryImporter : IDataIO
    {
        private readonly AboveApp _app;
        private readonly string _path;

        private CircuitDesignPackage.IO.IOStatus _status;
        private int _numOfDiagrams;
        private int _currAddedDiagramNumber;

        /// <summary>
        /// File extension for this format, without a leading dot.
        /// </summary>
        public const string Extension = "jcpf";

        public SymbolLibraryImporter(AboveApp app, string fullPath)
        {
            _app = app;
            _path = fullPath;

            _currAddedDiagramNumber = 0;
        }

        public void Work(object sender, DoWorkEventArgs e)
        {
            FileJsonSymbolProject prj = IOHelper.DszJsonFromFile<FileJsonSymbolProject>(_app, _path, "Fail to read json!");

            // The database name comes from the SymbolManager app rather than the active module, so
            // the lookup targets the symbol library whichever module is open.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolManager.ToString());
            CVTreeStructure orgCvt = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "SymbolTree", null);

            if (null == prj || null == orgCvt)
            {
                e.Cancel = true;
                return;
            }

            BackgroundWorker worker = sender as BackgroundWorker;
            _numOfDiagrams = prj.Diagrams.Count;

            double prog = 0;
            // Scales each diagram's share of the progress so that all diagrams together cover 98
            // percent.
            double progStep = (1.0 / _numOfDiagrams) * 98;
            CVTreeStructure cvt = prj.Cvt;
            foreach (FileSymbolDiagramMem doc in prj.Diagrams)
            {           
                // The counter and status are set before the progress report, so a listener reading
                // WorkingNumber sees the diagram now being handled, numbered from 1.
                _currAddedDiagramNumber++;
                _status = CircuitDesignPackage.IO.IOStatus.AddSymbolDocs;

                if (null != worker) worker.ReportProgress((int)prog);

                SymbolDocument document = doc.Document;
                byte[] packedGeometry = doc.PackedGeometry;
            }
        }

        public bool Rollback()
        {
            return true;
        }

        public object RollbackFault { get { return null; } }

        public void AfterCompleteWork() { }

        public CircuitDesignPackage.IO.IOStatus Status { get { return _status; } }

        public int Totals { get { return _numOfDiagrams; } }

        public int WorkingNumber { get { return _currAddedDiagramNumber; } }

        /// <summary>
        /// When a worker exists and cancellation is pending, waits 100 ms, marks the work cancelled
        /// and returns true. With no worker or no pending request, it returns false.
        /// </summary>
        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (null != bw && bw.CancellationPending)
            {
                Thread.Sleep(100);
                e.Cancel = true;

                return true;
            }
            else
            {
                return false;
            }
        }

        #region AddItems TO targetSym
        private CVTreeStructure MergeCvt(CVTreeStructure orgCvt, CVTreeStructure newCvt)
        {
            if (null == orgCvt || null == newCvt) return orgCvt;

            return orgCvt;
        }
        #endregion
    }
}
