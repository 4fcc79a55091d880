/*
 * Imports one design from a zip archive into an existing project, under a given parent node of the
 * project tree. Work reads the archive into a FileDiagramMem, remaps its project id to the target
 * project, and builds a network message with NMCDiagramImporter. It adds a tree-structure update
 * to that same message and then sends it. A read or send failure shows an error box and cancels
 * the work. AfterCompleteWork adds the design node to the in-app tree from the metadata kept in
 * _ddb, so it only has an effect after Work has read a design.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataAccess;
using NetDataPkg;
using TreeNode = CircuitDesignPackage.Misc.CVTreeNode;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Localization;
using LocalizationPackage;
using Ionic.Zip;

namespace ProjectSystem.IO
{
	public class DrawingImporter : IDataIO
	{
		private readonly AboveApp _app;
		private readonly string _appendProjectId;
		private readonly string _parentId;
		private readonly string _path;
		private IOStatus _status;

		/// <summary>
		/// The import counts as a single unit: Totals is 1 and WorkingNumber is always 1.
		/// </summary>
		private int _totals = 1;
		private DesignDB _ddb;

		public DrawingImporter(AboveApp app, string appendProjectId, string parentId, string path)
		{
			_app = app;
			_appendProjectId = appendProjectId;
			_parentId = parentId;
			_path = path;
		}

		public void Work(object sender, DoWorkEventArgs e)
		{
			var bw = sender as BackgroundWorker;

			int beforeProgress = 0;

			_status = IOStatus.BeforeDesignDocumentExport;

			if (bw != null)
				bw.ReportProgress(beforeProgress);

			var loc = _app.Localizer;

			var name = loc.GetCaption(MenuStrings.File);
			var caption = loc.GetCaption(MenuStrings.Error);
			var fileDgm = GetDesign();

			if (fileDgm == null)
			{
				XtraMessageBox.Show(name, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				_status = IOStatus.FailDiagramFileRead;
				e.Cancel = true;
				return;
			}

            	_status = IOStatus.OngoingDesignDocumentExport;
			// Kept for AfterCompleteWork, which uses it to add the tree node.
			_ddb = fileDgm.MetaData;

			var replacedProjects = new Dictionary<string, string>();
			var replacedDiagrams = new Dictionary<string, string>();
			
			// Only the source project id is mapped, to the target project; the diagram map is
			// passed empty.
			replacedProjects.Add(fileDgm.MetaData.ProjectId, _appendProjectId);

			fileDgm.ReplaceIds(replacedProjects, replacedDiagrams);

			var result = AppendDiagram(fileDgm);
			if (result == false)
			{
				name = loc.GetCaption(MenuStrings.BcsProj);
				XtraMessageBox.Show(name, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                		_status = IOStatus.FailDesignDocumentImport;
                		e.Cancel = true;
			}
			
			bw.ReportProgress(100);

		}

		public bool Rollback()
		{
			return true;
		}

		public object RollbackFault => null;

		public void AfterCompleteWork()
		{
			if (_ddb != null)
				_app.ProjectTree.AppendDesignNode(_parentId, _ddb);
		}

		public int Totals => _totals;
		public int WorkingNumber => 1;

		public IOStatus Status => _status;

		/// <summary>
		/// Every entry in the archive is deserialized in turn, and the result of the last entry
		/// wins; an archive with no entries returns null.
		/// </summary>
		private FileDiagramMem GetDesign()
		{
			var loc = _app.Localizer;
			var name = loc.GetCaption(MenuStrings.File);

			FileDiagramMem fileDigm = null;
			using (var zip = Ionic.Zip.ZipFile.Read(_path))
			{
				foreach (var zipEntry in zip.Entries)
				{
					using (var mem = new MemoryStream())
					{
						zipEntry.Extract(mem);
						var fileBlob = mem.ToArray();
						fileDigm = IOHelper.DszJsonFromBytes<FileDiagramMem>(_app, ref fileBlob, name);
					}
				}
			}

			return fileDigm;
		}

		/// <summary>
		/// The tree update is added to the message before it is sent, so one send carries both the
		/// diagram and its tree node; a failed tree lookup stops the import before anything is
		/// sent.
		/// </summary>
		private bool AppendDiagram(FileDiagramMem fdm)
		{
			var exporter = new NMCDiagramImporter(fdm, _appendProjectId);
			var nm = exporter.Create();
			var result = UpdateTree(fdm, nm);
			if (result == false)
				return false;

			var ok = false;
			NetObjUtil.Send(nm, true, out ok);
			return ok;
		}

		private bool UpdateTree(FileDiagramMem fdm, NetMessage nm)
		{
		    var findDocError = false;
			var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.IM32.ToString());
            // Loads the single "MfgTree" tree document; a lookup error aborts, while a missing
            // document is replaced by a new one with FirstCreate set.
            var tr = NetObjGetter.FindDocument<CircuitDesignPackage.Misc.CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "MfgTree", out findDocError);
            if (findDocError == true)
				return false;

			if (tr == null)
				tr = new CircuitDesignPackage.Misc.CVTreeStructure() { Id = "MfgTree", FirstCreate = true };

			var trNode = new List<TreeNode>();

			// The new node sits at level 2 under the chosen parent and reuses the design's id and
			// name.
			var trn = new TreeNode()
			{
				Name = fdm.MetaData.Name,
				Level = 2,
				ParentId = _parentId,
				Id = fdm.MetaData.Id,
			};
			trNode.Add(trn);

			var repTree = new CVTreeStructureUpdate(nm, tr, trNode, "");
			repTree.Add();
			return true;
		}
	}
}
