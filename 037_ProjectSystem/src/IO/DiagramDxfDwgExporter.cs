/*
 * Writes each given diagram to its own DXF file, named after the diagram, in the folder _path, on
 * a BackgroundWorker thread. Null diagrams and diagrams whose presentor is not a CadControl are
 * skipped but still counted. Images are set on each diagram before ExportToCadFile writes it.
 * Progress advances by a whole-number share of 100 per written diagram.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

using ZenbeNex;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;

namespace ProjectSystem.IO
{
    // Diagram을 DXF로 저장한다.
    public class DiagramDxfDwgExporter : IDataIO
    {
        private int _currentWriteDiagramNumber;
        private int _numOfDiagrams;
        private IOStatus _status;
        private List<ICircuitDesign> _diagrams;
        private string _path;

        /// <summary>
        /// _status keeps its default value until Work starts.
        /// </summary>
        public DiagramDxfDwgExporter(List<ICircuitDesign> diagrams, string path)
        {
            _diagrams = diagrams;
            _path = path;
        }

        public void Work(Object sender, DoWorkEventArgs e)
        {
            if (_diagrams == null || _diagrams.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            _numOfDiagrams = _diagrams.Count;

            // Truncated to an int. With 3 diagrams each step is 33, so the loop would reach 99;
            // the last diagram reports 100 directly.
            int diagramClickAmount = (int)((1.0 / _numOfDiagrams) * 100);

            int currProgressPercent = (0);

            _status = IOStatus.IsCreatingDiagrams;

            BackgroundWorker bw = sender as BackgroundWorker;

            if (bw != null)
            {
                bw.ReportProgress(currProgressPercent);
                Thread.Sleep(500);
            }

            var ett = new ExportToCadFile();

            foreach (ICircuitDesign icd in _diagrams)
            {
                // Counted before the skip checks, so skipped diagrams still count toward
                // WorkingNumber and toward the last-item test. They add no progress, and the
                // cancel check is not reached for them.
                _currentWriteDiagramNumber++;
                _status = IOStatus.IsRenderingDiagrams;
                if (icd == null)
                {
                    continue;
                }

                var cad = icd.Presentor as CadControl;
                if (cad == null)
                {
                    continue;
                }

                IOHelper.SetImages(icd);
                // The file name comes only from the diagram's name, so diagrams with equal names
                // write to the same file name in _path.
                ett.Excute(cad, _path, icd.Name + ".dxf");

                _status = IOStatus.IsRenderingDiagramsCompleted;

                currProgressPercent += (Int32)diagramClickAmount;

                if (bw != null)
                {
                    if (_currentWriteDiagramNumber == _numOfDiagrams) bw.ReportProgress(100);
                    else bw.ReportProgress(currProgressPercent);
                }

                // Files already written stay on disk after a cancel.
                if (Cancel(bw, e))
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (currProgressPercent < 100) bw.ReportProgress(100);
        }

        private  bool Cancel(System.ComponentModel.BackgroundWorker bw, System.ComponentModel.DoWorkEventArgs e)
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
