/*
 * Packs symbol diagrams from a tree into one JSON file at _path. Work takes the nodes at level 2
 * of the CVTreeStructure. For each one it fetches the SymbolDocument and its figure container from
 * the PLC database, serializes and zips the geometry, and adds it to a FileJsonSymbolProject while
 * gathering its library ids. It then loads the SymbolManagers for those ids and writes the whole
 * object as JSON. _write records that the file exists, so Rollback and Cancel can delete it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

using ZenbeNex;
using Newtonsoft.Json;

using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Misc;

using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using NetDataPkg;
using CommPackage;

namespace ProjectSystem.IO
{
    // Msg파일 포맷으로 저장한다.
    public class SymbolLibraryExporter : IDataIO
    {
        /// <summary>
        /// The extension for this format. Work writes to _path exactly as given and does not add
        /// it.
        /// </summary>
        public const string Extension = "jcpf";

        private readonly AboveApp _app;
        private readonly CVTreeStructure _cvt;
        private readonly string _path;

        /// <summary>
        /// Set only after the JSON file is closed. Rollback and Cancel delete the file only when it
        /// is true.
        /// </summary>
        private bool _write = false;

        private IOStatus _status;
        private int _numOfDiagrams;
        private int _currAddedDiagramNumber;

        public SymbolLibraryExporter(AboveApp app, CVTreeStructure cvt, string fullPath)
        {
            _app = app;
            _cvt = cvt;
            _path = fullPath;
            _currAddedDiagramNumber = 0;
        }

        public void Work(object sender, DoWorkEventArgs e)
        {
            if (_cvt == null)
            {
                e.Cancel = true;
                return;
            }

            var projectMem = new FileJsonSymbolProject();
            projectMem.Cvt = _cvt;

            // Each entry's key is used as the SymbolDocument id looked up below.
            var dict = FindTreeNodes.NodesByLevel(_cvt, 2);

            BackgroundWorker bw = sender as BackgroundWorker;

            _numOfDiagrams = dict.Count;

            double percentOld = 0;
            // 98 points are spread over the nodes. For example, 4 nodes report 24, 49, 73 and 98;
            // writing then reports 99, and the end reports 100.
            double percent = (1.0 / _numOfDiagrams) * 98;

            Dictionary<string, string> smbManagerKeys =
                new Dictionary<string, string>();

            var prjName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.PLC.ToString());

            foreach (var kp in dict)
            {
                // TreeNode(CVTreeNode) = Document 기준 Level
                // Diagram이 2, Symbol이 3, Project는 1이다.

                var treeNode = kp.Value;

                _currAddedDiagramNumber++;
                _status = IOStatus.IsRenderingDiagrams;

                if (bw != null) bw.ReportProgress((int)percentOld);

                // 심볼을 일단 Document를 DB에서 가져온다.

                var symDoc = NetObjGetter.FindDocument<SymbolDocument>(prjName, CollectionNames.Document, kp.Key);
                // A missing document or figure container skips the node silently, though it is
                // already counted in WorkingNumber.
                if (symDoc == null) continue;

                var bfc = NetObjGetter.FindFigureContainer(_app, symDoc.Id, Apps.PLC.ToString());

                if (bfc == null) continue;

                // 2. To DFiles
                var gfe = new GeomFileExporter(null, Apps.PLC.ToString());

                // The geometry is serialized to bytes, then zipped, and only the packed bytes go
                // into the file.
                byte[] data = gfe.ToByteArray(bfc, null);
                byte[] dataPacked = IOHelper.Zip(ref data);

                var diagDFile = new FileSymbolDiagramMem();
                diagDFile.Document = symDoc;
                diagDFile.PackedGeometry = dataPacked;

                projectMem.Diagrams.Add(diagDFile);

                // 심볼 라이브러리들 수집
                foreach (System.Collections.Generic.KeyValuePair<string, string> kp2 in symDoc.LibraryIds)
                {
                    // Library ids are kept once each, so the manager lookup below asks for each id
                    // only once.
                    if (smbManagerKeys.ContainsKey(kp2.Key)) continue;  // 이미 포함되어 있다.
                    smbManagerKeys.Add(kp2.Key, kp2.Key);
                }


                _status = IOStatus.IsRenderingDiagramsCompleted;

                percentOld += percent;
                if (bw != null) bw.ReportProgress((int)percentOld);

                // A cancel inside the loop comes before any file is written, so there is nothing
                // to delete.
                if (Cancel(bw, e)) return;
            }


            // 심볼관리객체 로드후 저장
            Dictionary<string, SymbolManager> smbMgrsFromDb =
                NetObjGetter.FindDocuments<SymbolManager>(prjName, CollectionNames.SymbolManager, smbManagerKeys.Keys);

            // When the lookup returns null, SymbolMgrs is left as FileJsonSymbolProject set it.
            if (smbMgrsFromDb != null) projectMem.SymbolMgrs = new List<SymbolManager>(smbMgrsFromDb.Values);

            // Returns 99, and percentOld takes that value.
            percentOld = WriteAllJsonFile(bw, percentOld, projectMem);

            // A cancel here finds _write true and deletes the file just written.
            if (Cancel(bw, e)) return;
            if (bw != null) bw.ReportProgress(100);
        }

        /// <summary>
        /// Returns true only when a written file was found and deleted.
        /// </summary>
        public bool Rollback()
        {
            if (_write && File.Exists(_path))
            {
                File.Delete(_path);
                return true;
            }

            return false;
        }

        public Object RollbackFault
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

        /// <summary>
        /// Resets the bar to 0 and, if the file was already written, deletes it before reporting
        /// the cancel.
        /// </summary>
        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                bw.ReportProgress(0);
                Thread.Sleep(1200);
                e.Cancel = true;
                if (_write && File.Exists(_path))
                {
                    File.Delete(_path);
                }

                return true;
            }

            return false;
        }

        // 기타 설계 관련 정보를 디스크에 쓴다.
        private int WriteAllJsonFile(BackgroundWorker bw, double beforeProgress, FileJsonSymbolProject projectMem)
        {
            _status = IOStatus.IsWritingFiles;

            if (bw != null) bw.ReportProgress((int)beforeProgress);

            string prjContent = IOHelper.SzJson(_app, projectMem, "Fail to write json!", TypeNameHandling.None);

            // The StreamWriter replaces any existing file at _path and uses UTF-8 without a
            // byte-order mark.
            var sw = new StreamWriter(_path);
            sw.Write(prjContent);
            sw.Close();

            // Marked only after Close, so a failed write leaves _write false and nothing is
            // deleted.
            _write = true;

            const int progress = 99;

            _status = IOStatus.IsWritingFilesCompleted;

            if (bw != null) bw.ReportProgress(progress);
            return progress;
        }
    }
}
