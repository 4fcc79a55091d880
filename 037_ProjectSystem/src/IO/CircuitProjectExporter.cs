/*
 * Packs one project and all its designs into a single zip archive at the given file name. Work
 * serializes the project document and writes it into a new temporary folder next to the target
 * file. It then serializes each design of the project and writes it as a numbered file, zips the
 * folder's files in sorted name order, and deletes the folder. CreateTempDirectory must set
 * _dirPath before the writers, ZipAll, Cancel, RemoveTempDirectory or Rollback use it. Progress
 * runs 0, 1, equal shares of 97 per design, 99 after zipping and 100 after cleanup, and a cancel
 * request deletes the temporary folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CADvizorMongoRepository;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using MongoDB.Driver;
using NetDataPkg;
using TreeNode = CircuitDesignPackage.Misc.CVTreeNode;
using Ionic.Zip;
using CircuitDesignPackage.Misc;

namespace ProjectSystem.IO
{
	public class CircuitProjectExporter : IDataIO
	{
        /// <summary>
        /// Names inside the archive: the project is written as "$$Project$$.prj" and the designs as
        /// "$1.dgn", "$2.dgn" and so on.
        /// </summary>
        public const string ProjectIdentifier = "$$Project$$";
	    public const string Extension = "cpf";
	    public const string ProjectExtension = "prj";
	    public const string DesignExtension = "dgn";
	    public const string Dot = ".";

		private readonly AboveApp _app;
		private readonly ProjectDB _project;
		private readonly string _fileName = "";
	    private string _dirPath = "";
		private IOStatus _status;
		private int _numOfDesigns;
		private int _currentWriteDesignNumber;

		public CircuitProjectExporter(AboveApp app, ProjectDB project, string withFullPathFileName)
		{
			_app = app;
			_project = project;
			_fileName = withFullPathFileName;
			_currentWriteDesignNumber = 0;
		}

	    public void Work(object sender, DoWorkEventArgs e)
	    {
	        var bw = sender as BackgroundWorker;
	        
            int beforeProgress = 0;
	        _status = IOStatus.CircuitProjectPrepare;
	        bw?.ReportProgress(beforeProgress);

	        var projectId = _project.Id;

            // A missing project or a failed serialization cancels the work before any folder is
            // created.
            var fileProject = GetProjectMem(_project, _project.Id);
	        if (fileProject == null)
	        {
                e.Cancel = true;
                return;
	        }

            var blob = IOHelper.SzJsonAndToBytes(_app, fileProject, "프로젝트 도큐먼트 저장 실패!");
            if (blob == null)
            {
                e.Cancel = true;
                return;
            }

            // Every later write goes into this folder, so its path must be known before
            // WriteProject runs.
            _dirPath = CreateTempDirectory(_project.Name);

            WriteProject(ref blob, _dirPath);
            blob = null; // 이건 의미없는 코드지만 heap 메모리 해제를 위해 참조를 끊어줌

            beforeProgress = 1;

	        _status = IOStatus.CircuitProjectProjectFileWriteEnd;

	        if (bw != null)
	            bw.ReportProgress(beforeProgress);

	        // From here on Cancel also deletes the temporary folder.
	        if (Cancel(bw, e))
	            return;

            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
	        var designLists =
	            NetObjGetter.FindDocuments<DesignDB>(dbName,
	                CollectionNames.Drawing, projectId, "DesignDB");
	        
	        // A project with no designs produces no archive: the folder is removed, 100 is
	        // reported and the work is cancelled.
	        if (designLists.Count == 0)
	        {
                RemoveTempDirectory(bw,beforeProgress);
                e.Cancel = true;
                return;
	        }

            _numOfDesigns = designLists.Count;

            // E.g. 4 designs: (0.25*97) = 24.25 truncates to 24, so progress goes 1, 25, 49, 73,
            // 97, and then ZipAll sets 99.
            var eachProgressRatio = (int)((1.0 / _numOfDesigns) * 97);
            
                // Designs are written in dictionary enumeration order; the numbers assigned here
                // become the file names.
                foreach (var dgn in designLists.Values)
                {
                    // Incremented before writing, so numbering starts at 1 and WorkingNumber
                    // counts the designs begun.
                    _currentWriteDesignNumber++;

                    _status = IOStatus.CircuitProjectDiagramReadStart;

                    if (bw != null)
                        bw.ReportProgress(beforeProgress);

                    var blobDesign = GetDesignBlob(dgn);
                    
                    // One design that fails to serialize aborts the whole export: the folder is
                    // deleted, 100 is reported, and no archive is saved.
                    if (blobDesign == null)
                    {
                        RemoveTempDirectory(bw, beforeProgress);
                        e.Cancel = true;
                        return;
                    }

                    WriteDesign(ref blobDesign, _currentWriteDesignNumber, _dirPath);
                    blobDesign = null;  // 이건 의미없는 코드지만 heap 메모리 해제를 위해 참조를 끊어줌
                    
                    _status = IOStatus.CircuitProjectDiagramReadEnd;

                    beforeProgress += eachProgressRatio;

                    if (bw != null)
                        bw.ReportProgress(beforeProgress);

                    if (Cancel(bw, e))
                        return;
                }

            beforeProgress = ZipAll(bw, beforeProgress);

            if (Cancel(bw, e))
                return;

            // Deletes the folder only after the archive has been saved, and reports 100.
            RemoveTempDirectory(bw, beforeProgress);
        }

		private void WriteProject(ref byte[] blob,string dirPath)
		{
			string projectFileName = dirPath + "\\" + ProjectIdentifier + Dot + ProjectExtension;

			// CreateNew throws if the file already exists; the folder CreateTempDirectory returns
			// has just been created.
			using(var os = new FileStream(projectFileName, FileMode.CreateNew))
			{
				os.Write(blob, 0, blob.Length);
			}
		}

	    private void WriteDesign(ref byte[] blob, int orderNumber, string dirPath)
	    {
	        string designFileName = dirPath + "\\" + "$" + orderNumber + Dot + DesignExtension;

            using (var os = new FileStream(designFileName, FileMode.CreateNew))
            {
                os.Write(blob, 0, blob.Length);
            }
        }

	    /// <summary>
	    /// Builds the folder under the target file's parent directory and names it after the
	    /// project; a taken name gets a numeric suffix.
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
	    /// Appends the number directly to the name, e.g. "C:\out\Proj" taken gives "Proj0", then
	    /// "Proj1"; each recursion level tries one suffix.
	    /// </summary>
	    private string CreateTempDirectoryRecursive(string dir, int sequence)
	    {
	        var dirPath = dir + sequence;
	        if (!Directory.Exists(dirPath))
	        {
	            Directory.CreateDirectory(dirPath);
	            return dirPath;
	        }
	        else
	        {
	            return CreateTempDirectoryRecursive(dir,sequence + 1);
	        }
	    }



        private FileProjectMem GetProjectMem(ProjectDB project, string originalProjectId)
		{
		    var realProj = NetObjGetter.GetProjectMem(project, originalProjectId, true, true);

            return realProj;
		}

		/// <summary>
		/// On a pending cancel request it reports 0, waits 1.2 seconds, marks the work cancelled
		/// and deletes the temporary folder with its contents.
		/// </summary>
		private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
		{
			if (bw != null && bw.CancellationPending)
			{
                bw.ReportProgress(0);
				System.Threading.Thread.Sleep(1200);
				e.Cancel = true;

				if (Directory.Exists(_dirPath))
					Directory.Delete(_dirPath, true);
				return true;
			}
			else
				return false;
		}

		private byte[] GetDesignBlob(DesignDB dgn)
		{
            Design areaDsn = null;

            FileDiagramMem dsn = null;
		    // Only the diagram is serialized; the area design returned through the out parameter
		    // is not used here.
		    dsn = NetObjGetter.GetDiagramMem(dgn, false, true, out areaDsn);

            var blob = IOHelper.SzJsonAndToBytes(_app, dsn, dgn.Name + "디자인 도큐먼트 시리얼라이즈 실패!");
			return blob;
		}
        
        private int ZipAll(BackgroundWorker bw ,int beforeProgress)
        {
            _status = IOStatus.CircuitProjectProjectFileZip;

            if (bw != null)
                bw.ReportProgress(beforeProgress);

            using (var zip = new ZipFile())
            {
                // Files are sorted as plain strings, so "$10.dgn" comes before "$2.dgn".
                var fileArray = Directory.GetFiles(_dirPath);
                var fileList = fileArray.ToList();
                fileList.Sort();
                foreach (var file in fileList)
                {
                    zip.AddFile(file);
                }
                
                zip.Save(_fileName);
            }

            beforeProgress = 99;

            _status = IOStatus.CircuitProjectProjectFileZipEnd;

            if(bw != null)
                bw.ReportProgress(beforeProgress);

            return beforeProgress;
        }

        /// <summary>
        /// Reports the current progress, deletes the folder recursively, then reports 100.
        /// </summary>
        private void RemoveTempDirectory(BackgroundWorker bw, int beforeProgress)
        {
            _status = IOStatus.CircuitProjectProjectFileRemoveTemp;

            if (bw != null)
                bw.ReportProgress(beforeProgress);
            
            Directory.Delete(_dirPath, true);

            _status = IOStatus.CircuitProjectProjectFileRemoveTempEnd;

            if (bw != null)
                bw.ReportProgress(100);
        }

        /// <summary>
        /// Deletes the temporary folder if one was ever set; returns false when Work never reached
        /// CreateTempDirectory.
        /// </summary>
        public bool Rollback()
        {
            if (!string.IsNullOrEmpty(_dirPath))
            {
                Directory.Delete(_dirPath, true);
                return true;
            }
            else
                return false;

        }

        public object RollbackFault => null;

        public void AfterCompleteWork()
        {
           
        }

        public IOStatus Status => _status;

        public int Totals => _numOfDesigns;

        public int WorkingNumber => _currentWriteDesignNumber;
    }
}
