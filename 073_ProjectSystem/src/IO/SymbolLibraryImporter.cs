/*
 * Imports a symbol library from a JSON file on a BackgroundWorker, following the IDataIO contract.
 * Work reads the file and the server's SymbolTree tree document and cancels if either is missing.
 * It then walks the file's diagrams, exposing progress through Status, WorkingNumber and Totals.
 * Rollback always reports success.
 */
#region Using Directives

using System.ComponentModel;
using System.Threading;
using AccessConfigService;
using CacheDB;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
// using Lemonade.Geometry; (no file declares this namespace)
using CommPackage;
using CircuitDesignPresentor.IO;
using NetDataPkg;

#endregion

namespace ProjectSystem.IO
{
    public class SymbolLibraryImporter : IDataIO
    {
        #region Constructor
        public const string Extension = "jcpf";
        private readonly AboveApp _app;
        private readonly string _path;
        private IOStatus _status;
        private int _numOfDiagrams;
        private int _currAddedDiagramNumber;

        public SymbolLibraryImporter(AboveApp app, string fullPath)
        {
            _app = app;
            _path = fullPath;

            _currAddedDiagramNumber = 0;
        }
        #endregion

        #region IDataIO 모함수 구현

        public void Work(object sender, DoWorkEventArgs e)
        {
            FileJsonSymbolProject project = IOHelper.DszJsonFromFile<FileJsonSymbolProject>(_app, _path, "Fail to read json!");
            CVTreeStructure baseCvt =
                NetObjGetter.FindDocument<CVTreeStructure>(
                    DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString()), CollectionNames.CVTreeStructure, "SymbolTree");

			if (project == null || baseCvt == null)
			{
				// Setting e.Cancel tells the BackgroundWorker the work ended without completing,
				// so callers can tell a cancelled run from a finished one.
				e.Cancel = true;
				return;
			}

			BackgroundWorker bw = sender as BackgroundWorker;

			_numOfDiagrams = project.Diagrams.Count;

			double progressResult = 0;
			// Each diagram's share of a 98-point progress range; for example, 4 diagrams give 24.5
			// each. With zero diagrams the double division gives infinity, but the loop body then
			// never runs.
			double weight = ((double)1 / (double)_numOfDiagrams) * (double)98;

			CVTreeStructure symbolTreeCvt = project.Cvt;
			foreach (FileSymbolDiagramMem fileDiagram in project.Diagrams)
			{
				// The counter is incremented before reporting, so WorkingNumber is 1-based for the
				// diagram in progress.
				_currAddedDiagramNumber++;
				_status = IOStatus.COMMIT_MEMORY;
				if (bw != null) bw.ReportProgress((int)progressResult);

				SymbolDocument symbol = fileDiagram.Document;

				byte[] bytes = fileDiagram.PackedGeometry;
			}
		}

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

		public IOStatus Status
		{
			get { return _status; }
		}

		public int Totals
		{
			get { return _numOfDiagrams; }
		}

		public int WorkingNumber
		{
			get { return _currAddedDiagramNumber; }
		}
		#endregion

		/// <summary>
		/// When cancellation is pending, it waits 100 ms, marks the event as cancelled and returns
		/// true so the caller can stop. Otherwise it returns false and changes nothing.
		/// </summary>
		private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
		{
			if (bw != null && bw.CancellationPending)
			{
				Thread.Sleep(100);
				e.Cancel = true;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns orgCvt unchanged on every path, including when either argument is null.
		/// </summary>
		private CVTreeStructure MergeCvt(CVTreeStructure orgCvt, CVTreeStructure newCvt)
		{
			if (orgCvt == null || newCvt == null) return orgCvt;
			
			return orgCvt;
		}


    }
}
