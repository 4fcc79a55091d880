/*
 * Exports one design, looked up by id in the active module's Designs table, to a zip file at the
 * given path that holds a single entry named after the design. Work is a BackgroundWorker DoWork
 * handler: it reports progress of 0, 25, 75 and 100 and moves WorkingNumber from 1 to 3, matching
 * Totals. A missing design or an empty blob sets e.Cancel and stops before any file is written.
 */
using System.ComponentModel;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor.Network;
using Ionic.Zip;
using NetDataPkg;
using CircuitDesignPresentor.IO;
using AccessConfigService;

namespace ProjectSystem.IO
{
    public class DrawingExporter : IDataIO
    {
        public const string DrawingExtension = "zdf";
        public const string Dot = ".";
        private readonly AboveApp _app;
        private readonly string _id;
        private readonly string _path;
        private IOStatus _status;

        #region IDataIO Members

        public DrawingExporter(AboveApp app, string id, string path)
        {
            _app = app;
            _id = id;
            _path = path;
        }

        /// <summary>
        /// Three steps in all (lookup, serialization and saving), counted by _currWorkings, which
        /// starts at 1.
        /// </summary>
        private int _totals = 3;
        private int _currWorkings = 1;
        public void Work(object sender, DoWorkEventArgs e)
        {
            var bgworker = sender as BackgroundWorker;
            var activeModule = AccessConfiguration.ActiveModule;
            int progress = 0;
            this._status = IOStatus.Setup;
            if (bgworker != null) bgworker.ReportProgress(progress);

            DesignDB dgn = NetObjGetter.FindOneDocument<DesignDB>(Tables.Designs, _id, activeModule);

            if (dgn == null) { e.Cancel = true; return; }
            this._status = IOStatus.Work;
            // Progress runs 0, then 25 after the lookup, 75 after serialization and 100 after the
            // zip is saved.
            progress += 25;
            if (bgworker != null) bgworker.ReportProgress(progress);
            _currWorkings++;

            var blob = GetDesignBlob(dgn);

            if (blob == null || blob.Length == 0)
            {
                e.Cancel = true; return;
            }

            progress += 50;
            if (bgworker != null) bgworker.ReportProgress(progress);
            _currWorkings++;

            using (ZipFile zip = new ZipFile())
            {
                // The zip holds one entry whose name is the design's name and whose content is the
                // serialized bytes.
                zip.AddEntry(dgn.Name, blob);
                zip.Save(this._path);
            }

            bgworker.ReportProgress(100);

        }

        /// <summary>
        /// Nothing is written until the final save, so there is nothing to undo and rollback
        /// reports success.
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
            get { return _totals; }
        }

        public int WorkingNumber
        {
            get { return _currWorkings; }
        }

        public IOStatus Status
        {
            get { return _status; }
        }
        #endregion
        #region private method
        private byte[] GetDesignBlob(DesignDB dgn)
        {
            Design design = null;
            FileDiagramMem fdmem = NetObjGetter.GetDiagramMem(dgn, false, true, ref design);
            // If either the diagram memory or the design comes back null there is nothing to
            // serialize, so null is returned and Work cancels.
            if (fdmem == null || design == null) return null;

            byte[] result = IOHelper.SzJsonAndToBytes(
                    _app, fdmem, dgn.Name + "디자인 도큐먼트 시리얼라이즈 실패!"
                );

            return result;
        }
        #endregion
    }
}
