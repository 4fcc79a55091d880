/*
 * Creates a new circuit diagram inside an existing project. Create shows a dialog that depends on
 * the active module, then builds the design on a new CadControl and sends a diagram-create
 * message. The design is listed as live, given an object tree, added under the parent node and
 * opened only after that message is accepted. The app, project id and parent id are fixed at
 * construction and used throughout.
 */
using CircuitDesignCommands.Document.UI;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using CommPackage;
using ZenbeNex;
using LocalizationPackage;
using NetDataPkg;
using ProjectSystem.UI;
using System.Windows.Forms;

namespace ProjectSystem
{
	internal class NewDiagramCreator
	{
		private readonly IApp _app;
		private readonly string _projectId;
		private readonly string _parentId;

		public NewDiagramCreator(IApp app, string projectId, string parentId)
		{
			_app = app;
			_projectId = projectId;
			_parentId = parentId;
		}

		/// <summary>
		/// Returns null if the project id is empty, the project is not in the tree, the dialog is
		/// cancelled or gives no design, no project record is found, the diagram is not built, or
		/// the message fails.
		/// </summary>
		public ICircuitDesign Create()
		{
			if (string.IsNullOrEmpty(_projectId)) return null;
			var project = _app.ProjectTree.FindProject(_projectId);
			if (project == null) return null;
			var activeModule = AccessConfigService.AccessConfiguration.ActiveModule;

			var designDb = null as DesignDB;
			var projectDb = null as ProjectDB;
			var dialogDesign = null as CircuitSheet;
            var cvTreeDb = null as CircuitDesignPackage.Misc.CVTreeStructure;
            // The Product module uses the logic-design dialog. Every other module uses the
            // manufacturing dialog and also loads the manufacturing tree, which travels in the
            // create message.
            if (activeModule == Apps.Product.ToString())
			{
				var dlgCreateDgms = new FrmLogicDesign(_projectId, project.Setting)
				{
					Text = _app.Localizer.GetCaption(MenuStrings.MENU_LOGIC_DESIGN)
				};
				dlgCreateDgms.Creator();
				if (dlgCreateDgms.ShowDialog() != DialogResult.OK) return null;
				designDb = dlgCreateDgms.GetDesign();
				projectDb = dlgCreateDgms.GetProjectDB();
				dialogDesign = dlgCreateDgms.GetSheet();
			}
			else
			{
                cvTreeDb = GetCVTreeStructure();
                var dlgCreateDgms = new FrmMfgDesign(_app, _projectId, project.Setting)
				{
					Text = _app.Localizer.GetCaption(MenuStrings.MENU_LOGIC_DESIGN)
				};
				dlgCreateDgms.Creator();
				if (dlgCreateDgms.ShowDialog() != DialogResult.OK) return null;
				designDb = dlgCreateDgms.GetDesign();
				projectDb = dlgCreateDgms.GetProjectDB();
				dialogDesign = dlgCreateDgms.GetSheet();
			}
			if (designDb == null) return null;

			designDb.ProjectId = _projectId;
			// If the dialog gives no project record, it is looked up in the Projects table by
			// project id for the active module.
			if (projectDb == null)
				projectDb = CircuitDesignPresentor.Network.NetObjGetter.FindOneDocument<ProjectDB>(
						Tables.Projects, _projectId, activeModule);
			if (projectDb == null) return null;

			var cadControl = new CadControl();
			var design = new Design(designDb, dialogDesign);
			var creator = new DiagramCreator(_app, design, cadControl);

			cadControl.Name = designDb.Id;
			var rsltDesign = creator.Create(designDb.Name);
			if (rsltDesign == null) return null;
			rsltDesign.ReadOnly = false;
			rsltDesign.Project = _app.ProjectTree.FindProject(_projectId);
			var assocPrj = rsltDesign.Project;
			var cacheMgrs = default(CacheProjectManager);
			// When the project has no live design yet, its connection, entity and object-creation
			// managers are loaded from the cache and attached to the project, and creation stops
			// if they cannot be loaded. Otherwise cacheMgrs stays at its default and is passed on
			// as it is.
			if (assocPrj != null && assocPrj.EmptyLiveDesign)
			{
				cacheMgrs = CircuitDesignPresentor.Network.NetObjGetter.GetProjectMgrs(assocPrj);
				if (cacheMgrs == null) return null;

				assocPrj.ShareConnMgrFromMemory = cacheMgrs.ShareConnMgr;
				assocPrj.ShareEntityMgrFromMemory = cacheMgrs.EntityMgr;
				assocPrj.ObjectCreationMgrFromMemory = cacheMgrs.ObjectCreationMgr;
			}

			if (rsltDesign != null)
			{
				if (rsltDesign.Project != null)
				{
					rsltDesign.SetDiagramReportManager(designDb.ItemCode, activeModule);
				}

				var thinker = new CircuitDesignPresentor.Controller.CircuitBeforeMoveThinker(_app, rsltDesign.Presentor.SelectionService);
				var lenLimit = new CircuitDesignPresentor.Controller.ConductorLengthConstraint(rsltDesign.Presentor.SelectionService);
				var pmsn = new CircuitDesignPresentor.Controller.CircuitAfterMoveThinker(rsltDesign.Presentor.SelectionService);
				var actcancel = new CircuitDesignPresentor.Controller.CircuitAppCancelAction(rsltDesign);
			}

			// The message carries the project record, the new design, the parent node id and the
			// manufacturing tree, which is null for Product.
			var message = new NMCDiagramCreate(projectDb, rsltDesign, _parentId, true, cvTreeDb);
			var msg = message.Create();
			if (msg == null) return null;
			var creator_ = new MessageSender(msg);
			var rsltMsg = creator_.Send(true);
			// A negative handshake counts as refusal. By then the design has been built, but it is
			// not listed as live, added to the project tree or opened.
			if (rsltMsg == null || rsltMsg.Handshake < 0)
			{
				return null;
			}
			// Registration runs in this order: live-design entry, object tree, share tree and
			// request (Product only), then the project-tree node and an open tab.
			if (rsltDesign.Project != null)
				rsltDesign.Project.AddLiveDesign(rsltDesign.Id);
			var imgList = (_app as AboveApp).Guis.ObjectTreeImgList;
			rsltDesign.ObjectTree = TreeFactory.CreateDesignTree(rsltDesign, imgList, cacheMgrs);
			if (activeModule == Apps.Product.ToString())
			{
				(_app as AboveApp).ActivateShareTree(rsltDesign, cacheMgrs);
				(_app as AboveApp).ActivateRequest(rsltDesign);
			}
			
			_app.ProjectTree.AppendDesignNode(_parentId, designDb);
			_app.ActivateTab(rsltDesign, DiagramActions.Open);
			return rsltDesign;
		}

		private bool SetReportManagers(ICircuitDesign design)
		{
			return true;
		}

        /// <summary>
        /// Reads the document keyed MfgTree from the Miscellaneous table. Returns null when no
        /// document is found or the lookup reports an error.
        /// </summary>
        private CircuitDesignPackage.Misc.CVTreeStructure GetCVTreeStructure()
        {
            // only applicable for the manufacturing module
            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.Manufacturing.ToString())
                return null;

            var err_ = false;
            var cvTree = CircuitDesignPresentor.Network.NetObjGetter.FindOneDocumentWithError<CircuitDesignPackage.Misc.CVTreeStructure>(
                                NetDataPkg.Tables.Miscellaneous, "MfgTree", Apps.Manufacturing.ToString(), out err_);
            if (cvTree == null || err_)
                return null;
            return cvTree;
        }
    }
}
