/*
 * Exports a project to a zip archive on a BackgroundWorker. The project document and each design
 * are serialized to JSON bytes and written as files into a temporary folder next to the target
 * file. Those files are zipped in sorted order to the target path, and then the folder is deleted.
 * Status, Totals and WorkingNumber report progress while Work runs: 0, then 1, then a share per
 * design, 99 after zipping and 100 after cleanup. A pending cancellation is checked after the
 * project write, after each design and after zipping, and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using AccessConfigService;
using Ionic.Zip;

namespace ProjectSystem.IO
{
    public class CircuitProjectExporter : IDataIO
    {
        #region 생성자

        public CircuitProjectExporter(AboveApp app, ProjectDB project, string withFullPathFileName)
        {
            _app = app;
            _project = project;
            _fileName = withFullPathFileName;
            _currentWriteDesignNumber = 0;
        }
        #endregion

        private readonly AboveApp _app;
        private readonly ProjectDB _project;

        /// <summary>
        /// The project entry is written as "$$Project$$.prj" and designs as "$1.dgn", "$2.dgn" and
        /// so on, in export order.
        /// </summary>
        public const string ProjectIdentifier = "$$Project$$";
        public const string Extension = "cpf";
        public const string ProjectExtension = "prj";
        public const string DesignExtension = "dgn";
        public const string Dot = ".";
        /// <summary>
        /// Full path of the target archive. Its parent directory also hosts the temporary folder.
        /// </summary>
        private readonly string _fileName = "";
        /// <summary>
        /// Empty until Work creates the temporary folder. Rollback and Cancel both act on this
        /// path.
        /// </summary>
        private string _dirPath = "";

        private IOStatus _status;
        private int _numOfDesigns;
        private int _currentWriteDesignNumber;

        #region IDataIO 멤버

        public void Work(object sender, DoWorkEventArgs e)
        {


            BackgroundWorker bw = sender as BackgroundWorker;
            int beforeProgress = 0;
            _status = IOStatus.ConvertingStart;

            if (bw != null) bw.ReportProgress(beforeProgress);

            // The id is captured up front and later used to query the project's designs from the
            // server.
            string originalProjectId = _project.Id;

            FileProjectMem projectM = GetProjectMem(_project, _project.Id);
            if (projectM == null)
            {
                // Failing to load or serialize the project cancels before any folder is created.
                e.Cancel = true;
                return;
            }
            byte[] projectBlob = IOHelper.SzJsonAndToBytes(_app, projectM, "프로젝트 도큐먼트 저장 실패!");
            if (projectBlob == null)
            {
                e.Cancel = true;
                return;
            }
            _dirPath = CreateTempDirectory(_project.Name);

            WriteProject(ref projectBlob, _dirPath);
            // Dropping the reference lets the project byte array be reclaimed before the designs
            // are serialized.
            projectBlob = null;

            beforeProgress = 1;
            _status = IOStatus.ConvertedProject;

            if (bw != null) bw.ReportProgress(beforeProgress);

            if (Cancel(bw, e)) return;

            string curX = AccessConfiguration.ActiveModule;
            // Designs are fetched from the database for the active module and domain. A null
            // result removes the temporary folder and cancels.
            Dictionary<string, DesignDB> dgnTemps = NetObjGetter.FindDocuments<DesignDB>(NetDataPkg.DatabaseNames.GetName(AccessConfiguration.Domain, curX), NetDataPkg.CollectionNames.Project, originalProjectId, "DesignDB");
            if (dgnTemps == null)
            {
                this.RemoveTempDirectory(bw, beforeProgress);
                e.Cancel = true;
                return;
            }
            _numOfDesigns = dgnTemps.Count;

            // Each design's share of 97 progress points, truncated. With 3 designs, 97/3 = 32.33
            // gives 32, so progress runs 1, 33, 65, 97. With more than 97 designs the share is 0
            // and progress stays at 1 until zipping. With no designs the loop never runs, so the
            // value goes unused.
            int gubGan = (int)((1d / _numOfDesigns) * 97d);

            byte[] dgnBlob;

            foreach (var dgnTemp in dgnTemps.Values)
            {
                // Counting is 1-based. The same number names the design file and feeds
                // WorkingNumber.
                ++_currentWriteDesignNumber;
                _status = IOStatus.ConvertingDesignN;

                if (bw != null) bw.ReportProgress(beforeProgress);

                dgnBlob = GetDesignBlob(dgnTemp);
                if (dgnBlob == null)
                {
                    // A design that fails to serialize aborts the whole export and deletes the
                    // files already written.
                    RemoveTempDirectory(bw, beforeProgress);
                    e.Cancel = true;
                    return;
                }
                WriteDesign(ref dgnBlob, _currentWriteDesignNumber, _dirPath);
                dgnBlob = null;
                _status = IOStatus.ConvertedDesignN;
                beforeProgress += gubGan;

                if (bw != null) bw.ReportProgress(beforeProgress);
                if (Cancel(bw, e)) return;
            }

            beforeProgress = ZipAll(bw, beforeProgress);

            if (Cancel(bw, e)) return;

            // On success the temporary folder is removed only after the archive has been saved.
            this.RemoveTempDirectory(bw, beforeProgress);
        }

        public bool Rollback()
        {
            // Returns false only when Work never got as far as creating the temporary folder.
            if (!String.IsNullOrEmpty(this._dirPath))
            {
                Directory.Delete(this._dirPath, true);
                return true;
            }
            else
                return false;
        }

        public Object RollbackFault { get { return null; } }

        public void AfterCompleteWork()
        {
        }
        #endregion

        #region IDataIO 속성

        public IOStatus Status
        {
            get { return _status; }
        }

        public int Totals
        {
            get { return _numOfDesigns; }
        }

        public int WorkingNumber
        {
            get { return _currentWriteDesignNumber; }
        }


        private void WriteProject(ref byte[] blob, string dirPath)
        {
            var dirPathX = dirPath + "\\" + ProjectIdentifier + Dot + ProjectExtension;

            // FileMode.CreateNew throws IOException if the file already exists. The folder is
            // freshly created, so each name is new.
            using (var fs = new FileStream(dirPathX, FileMode.CreateNew))
            {
                fs.Write(blob, 0, blob.Length);
            }
        }

        private void WriteDesign(ref byte[] blob, int orderNumber, string dirPath)
        {
            string dirPathX = dirPath + "\\" + "$" + orderNumber.ToString() + Dot + DesignExtension;

            using (var fs = new FileStream(dirPathX, FileMode.CreateNew))
            {
                fs.Write(blob, 0, blob.Length);
            }
        }

        /// <summary>
        /// If "Proj" already exists beside the target, tries "Proj0", "Proj1" and so on until a
        /// free name is found.
        /// </summary>
        private string CreateTempDirectory(string projectName)
        {
            var parentPath = Directory.GetParent(_fileName).FullName;
            parentPath = parentPath + "\\" + projectName;

            if (!Directory.Exists(parentPath))
            {
                Directory.CreateDirectory(parentPath);
                return parentPath;
            }
            else
            {
                return CreateTempDirectoryRecursive(parentPath, 0);
            }
        }

        /// <summary>
        /// Recursion depth grows by one for each existing folder with the same base name.
        /// </summary>
        private string CreateTempDirectoryRecursive(string dir, int sequence)
        {
            string newDir = dir + sequence.ToString();

            if (!Directory.Exists(newDir))
            {
                Directory.CreateDirectory(newDir);
                return newDir;
            }
            else
            {
                return CreateTempDirectoryRecursive(dir, ++sequence);
            }
        }

        private FileProjectMem GetProjectMem(ProjectDB project, String originalProjectId)
        {
            return NetObjGetter.GetProjectMem(project, originalProjectId, true, true);
        }

        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            // Reports 0 and pauses the worker thread for 1.2 seconds before marking the work
            // cancelled and deleting the folder.
            if (bw != null && bw.CancellationPending)
            {
                bw.ReportProgress(0);
                System.Threading.Thread.Sleep(1200);
                e.Cancel = true;

                if (Directory.Exists(_dirPath))
                {
                    Directory.Delete(_dirPath, true);
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        private byte[] GetDesignBlob(DesignDB dgn)
        {
            Design p = null;
            var diaM = NetObjGetter.GetDiagramMem(dgn, false, true, out p);
            // The design name is prefixed to the failure message passed to the serializer.
            return IOHelper.SzJsonAndToBytes(_app, diaM, dgn.Name + "디자인 도큐먼트 시리얼라이즈 실패!");
        }

        private int ZipAll(BackgroundWorker bw, int beforeProgress)
        {
            _status = IOStatus.Zipping;

            if (bw != null) bw.ReportProgress(beforeProgress);

            string[] files;
            List<string> f;

            using (var zip = new ZipFile())
            {
                files = Directory.GetFiles(_dirPath);
                f = files.ToList();
                // Directory.GetFiles guarantees no order, so the list is sorted. Sorting is by
                // string, so with ten or more designs "$10.dgn" sorts before "$2.dgn".
                f.Sort(); //매주 중요함. 묶을때는 제대로 됨. DB에 저장해도 문제되지 않다. 하지만 서버에서 묶어줄 때 주의해줘야 함!
                foreach (var file in f)
                {
                    zip.AddFile(file);
                }
                // The archive is written to the target path only after every file has been added.
                zip.Save(_fileName);
            }

            beforeProgress = 99;
            _status = IOStatus.Zipped;

            if (bw != null) bw.ReportProgress(beforeProgress);
            return beforeProgress;
        }

        /// <summary>
        /// Reports the delete phase at the current progress value, then reports 100 once the folder
        /// is gone.
        /// </summary>
        private void RemoveTempDirectory(BackgroundWorker bw, int beforeProgress)
        {
            _status = IOStatus.DeleteTempDir;
            if (bw != null) bw.ReportProgress(beforeProgress);
            Directory.Delete(_dirPath, true);
            _status = IOStatus.DeletedTempDir;

            if (bw != null) bw.ReportProgress(100);
        }
        #endregion
    }
}
