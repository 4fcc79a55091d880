/*
 * Opens an edit dialog for one stored diagram and, when the user confirms a real change, sends the
 * edit to the server and then updates the app's local state. Do first takes a server lock on the
 * design id. It then loads the design record, its sheet and its owning project, and shows the
 * logic-design or the manufacturing-design form depending on the active module. A command is built
 * and sent only if one of the compared design fields or the sheet differs. After a successful
 * send, an open copy of the diagram gets its name, sheet, report managers and sheet frame
 * replaced, and the project tree and tab caption are refreshed last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Command;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views;
using GuiLabs.Undo;
using Lemonade;
using NetDataPkg;

namespace ProjectSystem
{
	/// <summary>
	/// Keeps the design id and the module id; both feed every server lookup and every module branch
	/// below.
	/// </summary>
	class DiagramEditor : IProjectAction
	{
	    private readonly IApp _app;
		private readonly string _designId;
		private readonly string _appID;

		public DiagramEditor(IApp app, string designId)
		{
			_app = app;
			_designId = designId;
			// The active module is read once here, so this instance keeps the module that was
			// active when it was created.
			_appID = AccessConfigService.AccessConfiguration.ActiveModule;
		}

		public bool Do()
		{
			// An empty id stops before any server call is made.
			if (string.IsNullOrEmpty(_designId)) return false;

			var handshake = Handshakes.NDF;

			// A null lock list means the lock failed. A non-empty list is accepted only when this
			// app already has the diagram open; otherwise a message is shown and nothing is
			// edited.
			var svrLocks = NetObjGetter.Lock(_designId, _appID, out handshake);

			if (svrLocks == null)
			{
				_app.AppendOutputTxt(LocalizationPackage.MenuStrings.UnableToGetServerLock_Diagram);
				return false;
			}
			else if (svrLocks.Count > 0 && !_app.ContainsDiagram(_designId))
			{
				_app.AppendOutputTxt(LocalizationPackage.MenuStrings.AlreadyContainsName);
				return false;
			}

			var designDB = NetObjGetter.FindOneDocument<DesignDB>(Tables.DesignDB, _designId, _appID);

			if (designDB == null) return false;

			// The sheet is read from the same table as the design, using the design's SheetInfoId.
			var sheetInfo = NetObjGetter.FindOneDocument<CircuitSheet>(Tables.DesignDB, designDB.SheetInfoId, _appID);

			if (sheetInfo == null) return false;

			// The tree project supplies the settings for the form and, later, its cached report
			// factory.
			var prj = _app.ProjectTree.FindProject(designDB.ProjectId);

			if (prj == null) return false;

			// This decides whether the open copy is patched after the server accepts the edit.
			var isLiveDiagram = _app.LiveDesigns.ContainsKey(_designId);

			DesignDB uptDesign = null;
			CircuitSheet uptSheet = null;
			CVTreeStructure mfgTreeFromDB = null;

			// In the Above module the logic form is used and no manufacturing tree is sent. In any
			// other module the manufacturing form is used and the tree is also loaded.
			if (_appID.Equals(CommPackage.Apps.Above.ToString()))
			{
				var frmLogicDesign = new UI.FrmLogicDesign(designDB.ProjectId, prj.Setting);

				frmLogicDesign.Text = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.DiagramInspect);
				frmLogicDesign.Editor(designDB, sheetInfo, isLiveDiagram);

				if (frmLogicDesign.ShowDialog() != DialogResult.OK) return false;

				uptDesign = frmLogicDesign.GetDesign();

				uptSheet = frmLogicDesign.GetSheet();
				// The edited sheet takes the stored sheet's id before the comparison below, so it
				// is sent against the existing sheet record.
				uptSheet.Id = sheetInfo.Id;

				mfgTreeFromDB = null;
			}
			else
			{
				var frmMfgDesign = new UI.FrmMfgDesign(_app, designDB.ProjectId, prj.Setting);

				frmMfgDesign.Text = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.DiagramInspect);
				frmMfgDesign.Editor(designDB, sheetInfo, isLiveDiagram);

				if (frmMfgDesign.ShowDialog() != DialogResult.OK) return false;

				uptDesign = frmMfgDesign.GetDesign();

				uptSheet = frmMfgDesign.GetSheet();
				uptSheet.Id = sheetInfo.Id;

				var error = false;
				// The tree is always read under the Mfg app id, whatever the active module is. A
				// read error aborts the whole edit.
				mfgTreeFromDB = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.MfgTree, TreeViewIdentifier.MfgTree, CommPackage.Apps.Mfg.ToString(), out error);
                if (error)
                    return false;
            }

			var isDBChanged = ChangedDiagram(designDB, uptDesign);
			var isSheetChanged = ChangedSheet(sheetInfo, uptSheet);

			// Confirming the dialog without changing anything returns false and sends nothing.
			if (!isDBChanged && !isSheetChanged) return false;

            // This is the server-side project record, separate from the tree project prj.
            var project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.DesignDB, designDB.ProjectId, _appID);

            if (project == null) return false;

            // This is null unless the module is Mfg and the item code changed.
            var cacheReportFactory = GetUpdatedCacheReportFactory(prj, designDB, uptDesign);
			var editCmd = new NMCDiagramEdit(project, uptDesign, uptSheet, mfgTreeFromDB, cacheReportFactory);

			var success = false;

			NetObjUtil.Send(editCmd, true, out success);

			// If the send fails, no local object is touched.
			if (!success) return false;

            // The name is written to both the design and its document. FromDB and Sheet are
            // replaced so that the frame rebuild and later saves use the edited values.
            if (isLiveDiagram)
            {
                var curDesign = _app.LiveDesigns[_designId];

                curDesign.Name = uptDesign.Name;

                curDesign.CDocument.Name = uptDesign.Name;
                curDesign.CDocument.FromDB = uptDesign;
                curDesign.CDocument.Sheet = uptSheet;

                curDesign.SetDiagramReportManager(cacheReportFactory, _appID);
                
                var cad = curDesign.Presentor as CadControl;

                UpdateSheetframe(cad, uptSheet);
            }

            // Tree columns and tab captions are updated even when the diagram is not open.
            UpdateUI(uptDesign);

			return true;
		}

		/// <summary>
		/// Builds a small factory holding only the five report managers for the new item code, each
		/// re-linked to the manager id stored on the edited design. For example, if the item code
		/// changes from A to B, each list of the project's cached factory is searched for B, and
		/// the factory returned holds one entry per list, keyed by that manager's ItemCode.
		/// </summary>
		private CircuitDesignPackage.Report.ReportFactory GetUpdatedCacheReportFactory(IProject project, DesignDB oldDiagram, DesignDB uptDiagram)
		{
			// only for creating mfg report
			if (_appID != CommPackage.Apps.Mfg.ToString()) return null;
            if (project == null) return null;
		    if (oldDiagram == null || uptDiagram == null) return null;
            // An unchanged item code needs no new managers, so the edit is sent without a factory.
            if (oldDiagram.ItemCode.Equals(uptDiagram.ItemCode)) return null;

            var prepFactory = project.CacheReportFactory;

            ReportManager wlMgr = prepFactory.FindManager(prepFactory.WireList, uptDiagram.ItemCode);
            ReportManager ctMgr = prepFactory.FindManager(prepFactory.ConnectorList, uptDiagram.ItemCode);
            ReportManager pnMgr = prepFactory.FindManager(prepFactory.PartNumberList, uptDiagram.ItemCode);
            ReportManager opMgr = prepFactory.FindManager(prepFactory.OptionList, uptDiagram.ItemCode);
            ReportFigureManager syMgr = prepFactory.FindFigureManager(prepFactory.SymbolList, uptDiagram.ItemCode);

            wlMgr.SetLinkIds(uptDiagram.WireListMgrId, uptDiagram);
            ctMgr.SetLinkIds(uptDiagram.ConnectorListMgrId, uptDiagram);
            pnMgr.SetLinkIds(uptDiagram.PartnumberListMgrId, uptDiagram);
            opMgr.SetLinkIds(uptDiagram.OptionListMgrId, uptDiagram);
            syMgr.SetLinkIds(uptDiagram.SymbolListMgrId, uptDiagram);

            // These collection initializers call Add on the collections the new factory already
            // owns; they do not replace them.
            var rprtFac = new CircuitDesignPackage.Report.ReportFactory
		    {
                WireList = { {wlMgr.ItemCode, wlMgr}},
                ConnectorList = { {ctMgr.ItemCode, ctMgr}},
                PartNumberList = { {pnMgr.ItemCode, pnMgr}},
                OptionList = { {opMgr.ItemCode, opMgr}},
                SymbolList = { {syMgr.ItemCode, syMgr}}
            };

		    return rprtFac;
		}

		/// <summary>
		/// Reports a change when any of six fields differs, comparing each with Equals on the
		/// stored value and returning at the first difference. A null on either side counts as no
		/// change.
		/// </summary>
		private bool ChangedDiagram(DesignDB oldDiagram, DesignDB uptDiagram)
		{
			if (oldDiagram == null || uptDiagram == null) return false;

			if (!oldDiagram.Name.Equals(uptDiagram.Name)) return true;
			if (!oldDiagram.Revision.Equals(uptDiagram.Revision)) return true;
			if (!oldDiagram.Description.Equals(uptDiagram.Description)) return true;
			if (!oldDiagram.Code.Equals(uptDiagram.Code)) return true;
			if (!oldDiagram.StartCode.Equals(uptDiagram.StartCode)) return true;
			if (!oldDiagram.ItemCode.Equals(uptDiagram.ItemCode)) return true;

			return false;
		}

		/// <summary>
		/// Relies entirely on CircuitSheet.Equals. A null on either side counts as no change.
		/// </summary>
		private bool ChangedSheet(CircuitSheet oldSheet, CircuitSheet uptSheet)
		{
			if (oldSheet == null || uptSheet == null) return false;
			if (!oldSheet.Equals(uptSheet)) return true;

			return false;
		}

		/// <summary>
		/// Replaces every figure on the frame layer with a newly built frame. Returns false when
		/// the diagram is not open or has no frame layer.
		/// </summary>
		private bool UpdateSheetframe(CadControl cad, CircuitSheet uptSheet)
		{
			if (!_app.LiveDesigns.ContainsKey(_designId)) return false;

			// The frame layer is looked up by the enum member's name as a string.
			var layer = cad.FigureContainer.GetLayer(CircuitLayerCategory.FrameLayer.ToString());

			if (layer == null) return false;

			var acts = new List<IAction>();

			// sheet frame을 모두 지운다.

			var curDesign = _app.LiveDesigns[_designId];

			// Deletes are queued before creates, so the old frame is gone before the new compound
			// figure goes onto the same layer.
			foreach (var f in layer.Figures)
			{
				var rfig = f;
				var delFCmd = new DeleteFigureOnLayerAction(rfig, layer, cad.SelectionService);

				acts.Add(delFCmd);
			}

			// sheet frame을 새로 생성해 넣는다.

			var figList = new List<IFigure>();

			if (!string.IsNullOrEmpty(uptSheet.TemplateId))	// 템플릿이 있는 경우.
			{
				// Do has already set the name and FromDB to the edited design, so the template
				// shows the new title and sequence number.
				var diagramTitle = curDesign.Name;
				var seqNo = curDesign.CDocument.FromDB.SequenceNumber.ToString();

				var template = new DiagramTemplateCreator(cad);
				var templetFigs = template.Create(uptSheet, diagramTitle, seqNo);

				// An empty result adds nothing, which leaves the layer empty after the deletes.
				if (templetFigs.Count > 0)
				{
					figList.Add(new CompoundFigure(templetFigs));
				}
			}
			else // 템플릿이 없는 경우.
			{
				var frame = new SheetFrameCreator(cad, uptSheet);
				var ret = frame.Create();

				if (ret.Count > 0)
				{
					figList.Add(new CompoundFigure(ret));
				}
			}

			foreach (var f in figList)
			{
				var rfig = f;
				var creFCmd = new CreateFigureOnLayerAction(rfig, layer, cad.SelectionService);

				acts.Add(creFCmd);
			}

			// 레이어 상에서 액션 수행.

			var man = cad.FigureContainer.ActionManager;
			// The actions are recorded inside a GuiLabs.Undo transaction on the container's action
			// manager, so the deletes and creates are grouped together. The finally block disposes
			// the transaction even if recording throws.
			var trx = Transaction.Create(man);

			try
			{
				foreach (var act in acts)
				{
					man.RecordAction(act);
				}
			}
			finally
			{
				if (trx != null)
					trx.Dispose();
			}

			_app.SaveDiagram(_app.LiveDesigns[_designId], false, false);

			// The view is redrawn only after the save, so it shows the replaced frame.
			cad.View.RenderAll(true);

			return true;
		}

		/// <summary>
		/// Updates the tree node for the design, then renames the matching tab.
		/// </summary>
		private void UpdateUI(DesignDB uptDesign)
		{
			int imageIndex = -1;

			if (_appID.Equals(CommPackage.Apps.Mfg.ToString()))
			{
				imageIndex = (int)TreeViewImageIndex.MfgInspecting;

				// Example: a Mfg design with a non-empty item code gets the
				// inspected-with-item-code image; with an empty code it keeps the inspecting
				// image.
				if (!string.IsNullOrEmpty(uptDesign.ItemCode))
					imageIndex = (int)TreeViewImageIndex.MfgInspectedWithItemCode;

				var columns = new List<KeyValuePair<int, object>>();

				columns.Add(new KeyValuePair<int, object>(ProjectTreeMFG.NameCol, uptDesign.Name));
				columns.Add(new KeyValuePair<int, object>(ProjectTreeMFG.RevCol, uptDesign.Revision));
				columns.Add(new KeyValuePair<int, object>(ProjectTreeMFG.ItemCodeCol, uptDesign.ItemCode));
				
				_app.ProjectTree.SetColumnValues(_designId, columns);
				_app.ProjectTree.SetNodeImage(_designId, imageIndex);
			}
			else
			{
				var fullDiagramName = uptDesign.Code;

				// Example: Code "AB" with StartCode 3 gives "AB3". An empty or null Code is left
				// as it is, without the start code.
				if (!string.IsNullOrEmpty(fullDiagramName))
					fullDiagramName += uptDesign.StartCode.ToString();
				
				var columns = new List<KeyValuePair<int, object>>();

				columns.Add(new KeyValuePair<int, object>(ProjectTreeAbove.NameCol, uptDesign.Name));
				columns.Add(new KeyValuePair<int, object>(ProjectTreeAbove.CodeCol, fullDiagramName));
				
				_app.ProjectTree.SetColumnValues(_designId, columns);
			}

			// Both docked and floating documents are searched. The first one whose tag pair, set
			// by TabViewActivator, carries this design id is renamed.
			var gui = (_app as AboveApp).Guis;
			var docs = new List<BaseDocument>();
			docs.AddRange(gui.TabView.Documents);
			docs.AddRange(gui.TabView.FloatDocuments);

			foreach (var d in docs)
			{
                var pair = d.Tag as Pair<DiagramActions, string>;
                if (pair != null)
				{
                    if (pair.SecondItem.Equals(_designId))
					{
						d.Caption = uptDesign.Name;
						break;
					}
				}
			}
		}
	}
}
