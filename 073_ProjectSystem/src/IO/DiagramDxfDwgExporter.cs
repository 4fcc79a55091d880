using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;

using ZenbeNex;
// using Lemonade.Utility.Models; (no file declares this namespace)

using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.IO;
// using CircuitDesignPackage.Interface; (no file declares this namespace)

namespace ProjectSystem.IO
{
    /// <summary>
    /// Runs as a BackgroundWorker DoWork handler and reports progress, status and counts while
    /// writing one DXF file per diagram.
    /// </summary>
    public class DiagramDxfDwgExporter : IDataIO
    {
        private int _currentWriteDiagramNumber;
        private int _numOfDiagrams;
        private IOStatus _status;
        private List<ICircuitDesign> _diagrams;

        private string _path;

        public DiagramDxfDwgExporter(List<ICircuitDesign> diagrams, string path)
        {
            _diagrams = diagrams;
            _path = path;
        }
        
        /// <summary>
        /// 선택된 design(diagram)들의 Cad 정보를 Cad File로 저장한다.
        /// </summary>
        public void Work(object sender, DoWorkEventArgs e)
        {
            // An empty or missing list cancels the work rather than reporting an immediate finish.
            if (_diagrams == null || _diagrams.Count == 0) 
            {
                e.Cancel = true;
                return;
            }

            _numOfDiagrams = _diagrams.Count;
            // Per-diagram step in percent, truncated: 3 diagrams give 33 each, so the last one is
            // forced to 100 below.
            int progress = (int)(1.0 / _numOfDiagrams * 100.0);
            int progressValue = 0;

            _status = IOStatus.CadFileExportStart;

            BackgroundWorker bw = sender as BackgroundWorker;
            if (bw != null)
            {
                bw.ReportProgress(progressValue);
                // Short pause after the start report, presumably so the progress display can show
                // the start state.
                Thread.Sleep(500);
            }

            ExportToCadFile cadExporter = new ExportToCadFile();

            foreach (ICircuitDesign design in _diagrams)
            {
                // The counter advances even for null or presentor-less designs that are skipped,
                // so WorkingNumber counts visited entries, not written files.
                _currentWriteDiagramNumber++;
                _status = IOStatus.DiagramWrite;
                
                if (design == null) continue;

                CadControl control = design.Presentor as CadControl;
                if (control == null) continue;

                // Images are set on the design before the CAD export so the exported drawing
                // contains them.
                IOHelper.SetImages(design);
                // The file name is the design name plus ".dxf"; designs sharing a name write to
                // the same file.
                cadExporter.Excute(control, _path, design.Name + ".dxf");

                _status = IOStatus.DiagramWriteFinished;
                progressValue += progress;

                if (bw != null)
                {
                    if (_currentWriteDiagramNumber == _numOfDiagrams)
                        bw.ReportProgress(100);
                    else
                        bw.ReportProgress(progressValue);
                }

                // Cancellation is checked only after a diagram finishes, so the current file is
                // always completed first.
                if (Cancel(bw, e))
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Covers cases where skipped diagrams kept the reported value below 100.
            if (bw != null && progressValue < 100) bw.ReportProgress(100);
            return;
        }

        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                Thread.Sleep(1200);
                e.Cancel = true;
                return true;
            }
            else
            {
                return false;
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
    }
}
