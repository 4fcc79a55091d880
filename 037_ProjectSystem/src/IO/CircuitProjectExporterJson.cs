/*
 * Exports a whole project to one JSON file as a BackgroundWorker job through IDataIO. Work loads
 * the project, fetches every DesignDB for it from the database named by the configured domain and
 * module, converts each design to its memory form, then serializes all of it and writes the file.
 * Progress goes from 0 to 1 for the project, then grows by an equal share for each design, reaches
 * 99 after the write and 100 at the end. Cancellation is checked between stages, and a file
 * written in this run is deleted on cancel or on Rollback.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

using Microsoft.Win32;

// using Lemonade.Core.Exception; (no file declares this namespace)
// using Lemonade.Core.IO; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using MongoDB.Driver;
using CircuitDesignPresentor.IO;
using CircuitDesignPackage.Data;
// using Lemonade.Core.Logging; (no file declares this namespace)
// using CADvizorMongoRepository; (no file declares this namespace)

namespace ProjectSystem.IO
{
    public class CircuitProjectExporterJson : IDataIO
    {
        public const string Extension = "jcpf";
        private readonly string _fileName = "";     // 파일에 쓰여질 곳 Full-Path, Ex) C:/PDF/부품라이브러리.pdf
        private readonly AboveApp _app;
        private readonly ProjectDB _project;
        private IOStatus _status;

        /// <summary>
        /// Set only after the file has been written and closed, so cancelling or rolling back never
        /// deletes a file from earlier.
        /// </summary>
        private bool _write = false;      // 실패한 경우, 동일 파일에 대한 Export가 실패할 경우, 롤백을 위해서 사용된다.
        private int _numOfDiagrams = 0;     // 읽어야 할 설계 개수
        private int _currAddedDiagramNumber = 0; // 설계 읽어들일 시, 실제 읽은 설계 개수
        /// <summary> _fileName 은 Full Path 이여함. </summary>
        public CircuitProjectExporterJson(AboveApp app, ProjectDB project, string withFullPathFileName)
        {
            _app = app;
            _project = project;
            _fileName = withFullPathFileName;

            _currAddedDiagramNumber = 0;
        }

        public void Work(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            int progress = 0;
            _status = IOStatus.WorkStart;
            if (bw != null) bw.ReportProgress(progress);

            FileJsonProject fjp = new FileJsonProject();

            string originalProjectId = _project.Id;
            FileProjectMem diskProject = GetProjectMem(_project, _project.Id);

            // A missing project cancels the export before anything is written.
            if (diskProject == null)
            {
                e.Cancel = true;
                return;
            }
            fjp.Project = diskProject;

            progress = 1;
            _status = IOStatus.WriteProject;
            if (bw != null) bw.ReportProgress(progress);
            if (Cancel(bw, e)) return;



            // Designs

            string dbName = DatabaseNames.GetName(
                AccessConfigService.AccessConfiguration.Domain,
                AccessConfigService.AccessConfiguration.ActiveModule);

            Dictionary<string, DesignDB> dgns =
                NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.DoData, originalProjectId, "DesignDB");
            // A project with no designs is cancelled, which also rules out dividing by zero below.
            if (dgns.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            _numOfDiagrams = dgns.Count;
            // Truncated to an int; with 3 designs each adds 32, so design progress ends at 97.
            int DiagramProgressGap = (int)(1.0 / _numOfDiagrams * 97.0);
            foreach (DesignDB dgn in dgns.Values)
            {
                _currAddedDiagramNumber++;
                _status = IOStatus.WriteDesign;
                if (bw != null) bw.ReportProgress(progress);

                // One design that fails to convert cancels the whole export, and no file is
                // written.
                FileDiagramMem diagram = GetDesignMem(dgn);
                if (diagram == null)
                {
                    e.Cancel = true;
                    return;
                }
                fjp.Diagrams.Add(diagram);

                _status = IOStatus.WriteDesignEnd;
                progress += DiagramProgressGap;
                if (bw != null) bw.ReportProgress(progress);

                if (Cancel(bw, e)) return;
            }


            // Write to FIle
            progress = WriteAllJsonFile(bw, progress, fjp);
            if (Cancel(bw, e)) return;


            // 종료 Output
            if (bw != null) bw.ReportProgress(100);

        }

        /// <summary>
        /// Deletes the output only if this run wrote it.
        /// </summary>
        public bool Rollback()
        {
            if (_write && File.Exists(_fileName))
            {
                File.Delete(_fileName);
                return true;
            }
            return false;
        }

        public object RollbackFault { get { return null; } }

        public void AfterCompleteWork() { }


        public IOStatus Status { get { return _status; } }

        /// <summary>
        /// Stays 0 until the designs have been counted.
        /// </summary>
        public int Totals { get { return _numOfDiagrams; } }

        public int WorkingNumber { get { return _currAddedDiagramNumber; } }



        #region helpers
        private FileProjectMem GetProjectMem(ProjectDB project, string originalProjectId)
        {
            FileProjectMem diskProject = NetObjGetter.GetProjectMem(project, originalProjectId, true, true);
            return diskProject;
        }

        /// <summary>
        /// On a pending cancel, progress is reset to 0, a 1.2 second pause follows, the work is
        /// marked cancelled, and a file written in this run is deleted.
        /// </summary>
        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                bw.ReportProgress(0);
                Thread.Sleep(1200);
                e.Cancel = true;

                if (_write && File.Exists(_fileName))
                {
                    File.Delete(_fileName);
                }
                return true;
            }
            return false;
        }

        private FileDiagramMem GetDesignMem(DesignDB dgn)
        {
            Design design = null;
            FileDiagramMem diagram = NetObjGetter.GetDiagramMem(dgn, false, true, out design);
            return diagram;
        }        
        #endregion

        private int WriteAllJsonFile(BackgroundWorker bw, int beforeProgress, FileJsonProject fjp)
        {
            _status = IOStatus.WriteAllFileToJson;
            if (bw != null) bw.ReportProgress(beforeProgress);

            string szJson = IOHelper.SzJson(_app, fjp, "Fail to write json!");

            // Any existing file at the path is overwritten.
            StreamWriter sw = new StreamWriter(_fileName);
            sw.Write(szJson);
            sw.Close();
            _write = true;

            int progress = 99;
            _status = IOStatus.WriteAllFileToJsonEnd;
            if (bw != null) bw.ReportProgress(progress);

            return progress;
        }



    }
}
