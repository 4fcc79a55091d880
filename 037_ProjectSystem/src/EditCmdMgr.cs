/*
 * Runs the schematic editor's edit commands against the active design held by _app: undo and redo,
 * copy and paste, delete, find, indicator and relation tools, DXF and Excel import, and the MFG
 * topology tools. Most commands either run a command object at once or install a tool as the
 * presenter's Controller, so the actual edit happens later, through mouse interaction and
 * callbacks such as RelationOccured or the node-then-segment rotation chain. Undo and Redo share
 * one sequence: suspend the object and share trees, apply the action, regenerate dirty trees,
 * refresh MFG or wiring data, re-render every live design, then rebuild the project's creation
 * info. Copy buffers persist in fields between calls, so Paste depends on an earlier Copy or on
 * the system clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AccessConfigService;
using CircuitDesignCommands;
using CircuitDesignCommands.Delete;
using CircuitDesignCommands.DrawingCommand.MFG;
using CircuitDesignCommands.SharedCommand;
using CircuitDesignCommands.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.CablePart;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit.MFG;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Gui.Editor;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Sub;
using CircuitDesignPresentor.Util;
using Comm;
using CommPackage;
using DevExpress.XtraTreeList;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Controller.Tools;
using ZenbeNex.IO;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Collection; (no file declares this namespace)
// using Lemonade.Collection.DataStructure.GenericT; (no file declares this namespace)
using ProjectSystem.UI;
using ProjectSystem.Util;
using PanelUI.ListMgr;
using CommPackage.NDB.Database;

using WW.Cad.IO;
using WW.Cad.Model;
using CircuitDesignPackage.Service;

namespace ProjectSystem
{
    /// <summary>
    /// 회로도 에디팅을 위한 command 매니져 - datum 3
    /// - menulist.xml 등록되어 사용된다.
    /// </summary>
    public class EditCmdMgr : CmdMgr
    {
        /// <summary>
        /// Snapshot taken by Copy from a circuit document. When it is set, Paste uses it ahead of
        /// every other source. Copy and InitCopyInfo reset it to null.
        /// </summary>
        private CircuitDesignPresentor.CopyInfo _cpyInfo = null;
        /// <summary>
        /// Snapshot taken by Copy from a symbol-module document. Paste uses it only when _cpyInfo
        /// is null.
        /// </summary>
        private CircuitDesignPresentor.CopyInfoFromSymbolModule _cpyInfoFSM = null;
        /// <summary>
        /// Holds the LibraryCopyPaster created by the last LibraryCopy. LibraryPaste returns false
        /// while this is still null.
        /// </summary>
        private LibraryCopyPaster _lcp = null;

        /// <summary>
        /// The node figure picked in the first stage of the rotation chain. It is kept here until
        /// the segment pick completes and RotateControl reads it.
        /// </summary>
        IFigure _nodeFig = null;
        /// <summary>
        /// The segment figure picked in the second stage of the rotation chain. RotateControl pairs
        /// it with _nodeFig.
        /// </summary>
        IFigure _segmentFig = null;

        public EditCmdMgr(IApp app)
            : base(app)
        {

        }

        // Property Define

        #region EditCategory

        #region Property

        public bool ExecuteProperty()
        {
            // The flag is set before activation, so the property panel is shown as an explicit
            // command request rather than as a side effect of selection.
            _app.CmdShowPropertyPnl = true;
             return _app.ActivateProperty(true);
        }
        /// <summary>
        /// Set by ActionManager_CollectionChanged while an undo or redo is applied. Undo and Redo
        /// read it to decide whether to rebuild the MFG map and grid, then clear it.
        /// </summary>
        private bool isNeedMfgUpdate = false;

        #endregion

        #region UNDO/REDO

        /// <summary>
        /// Reverts the last action of the active design. It returns false when a tool other than a
        /// selection controller is active, or when nothing can be undone.
        /// </summary>
        public bool Undo()
        {
            // A non-selection tool is active, for example a paste or picking tool, so undo is
            // refused instead of interrupting that tool.
            if(NotSelectMode(_app.ActiveDesign))
                return false;

            ICircuitDesign design = _app.ActiveDesign;

            // EnableAction is false when the undo stack holds a name edit or forced diagram update
            // that reaches into another open design that has its own history. Undoing here alone
            // could then put the designs out of step, so the whole history is dropped instead.
            if(design.ActionManager.CanUndo && !EnableAction(design))
            {
                design.EnableSaveDirty = true;   // design (editor) 를 close 할 경우 물어봄.
                design.ActionManager.Clear();
            }

            // This also catches the case where the history was cleared just above. In both cases
            // the user gets an output message and false.
            if (!design.ActionManager.CanUndo)
            {
                _app.AppendOutputTxt(MenuStrings.Undo_stack_is_empty);
                return false;
            }

            // The figure count before the undo is compared afterwards. Only an increase, meaning
            // figures were restored, triggers a reorder of drawing objects.
            int figCntBefore = design.Presentor.FigureContainer.TotalFigures;
            // Unbound loading is started on both trees before the undo, so the many node changes
            // an undo can cause do not each redraw the tree. Every Begin must be matched by the
            // End calls further down.
            BeginTreeListUnboundLoad(design.ObjectTree);
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                    BeginTreeListUnboundLoad(design.Project.ShareTree);
            }

            // HoldOnUpdate makes the object and share trees defer their own regeneration while
            // actions replay. UpdateTreeExecutor then performs one regeneration from the dirty
            // flags.
            if (design.ObjectTree != null)
                design.ObjectTree.HoldOnUpdate = true;
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                    (design.Project.ShareTree).HoldOnUpdate = true;
            }

            // In the MFG module the handler is attached before Undo, so it can inspect the action
            // being reverted and flag whether nodes, connectors or bundles change. The handler
            // detaches itself after its first full scan.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.MFG.ToString())
                design.ActionManager.CollectionChanged += ActionManager_CollectionChanged;

            // Tree regeneration runs after the action is applied, because the undo itself is what
            // sets the design's dirty flags that the executors read.
            design.ActionManager.Undo();
            UpdateTreeExecutor(design);
            UpdateRequestTreeExecutor(design);

            // The flag is true only if the handler found a node, connector or bundle change.
            // Otherwise the costly MFG rebuild is skipped.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.MFG.ToString() &&
                isNeedMfgUpdate)
            {
                Cursor.Current = Cursors.WaitCursor;
                // The cached node lengths for this design are cleared first, so
                // UpdateMfgMapAndGrid works from the reverted geometry rather than from stale
                // values.
                if (MFGHelper.NodeLengthMap.ContainsKey(_app.ActiveDesign.Id))
                    MFGHelper.NodeLengthMap[_app.ActiveDesign.Id].Clear();

                MFGHelper.UpdateMfgMapAndGrid(design, 1, false, false);

                Cursor.Current = Cursors.Default;
                isNeedMfgUpdate = false;
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Wiring.ToString())
            {
                SubHelper.UpdateGroupTree(_app);
            }

            // Holds are released before EndUnboundLoad, so the trees are free to update when
            // loading ends.
            if (design.ObjectTree != null)
                design.ObjectTree.HoldOnUpdate = false;
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                    design.Project.ShareTree.HoldOnUpdate = false;
            }

            EndTreeListUnboundLoad(_app.ActiveDesign.ObjectTree);
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                    EndTreeListUnboundLoad(_app.ActiveDesign.Project.ShareTree);
            }

            int figCntAfter = design.Presentor.FigureContainer.TotalFigures;
            // Example: 120 figures before and 123 after gives 3, so drawing order is rebuilt. A
            // drop to 118 gives -2, and nothing is reordered.
            int testNumber = figCntAfter - figCntBefore;
            if (testNumber > 0)
                CADUtil.ReorderDrawingObjs(_app);

            // Every open design is redrawn, not just the active one, because shared entities and
            // forced diagram updates can change figures in other designs.
            foreach (var item in _app.LiveDesigns)
            {
                ICircuitDesign cirDoc = item.Value;
                cirDoc.Presentor.View.RenderAll(true);
            }

            // Entities restored or removed by the undo must be reflected in the project's creation
            // info, which ArrangeCreationinfo rebuilds from all live designs.
            ArrangeCreationinfo();

            _app.UpdateToolbarUIs(null);
            _app.ActivateProperty(true);

            return true;
        }

        /// <summary>
        /// Runs on the action manager's CollectionChanged while Undo or Redo applies an action in
        /// the MFG module. It sets isNeedMfgUpdate when the current MultiAction touches net nodes
        /// or connectors, or updates a WhtBundle. The first matching action ends the scan. The
        /// handler returns early, without detaching, when the sender or its current action is not a
        /// MultiAction.
        /// </summary>
        private void ActionManager_CollectionChanged(object sender, EventArgs e)
        {
            ActionManager actionMgr = sender as ActionManager;

            if (actionMgr == null) return;

            if (actionMgr.CurrentAction == null) return;

            MultiAction currentAction = actionMgr.CurrentAction as MultiAction;

            if (currentAction == null) return;

            // The categories that count as MFG-relevant: NET_NODE and NET_CONNECTOR. Figure
            // categories and SchmConn types are both checked against this list.
            List<int> layerCategoryInk = new List<int>();

            layerCategoryInk.Add((int)LayerCategory.NET_NODE);
            layerCategoryInk.Add((int)LayerCategory.NET_CONNECTOR);

            foreach (IAction action in (List<IAction>)currentAction)
            {
                #region Figure Insert, Delete

                CreateFigureOnLayerAction createFigureOnLayerAction = action as CreateFigureOnLayerAction;

                if (createFigureOnLayerAction != null)
                {
                    if (layerCategoryInk.Contains(createFigureOnLayerAction.Figure.Category))
                    {
                        isNeedMfgUpdate = true;

                        break;
                    }
                }

                DeleteFigureOnLayerAction deleteFigureOnLayerAction = action as DeleteFigureOnLayerAction;

                if (deleteFigureOnLayerAction != null)
                {
                    if (layerCategoryInk.Contains(deleteFigureOnLayerAction.Figure.Category))
                    {
                        isNeedMfgUpdate = true;

                        break;
                    }
                }

                #endregion

                #region Figure Update, Change

                ChangeFigureAction changeFigureAction = action as ChangeFigureAction;

                if (changeFigureAction != null)
                {
                    // A change counts when either the old or the new figure is in a relevant
                    // category. This covers figures that move into or out of the node and
                    // connector layers.
                    if (layerCategoryInk.Contains(changeFigureAction.OldFigure.Category)
                        || layerCategoryInk.Contains(changeFigureAction.NewFigure.Category))
                    {
                        isNeedMfgUpdate = true;

                        break;
                    }
                }

                UpdateFigureAction updateFigureAction = action as UpdateFigureAction;

                if (updateFigureAction != null)
                {
                    if (layerCategoryInk.Contains(updateFigureAction.OldFigure.Category)
                        || layerCategoryInk.Contains(updateFigureAction.UptFigure.Category))
                    {
                        isNeedMfgUpdate = true;

                        break;
                    }
                }

                #endregion

                #region Entity Create, Delete

                CreateEntityAction createEntityAction = action as CreateEntityAction;

                if (createEntityAction != null)
                {
                    // Only SchmConn entities are examined on create and delete. Other entity kinds
                    // never set the flag here.
                    SchmConn createConn = createEntityAction.Entity as SchmConn;

                    if (createConn != null)
                    {
                        if (layerCategoryInk.Contains(createConn.Type))
                        {
                            isNeedMfgUpdate = true;

                            break;
                        }
                    }
                }

                DeleteEntityAction deleteEntityAction = action as DeleteEntityAction;

                if (deleteEntityAction != null)
                {
                    SchmConn deleteConn = deleteEntityAction.Entity as SchmConn;

                    if (deleteConn != null)
                    {
                        if (layerCategoryInk.Contains(deleteConn.Type))
                        {
                            isNeedMfgUpdate = true;

                            break;
                        }
                    }
                }

                #endregion

                #region Entity Update

                UpdateEntityAction updateEntityAction = action as UpdateEntityAction;

                if (updateEntityAction != null)
                {
                    // Any update whose original entity is a WhtBundle sets the flag, whatever
                    // property changed.
                    if (updateEntityAction.OrgEntity is WhtBundle)
                    {
                        isNeedMfgUpdate = true;

                        break;
                    }
                }

                #endregion
            }

            // The handler detaches from the active design's manager after the scan, so it runs
            // once per Undo or Redo call. Each call attaches it again before acting.
            _app.ActiveDesign.ActionManager.CollectionChanged -= ActionManager_CollectionChanged;
        }

        /// <summary>
        /// Reapplies the last undone action. It follows the same sequence as Undo: guard checks,
        /// tree suspension, the optional MFG hook, tree regeneration, the MFG or wiring refresh,
        /// redraw, and creation-info rebuild.
        /// </summary>
        public bool Redo()
        {
            if (NotSelectMode(_app.ActiveDesign))
                return false;

            ICircuitDesign design = _app.ActiveDesign;

            // The same EnableAction test as in Undo decides whether the whole history is cleared
            // before redoing.
            if (design.ActionManager.CanRedo && !EnableAction(design))
            {
                design.EnableSaveDirty = true;   // design (editor) 를 close 할 경우 물어봄.
                design.ActionManager.Clear();
            }

            if (!design.ActionManager.CanRedo)
            {
                _app.AppendOutputTxt(MenuStrings.Redo_stack_is_empty);
                return false;
            }

            int figCntBefore = design.Presentor.FigureContainer.TotalFigures;
            BeginTreeListUnboundLoad(design.ObjectTree);
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                    BeginTreeListUnboundLoad(design.Project.ShareTree);
            }

            if (design.ObjectTree != null)
                design.ObjectTree.HoldOnUpdate = true;
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                    (design.Project.ShareTree).HoldOnUpdate = true;
            }

            // Attached before Redo so the handler can flag MFG-relevant changes in the action
            // being reapplied.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.MFG.ToString())
                design.ActionManager.CollectionChanged += ActionManager_CollectionChanged;

            design.ActionManager.Redo();
            UpdateTreeExecutor(design);
            UpdateRequestTreeExecutor(design);

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.MFG.ToString() &&
                isNeedMfgUpdate)
            {
                Cursor.Current = Cursors.WaitCursor;

                if (MFGHelper.NodeLengthMap.ContainsKey(_app.ActiveDesign.Id))
                    MFGHelper.NodeLengthMap[_app.ActiveDesign.Id].Clear();

                MFGHelper.UpdateMfgMapAndGrid(design, 1, false, false);

                Cursor.Current = Cursors.Default;
                isNeedMfgUpdate = false;
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Wiring.ToString())
            {
                SubHelper.UpdateGroupTree(_app);
            }

            if (design.ObjectTree != null)
                design.ObjectTree.HoldOnUpdate = false;
            if (design.Project != null)
            {
                if(design.Project.ShareTree != null)
                design.Project.ShareTree.HoldOnUpdate = false;
            }

            EndTreeListUnboundLoad(design.ObjectTree);
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                    EndTreeListUnboundLoad(design.Project.ShareTree);
            }

            int figCntAfter = design.Presentor.FigureContainer.TotalFigures;
            // Example: 50 figures before and 52 after means the redo recreated figures, so drawing
            // order is rebuilt. No change or a decrease skips the reorder.
            if(figCntAfter - figCntBefore > 0)
                CADUtil.ReorderDrawingObjs(_app);

            foreach (var item in _app.LiveDesigns)
            {
                ICircuitDesign cirDoc = item.Value;
                cirDoc.Presentor.View.RenderAll(true);
            }

            ArrangeCreationinfo();

            _app.UpdateToolbarUIs(null);
            _app.ActivateProperty(true);

            return true;
        }

        /// <summary>
        /// Brings the project's ObjectCreationManager into line with the entities present in the
        /// live designs. It first registers each entity missing from its creation info. It then
        /// removes name links that point into an open design but to an entity no longer there,
        /// drops names left with no links, and pushes the result back to the project. It returns at
        /// once when the project has no creation manager.
        /// </summary>
        public void ArrangeCreationinfo()
        {
            ObjectCreationManager objectCreationMgr = _app.Project.ObjectCreationMgrFromDB;
            if (objectCreationMgr == null)
                return;

            List<string> workList = new List<string>();

            // Maps each live design key to the ids of every entity it contains. It is used below
            // both to register entities and to decide which links are stale.
            Dictionary<string, List<string>> levellingEntityIdMap = new Dictionary<string, List<string>>();

            foreach (var item in _app.LiveDesigns)
            {
                ICircuitDesign design = item.Value;

                if (!levellingEntityIdMap.ContainsKey(item.Key))
                    levellingEntityIdMap.Add(item.Key, new List<string>());

                foreach (EntityPack entityPack in design.CDocument.EntityMgr.Entities.Values)
                {
                    if (!levellingEntityIdMap[item.Key].Contains(entityPack.Id))
                        levellingEntityIdMap[item.Key].Add(entityPack.Id);

                    ObjectCreationInfo info = objectCreationMgr.CreationInfo(entityPack);

                    // Entities with no creation info for their kind are only recorded in the id
                    // map, not registered.
                    if (info == null)
                        continue;

                    // Adds the entity under the design's Id only when that info does not already
                    // hold it, so repeated calls do not duplicate links.
                    if (!info.Contains(entityPack))
                    {
                        ObjectCreationInfo creationInfo = objectCreationMgr.CreationInfo(entityPack);
                        creationInfo.AddItem(design.Id, entityPack);
                    }
                }

            }

            // Keyed by name, listing links to remove. Stale links are collected first and removed
            // in a later pass, because removing them inside the enumeration over
            // NameToEntityInfoMap would change the collections being iterated.
            Dictionary<string, List<NameLinkInfo>> itemsTaoBeRemoved = new Dictionary<string, List<NameLinkInfo>>();

            List<string> emptyNamesToBeRemoved = new List<string>();

            foreach (KeyValuePair<EntityType, ObjectCreationInfo> keyValue in objectCreationMgr.CreationInfos)
            {
                foreach (KeyValuePair<string, List<NameLinkInfo>> keyValue2 in keyValue.Value.NameToEntityInfoMap)
                {
                    foreach (var linkInfo in keyValue2.Value)
                    {
                        // Only links whose design is currently open are judged. Links into closed
                        // designs are kept, since their entities cannot be checked here. Example:
                        // live design D1 holds E1 and E2, and name R1 links (D1,E1), (D1,E3) and
                        // (D2,E5) with D2 closed. Only (D1,E3) is collected.
                        if (levellingEntityIdMap.ContainsKey(linkInfo.DesignId))
                        {
                            if (!levellingEntityIdMap[linkInfo.DesignId].Contains(linkInfo.Id))
                            {
                                if (!itemsTaoBeRemoved.ContainsKey(keyValue2.Key))
                                    itemsTaoBeRemoved.Add(keyValue2.Key, new List<NameLinkInfo>());

                                itemsTaoBeRemoved[keyValue2.Key].Add(linkInfo);
                            }
                        }
                    }
                }
            }

            foreach (var item in itemsTaoBeRemoved)
            {
                // A stale link is removed from every creation info that has the same name, not
                // only from the one where it was found.
                foreach (var objectCreationInfo in objectCreationMgr.CreationInfos.Where(d => d.Value.NameToEntityInfoMap.ContainsKey(item.Key)))
                {

                    foreach (var removeItem in item.Value)
                    {
                        objectCreationInfo.Value.NameToEntityInfoMap[item.Key].Remove(removeItem);
                    }

                }
            }

            foreach (var objectCreationInfo in objectCreationMgr.CreationInfos)
            {
                foreach (var item in objectCreationInfo.Value.NameToEntityInfoMap)
                {
                    // Names whose link list became empty, whether just now or earlier, are
                    // gathered for removal in the next pass.
                    if (item.Value.Count() == 0)
                    {
                        emptyNamesToBeRemoved.Add(item.Key);
                    }
                }
            }

            // Each empty name is removed from every creation info where it has no links left.
            foreach (string item in emptyNamesToBeRemoved)
            {
                foreach (var objectCreationInfo in objectCreationMgr.CreationInfos)
                {
                    if (objectCreationInfo.Value.NameToEntityInfoMap.ContainsKey(item)
                        && objectCreationInfo.Value.NameToEntityInfoMap[item].Count() == 0)
                        objectCreationInfo.Value.NameToEntityInfoMap.Remove(item);
                }
            }

            // The cleaned manager is handed back to the project, which applies it as its creation
            // state.
            _app.Project.UpdateCreationManager(objectCreationMgr);
        }

        #region Tree Update 공통
        /// <summary>
        /// Regenerates the design and share trees only when the undo or redo set at least one dirty
        /// flag. It then resets all three flags, so the next call does not regenerate again.
        /// </summary>
        private void UpdateTreeExecutor(ICircuitDesign design)
        {
            bool designTreeDirty = design.NeedToRegenDesignTreeDirty;
            bool shareTreeDirty  = design.NeedToRegenShareTreeDirty;
            bool refreshShareTree = design.NeedToRefreshShareTreeDirty;
            if (designTreeDirty || shareTreeDirty || refreshShareTree)
            {
                UpdateTreeAction updateTree = new UpdateTreeAction(design, designTreeDirty, shareTreeDirty, refreshShareTree);
                updateTree.Execute();

                design.NeedToRegenDesignTreeDirty = false;
                design.NeedToRegenShareTreeDirty = false;
                design.NeedToRefreshShareTreeDirty = false;
            }
        }

        /// <summary>
        /// When the request tree was flagged dirty, it is refreshed through ActivateRequest for
        /// this design, and the flag is then cleared.
        /// </summary>
        private void UpdateRequestTreeExecutor(ICircuitDesign design)
        {
            bool needToRefreshRequestTreeDirty = design.NeedToRefreshRequestTreeDirty;
            if (needToRefreshRequestTreeDirty == true)
            {
                design.App.ActivateRequest(design);
                design.NeedToRefreshRequestTreeDirty = false;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Returns true when the presenter's current controller is not a selection service, meaning
        /// some tool is in control. Undo and Redo refuse to act in that state.
        /// </summary>
        private bool NotSelectMode(ICircuitDesign design)
        {
            ISelectionService s = design.Presentor.Controller as ISelectionService;
            if (s != null)
                return false;
            return true;
        }

        #region Copy && Paste

        /// <summary>
        /// Takes a snapshot of the current selection into the copy fields. It returns false with no
        /// design, no selection, or an empty snapshot. A circuit document fills _cpyInfo and a
        /// symbol document fills _cpyInfoFSM.
        /// </summary>
        public bool Copy()
        {
            // Both buffers are cleared first, so a failed copy never leaves an older snapshot for
            // Paste to use.
            _cpyInfo	= null;
			_cpyInfoFSM = null;

            if (_app.ActiveDesign == null)
                return false;

            if (_app.ActiveDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
                return false;

			string noItemOut = _app.Localizer.GetCaption(MenuStrings.No_object_to_copy_);

			if(_app.ActiveDesign.CDocument != null)
			{
				_cpyInfo = new CopyInfo(_app.ActiveDesign);

				// When the circuit snapshot holds nothing copyable, the method reports it and
				// stops before the symbol document is examined.
				if (_cpyInfo.Empty)
				{
					_cpyInfo = null;
					_app.AppendOutputTxt(noItemOut);
					return false;
				}
			}

			if (_app.ActiveDesign.SymDocument != null)
			{
				_cpyInfoFSM = new CopyInfoFromSymbolModule(_app.ActiveDesign);

				if (_cpyInfoFSM.Empty)
				{
					_cpyInfoFSM = null;
					_app.AppendOutputTxt(noItemOut);
					return false;
				}
			}

            return true;
        }

        /// <summary>
        /// Paste is possible when an internal snapshot exists, or when the system clipboard has
        /// text, an image, or an Excel "XML Spreadsheet" block.
        /// </summary>
        public bool CanPaste()
        {
            if (_app.ActiveDesign == null)
                return false;

            if (_cpyInfo != null || _cpyInfoFSM != null)
                return true;

            if (Clipboard.ContainsText() || Clipboard.ContainsImage() ||
				  Clipboard.ContainsData("XML Spreadsheet"))
                return true;

            return false;
        }

		/// <summary>
		/// Chooses one paste source in order: the circuit snapshot, then the symbol-module
		/// snapshot, then the system clipboard. The clipboard is tried as an Excel table, then as
		/// Unicode text, then as a bitmap. Except for the grid-mismatch and empty-clipboard cases,
		/// it installs a CircuitPasteTool or TableTool as the controller, and the user places the
		/// result.
		/// </summary>
		public bool Paste()
        {
            if (_app.ActiveDesign == null)
                return false;

			#region Plain Copy and Paste
            if (_cpyInfo != null)
            {
                if (_app.ActiveDesign.CDocument == null)
                    return false;

                // Objects copied on one grid may only be pasted onto a sheet whose X grid step
                // matches within 0.001. Example: a copy taken at grid 2.5 cannot go onto a sheet
                // with a step of 5.0, unless it holds only primitive figures.
                if (!GeometryUtil.AreEqual(_cpyInfo.Grid, _app.ActiveDesign.CDocument.Sheet.GridStepX, 0.001) && !_cpyInfo.OnlyPrimitive)
                {
                    _app.AppendOutputTxt(MenuStrings.Copying_item_cannot_be_pasted_in_the_design__pasting_grid_is_different_);
                    return false;
                }
                CircuitPasteTool tool = new CircuitPasteTool(_app.ActiveDesign, _cpyInfo);
                _app.ActiveDesign.Presentor.Controller = tool;
            }
			#endregion

			#region Plain Copy and Paste From Symbol Module
			else if (_cpyInfoFSM != null)
			{
				CircuitPasteTool tool = new CircuitPasteTool(_app.ActiveDesign, _cpyInfoFSM);
				_app.ActiveDesign.Presentor.Controller = tool;
			}
			#endregion
			
			#region External Copy and Paste
			else
            {
                IDataObject idata = Clipboard.GetDataObject();

                // Excel data is tried first, because a copied Excel range also places text on the
                // clipboard, and without this check that text would be pasted through the XML text
                // path instead.
                if (PasteExcelTable(idata))
                    return true;

                // Clipboard text is handed to CircuitPasteTool as XML. A null or empty result
                // falls through to the bitmap check.
                string clipboardXml = Clipboard.GetData(DataFormats.UnicodeText) as string;
                // string type일 경우에다가
                if (string.IsNullOrEmpty(clipboardXml) == false)
                {
                    CircuitPasteTool tool = new CircuitPasteTool(_app.ActiveDesign, clipboardXml);
                    _app.ActiveDesign.Presentor.Controller = tool;
                }
                else //something null exception check 
                {
                    Bitmap clipboardImage = Clipboard.GetData(DataFormats.Bitmap) as Bitmap;

                    if (clipboardImage != null)
                    {
                        CircuitPasteTool tool = new CircuitPasteTool(_app.ActiveDesign, clipboardImage);
                        _app.ActiveDesign.Presentor.Controller = tool;
                    }
                    else
                    {
                        _app.AppendOutputTxt(MenuStrings.No_object_to_Paste_);

                        return false;
                    }
                }
            }
			#endregion

            return true;
        }

        /// <summary>
        /// Stores the active circuit design's selection in a new LibraryCopyPaster for a later
        /// LibraryPaste. It needs a design, a non-empty selection and a circuit document.
        /// </summary>
        public bool LibraryCopy()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            IDictionary<string, IFigure> figs = design.Presentor.SelectionService.SelectionFigures;
            if (figs.Count == 0)
                return false;

            if (_app.ActiveDesign.CDocument == null)
                return false;

            _lcp = new LibraryCopyPaster();
            _lcp.Copy(design);

            return true;
        }

        /// <summary>
        /// Returns false unconditionally. LibraryPaste does not consult this and checks _lcp on its
        /// own.
        /// </summary>
        public bool CanLibraryPaste()
        {
            return false;
        }

        /// <summary>
        /// Pastes whatever the last LibraryCopy captured into the active design and returns the
        /// paster's own result.
        /// </summary>
        public bool LibraryPaste()
        {
            if (_lcp == null)
                return false;

            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            bool result = _lcp.Paste(design);
            return result;
        }
        #endregion

        #region Edit Utility

        /// <summary>
        /// Deletes the current selection through DeleteCommand. Both trees are held from updating
        /// while it runs and have their selection cleared afterwards, so no tree keeps pointing at
        /// deleted nodes.
        /// </summary>
        public bool Delete()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            if (design.ObjectTree != null)
                design.ObjectTree.HoldOnUpdate = true;
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                design.Project.ShareTree.HoldOnUpdate = true;
            }

            DeleteCommand cmd = new DeleteCommand(_app.ActiveDesign);
            bool ret = cmd.Run();

            if (design.ObjectTree != null)
            {
                design.ObjectTree.HoldOnUpdate = false;
                design.ObjectTree.ClearSelect();
            }
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                {
                    design.Project.ShareTree.HoldOnUpdate = false;
                    design.Project.ShareTree.ClearSelect();
                }
            }

            return ret;
        }

        /// <summary>
        /// Works like Delete, but deletes the figures passed in from the context menu instead of
        /// letting DeleteCommand use the selection.
        /// </summary>
        public bool DeleteFromCxtMenu(Dictionary<string , IFigure> figMap)
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            if (design.ObjectTree != null)
                design.ObjectTree.HoldOnUpdate = true;
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                    design.Project.ShareTree.HoldOnUpdate = true;
            }

            DeleteCommand cmd = new DeleteCommand(_app.ActiveDesign);
            cmd.Figures = figMap;
            bool ret = cmd.Run();

            if (design.ObjectTree != null)
            {
                design.ObjectTree.HoldOnUpdate = false;
                design.ObjectTree.ClearSelect();
            }
            if(design.Project != null)
            {
                if(design.Project.ShareTree != null)
                {
                    design.Project.ShareTree.HoldOnUpdate = false;
                    design.Project.ShareTree.ClearSelect();
                }
            }

            return ret;
        }

        /// <summary>
        /// Installs an IndicatorAdderTool for the given indicator figure. The figure is added when
        /// the user places it, and a null figure is refused.
        /// </summary>
        public bool AddIndicator(IFigure indicatorF)
        {
            if (indicatorF == null)
                return false;

            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            IndicatorAdderTool tool = new IndicatorAdderTool(design , indicatorF);
            design.Presentor.Controller = tool;

            return true;
        }

        /// <summary>
        /// Starts an indicator connection only when the selection filters to exactly one circuit
        /// object and that object includes an INDICATOR figure. The tool then works on the first
        /// indicator figure found.
        /// </summary>
        public bool ConnectIndicator()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            SelectionFilterInfo filteredResult = ContextMenuHelper.FilteredResult(design, design.Presentor.SelectionService.SelectionFigures);

            if (filteredResult.ContainsCircuitF == false)
                return false;

            if (filteredResult.Result != FilterResult.SingleCircuitObject)
                return false;

            if (!filteredResult.CircuitFigureMap.ContainsKey((int)LayerCategory.INDICATOR))
                return false;

            List<IFigure> figs = filteredResult.CircuitFigureMap[(int)LayerCategory.INDICATOR];

            CircuitDesignPresentor.Tool.IndicatorConnectionTool indiTool = new CircuitDesignPresentor.Tool.IndicatorConnectionTool(design, figs.First());
            design.Presentor.Controller = indiTool;

            return true;
        }

        /// <summary>
        /// Selects every figure in the active CAD view, then passes that selection to
        /// ClipSelController and redraws.
        /// </summary>
        public bool SelectAll()
        {
			
			CadControl cadPresentor = _app.ActiveDesign.Presentor as ZenbeNex.CadControl;
            cadPresentor.SelectionService.SelectAll();

            // The controller gets a copy of the selected figures, so later selection changes do
            // not alter the list it is working on.
            var client = new ClipSelController(_app, new List<IFigure>(cadPresentor.SelectionService.SelectionFigures.Values));
            client.Do();

            cadPresentor.RenderAll(false);

            return true;
        }

        /// <summary>
        /// Grows the current selection using ExtendSelector on the active design. It always returns
        /// true.
        /// </summary>
        public bool ExtendSelection()
        {
            ExtendSelector extSel = new ExtendSelector(_app.ActiveDesign);
            extSel.Do();
            return true;
        }
		
        /// <summary>
        /// Opens a non-modal find window for the active design, owned by the ribbon's parent.
        /// SearchFormShowed keeps a second window from opening while one is already showing.
        /// </summary>
        public bool Find()
        {
            ICircuitDesign design = _app.ActiveDesign;

            if (design == null)
                return false;

            AboveApp aboveApp = design.App as AboveApp;

            if (aboveApp != null)
            {
                if (aboveApp.SearchFormShowed)
                    return false;

                aboveApp.SearchFormShowed = true;
            }

            // The cast assumes _app is an AboveApp. Guis provides the owner window for the form.
            AppGuis guis = (_app as AboveApp).Guis;

            FrmFind findForm = new FrmFind(design);
            findForm.Show(guis.Ribbon.Parent);

            return true;
        }

        /// <summary>
        /// Projectmgr Preview 모드에서만 사용되는 SharedFind 명령어
        /// 2019.03.11 : 현재 사용되지 않는 명령어이기 때문에 사용하려면 xml에 등록 필요
        /// </summary>
        /// <returns></returns>
        public bool SharedFind()
        {
            ICircuitDesign design = _app.ActiveDesign;

            if (design == null)
                return false;

            // Runs FindSharedCmd, which shows its results in the find dock panel, and returns that
            // command's result.
            AppGuis guis = (_app as AboveApp).Guis;

            FindSharedCmd cmd = new FindSharedCmd(design, guis.FindDockPanel, null);
            return cmd.Run();
        }

        /// <summary>
        /// Opens a modal harness-code editor for all selected figures in the current design. With
        /// no selection it writes a message to the output and returns false.
        /// </summary>
        public bool SetAllHarnessCode()
        {
            List<IFigure> figs = CurrentDesign.Presentor.SelectionService.SelectionFigures.Select(d => d.Value).ToList();
            if(figs.Count == 0)
            {
                _app.AppendOutputTxt(LocalizationPackage.MenuStrings.Fail_to_add_note);
                return false;
            }
            FrmHarnessCodeEditor frm = new FrmHarnessCodeEditor(CurrentDesign, figs);

            frm.ShowDialog();
            return true;
        }

        /// <summary>
        /// Delegates to the application's UploadWireSpec and returns its result. It returns false
        /// when there is no active design or when _app is not an AboveApp.
        /// </summary>
        public bool SetWireSpec()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            AboveApp app = _app as AboveApp;
            if (app != null)
            {
                bool ret = app.UploadWireSpec();
                return ret;
            }
            return false;
        }

        /// <summary>
        /// Drops both internal copy snapshots, so CanPaste and Paste fall back to the system
        /// clipboard.
        /// </summary>
        public void InitCopyInfo()
        {
            _cpyInfo = null;
            _cpyInfoFSM = null;
        }

        // tree update 를 막지 않으면 수 천 regenerate Tree 가 발생하여 매우 느려진다.
        private void BeginTreeListUnboundLoad(IObjectTree ot)
        {
            if (ot == null)
                return;

            // Only DevExpress TreeList GUIs support unbound loading. Any other tree GUI is
            // silently skipped, and the matching End call skips it the same way.
            TreeList treeList = ot.TreeGui as TreeList;
            if (treeList != null)
                treeList.BeginUnboundLoad();
        }

        private void EndTreeListUnboundLoad(IObjectTree ot)
        {
            if (ot == null)
                return;

            TreeList treeList = ot.TreeGui as TreeList;
            if (treeList != null)
                treeList.EndUnboundLoad();
        }
        #endregion

        /// <summary>
        /// Returns false as soon as an undoable MultiAction holds a name edit or a forced diagram
        /// update that lists another open design with undo or redo history of its own. It returns
        /// true otherwise, including when nothing can be undone.
        /// </summary>
        private bool EnableAction(ICircuitDesign design)
        {
            // The undoable actions are copied into a list before they are scanned, so the scan
            // does not enumerate the manager's stack directly.
            var undoActions = new List<IAction>(design.ActionManager.EnumUndoableActions());

            var project = design.Project;

            foreach (var undoAction in undoActions)
            {
                MultiAction multi = undoAction as MultiAction;

                if (multi != null)
                {
                    foreach (var item in (List<IAction>)multi)
                    {
                        EditNameAction enforceUpdateDiagramsAction = item as EditNameAction;

                        if (enforceUpdateDiagramsAction != null)
                        {
                            if (EnableUndoRedo(project, enforceUpdateDiagramsAction.EnforceUpdateDesignIds))
                                return false;
                        }

                        EnforceUpdateDiagramsAction enforceUpdateDiagramsAction2 = item as EnforceUpdateDiagramsAction;

                        if (enforceUpdateDiagramsAction2 != null)
                        {
                            if (EnableUndoRedo(project, enforceUpdateDiagramsAction2.UpdateDesignIds))
                                return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when any listed design is open and can undo or redo. Designs that are not
        /// open are ignored. An empty id list gives false.
        /// </summary>
        private bool EnableUndoRedo(IProject project, IEnumerable<string> designIds)
        {
            foreach (var designId in designIds)
            {
                if (project.ContainsLiveDesign(designId))
                {
                    ICircuitDesign targetDesign = project.FindLiveDesign(designId);

                    if (targetDesign.ActionManager.CanUndo || targetDesign.ActionManager.CanRedo)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Loads a DXF file chosen in a file dialog, converts its contents to figures, and installs
        /// a paste tool so the user can place them. It stops quietly when there is no active CAD
        /// control or the dialog is cancelled.
        /// </summary>
        public void ImportDxf()
        {
            CadControl cadControl = _app.ActiveCAD;

            if (cadControl == null)
                return;

           
            DxfModel dxfModel = DxfFileInterface.LoadWwDxfModelWithFileDialog();

            if (dxfModel == null)
                return;

            AutoCadFileToFigureConverter converter = new AutoCadFileToFigureConverter(cadControl, dxfModel);

            IList<IFigure> figs = converter.Convert();

            foreach (var item in figs)
            {
                // Each converted figure gets a fresh ID, so imported figures do not share ids with
                // each other or with existing figures.
                FigureCvtUtil.ReAssignID(item);

                IText iText = item as IText;
                
                if(iText != null)
                {
                    // Imported text uses a fixed width ratio of 0.85 instead of the value given by
                    // the converter.
                    iText.FontWidthRatio = 0.85f;
                }
            }

            CircuitPasteTool tool = new CircuitPasteTool(_app.ActiveDesign, new List<IFigure>(figs));
            
            _app.ActiveDesign.Presentor.Controller = tool;

        }

        // string PasteExcel 에서 가져옴.
        private bool PasteExcelTable(IDataObject dataObject)
        {
            // Reads the clipboard's SpreadsheetML block ("XML Spreadsheet") and starts a TableTool
            // that has the same cell texts and alignment styles. It returns false when the
            // clipboard holds no such stream, so Paste can try other formats.
            MemoryStream clipboardObj = dataObject.GetData("XML Spreadsheet") as MemoryStream;

            if (clipboardObj == null)
                return false;

            // The last byte of the stream is cut off before parsing, so a trailing terminator
            // after the root element does not reach XElement.Load.
            clipboardObj.SetLength(clipboardObj.Length - 0x1L);

            XElement xDoc = XElement.Load(clipboardObj);

            // Every element and attribute is looked up in the SpreadsheetML namespace, because
            // unqualified names would not match.
            string ns        = "urn:schemas-microsoft-com:office:spreadsheet";
            XNamespace xmlns = "urn:schemas-microsoft-com:office:spreadsheet";
            // csv의 생략되는 것들.
            XName xWorksheet = XName.Get("Worksheet", ns);
            XName xTable     = XName.Get("Table",     ns);
            XName xRow       = XName.Get("Row",       ns);
            XName xCell      = XName.Get("Cell",      ns);
            XName xData      = XName.Get("Data",      ns);
            XName xFormula   = XName.Get("Formula",   ns);
            XName xStyles    = XName.Get("Styles",    ns);
            XName xStyle     = XName.Get("Style",     ns);
            XName xAlignment = XName.Get("Alignment", ns);
            XName xid        = XName.Get("ID",        ns);
            XName xHorizontal = XName.Get("Horizontal", ns);
            XName xVertical  = XName.Get("Vertical", ns);
            XName xStyleID   = XName.Get("StyleID", ns);
            XName xIndex     = XName.Get("Index", ns);

            XElement xTableElement = xDoc.Element(xWorksheet).Element(xTable);

            // CSV의 Define부분
            var xRowList = new List<XElement>(xTableElement.Elements(xRow));


            int rowCount = xRowList.Count;
            int columnCount = 0x0;

            // Cell alignments are defined once in the Styles section and referenced from cells by
            // StyleID, so they are gathered into tableStyle first.
            XElement xStylesElement = xDoc.Element(xStyles);

            var xStyleList = new List<XElement>(xStylesElement.Elements(xStyle));

            // 배치 정렬 style을 불러들임.

            // key : style id , value : 배치 정렬 style class.
          Dictionary<string, ExcelClipboardAlignmentStyle> tableStyle = new Dictionary<string, ExcelClipboardAlignmentStyle>();

            // styleid와 배치 정렬을 읽어서 style id별 딕셔너리 작성
            foreach (XElement element in xStyleList)
            {
                XAttribute xID = element.Attribute(xid);
                var alignmentElement = new List<XElement>(element.Descendants(xAlignment));

                // Only styles with exactly one Alignment element and at least one of Horizontal or
                // Vertical are stored. A missing Horizontal defaults to "Left" and a missing
                // Vertical to "Center". The first style seen for an ID is kept.
                if (alignmentElement.Count == 1)
                {
                    XElement xAlignmentElement = alignmentElement[0];
                    XAttribute xHorizontalAttribute = xAlignmentElement.Attribute(xHorizontal);
                    XAttribute xVerticalAttribute   = xAlignmentElement.Attribute(xVertical);
                   
                    if(xHorizontalAttribute == null && xVerticalAttribute == null)
                    {
                        continue;
                    }

                    string xHorizontalValue = xHorizontalAttribute != null ? xHorizontalAttribute.Value : "Left";
                    string xVerticalValue   = xVerticalAttribute != null? xVerticalAttribute.Value : "Center";

                    string id = xID.Value;

                    if (!tableStyle.ContainsKey(id))
                    {
                        // 배치 클래스 선언.
                        ExcelClipboardAlignmentStyle alignment = new ExcelClipboardAlignmentStyle()
                        {
                            StyleID = id,
                            Horizontal = xHorizontalValue,
                            Vertical = xVerticalValue
                        };
                    
                        tableStyle.Add(id, alignment); // style id마다 배치 style 저장.
                    }
                }
            }

            // The column count is the widest row. A cell's Index attribute jumps the count to that
            // column. Example: a row with A, then B at Index 4, then C gives 1, 4 and 5, so the
            // row is 5 columns wide.
            foreach (XElement element in xRowList)
            {
                int cellCount = 0;
                foreach (XElement cell in element.Descendants(xCell))
                {
                    XAttribute index = cell.Attribute(xIndex);
                    cellCount = index != null ? int.Parse(index.Value) : cellCount + 1;
                }

                if (cellCount > columnCount)
                    columnCount = cellCount;
            }

            #region 2015.10.14 - xcel paste 할 때 기존 -1인 부분 제대로 표현 가능하도록 빈칸 true값 string으로 대신 입력
            // Cells are placed by their order within the row. An ss:Index attribute that skips
            // columns moves placement to that column.
            int currentCellIndex = 0x0;
            // Every slot starts as an empty string and a blank cell, so columns skipped by Index,
            // and short rows, still hold values when the tool reads them.
            string[,] table = new string[rowCount,columnCount];
            ExcelClipboardCell[,] excelClipboardCells = new ExcelClipboardCell[rowCount, columnCount];
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
                {
                    table[rowIndex, columnIndex]       = string.Empty;
                    excelClipboardCells[rowIndex, columnIndex] = new ExcelClipboardCell();
                }
            }

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                IEnumerable<XElement> xCellList = xRowList[rowIndex].Descendants(xCell);
                foreach (XElement element in xCellList)
                {
                    // Index is 1-based and is converted to the 0-based column. Cells that follow
                    // continue from there. In the row above, A goes to column 0, B to column 3 and
                    // C to column 4.
                    XAttribute index = element.Attribute(xIndex);
                    if (index != null)
                        currentCellIndex = int.Parse(index.Value) - 1;

                    XAttribute styleID = element.Attribute(xStyleID);
                    if (styleID != null)
                        excelClipboardCells[rowIndex, currentCellIndex].StyleID = styleID.Value;
                    
                    table[rowIndex, currentCellIndex]       = element.Value;
                    excelClipboardCells[rowIndex, currentCellIndex].Value = element.Value;
                    currentCellIndex++;
                }
                // The column position resets for each row, because Index jumps apply only within
                // their own row.
                currentCellIndex = 0x0;
            }

            // The tool receives the dimensions, the per-cell values with style ids, and the style
            // map. CellTexts supplies the plain text grid, and the table is created once the user
            // places it.
            TableTool tableTool = new TableTool(CAD, new TableCreationInfo(rowCount, columnCount), excelClipboardCells , tableStyle);
            tableTool.CellTexts = table;
            CAD.Controller = tableTool;

            return true;

            #endregion
        }
        #endregion

        #region Circuit Creation
        /// <summary>
        /// Starts a parent-child relation between net nodes. A single NET_NODE figure must be
        /// selected. A picking tool limited to the NET_NODE layer is then installed, and
        /// RelationOccured handles the node the user picks next.
        /// </summary>
        public bool ExecuteRelation()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            IFigure selectedFigure = design.Presentor.SelectionService.GetSingleSelectedFigure();

            if (selectedFigure == null)
                return false;

            if (selectedFigure.Category != (int)LayerCategory.NET_NODE)
                return false;

            HilightPickingTool tool = new HilightPickingTool(design, MfgLayerCategory.NET_NODE.ToString());
            design.Presentor.Controller = tool;
            tool.CollisionOccured += new HilightPickingTool.CollisionOccurHandler(RelationOccured);

            return true;
        }

        /// <summary>
        /// The picked node becomes the parent of the node that was selected. Updated copies of both
        /// SchmConns are built: the child copy gets ParentId set to the picked node's Id, and the
        /// parent copy lists the child. Both are submitted as (old, new) pairs through
        /// CircuitComponentCreation. Selection mode is restored afterwards.
        /// </summary>
        private void RelationOccured(ZenbeNex.Kernel.ICollisionChecker collCheck)
        {
            ICircuitDesign design = _app.ActiveDesign;
            IList<IFigure> selectedFigure = design.Presentor.SelectionService.GetSelectedFigures((int)LayerCategory.NET_NODE);

            string figure2 = collCheck.CollisionFigure.UniqueName;

            if (selectedFigure == null)
                return;

            string figure1 = selectedFigure[0].UniqueName;

            SchmConn toConn = FindQueries.Schm(design, figure2);
            SchmConn fromConn = FindQueries.Schm(design, figure1);

            // When either figure has no matching SchmConn, nothing changes, and the picking tool's
            // state is left as it is.
            if (toConn == null || fromConn == null)
                return;

            // Copies are edited, not the live entities, so the operation can hold before-and-after
            // pairs for the update.
            SchmConn newParentConn = new SchmConn(toConn);
            SchmConn oldParentConn = new SchmConn(fromConn);

            oldParentConn.ParentId = toConn.Id;
            newParentConn.AddChildId(oldParentConn);

            

            EntityOperationInfo entityInfo = new EntityOperationInfo();

            entityInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(toConn, newParentConn));
            entityInfo.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(fromConn, oldParentConn));

            

            CircuitComponentCreation CmpCreation = new CircuitComponentCreation(design, entityInfo);
            CmpCreation.Execute();

            design.Presentor.View.RestoreSelectionMode();
        }

        #endregion

        #region MFG

        /// <summary>
        /// 토폴로지 이동
        /// </summary>
        /// <returns></returns>
        public bool ExecuteMoveLayout()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            // The selection is cleared before the move tool starts, so existing selections do not
            // get mixed into the topology pick.
            design.Presentor.SelectionService.ClearAllSelections();

            MoveTopologyTool tool = new MoveTopologyTool(design);
            design.Presentor.Controller = tool;

            return true;
        }

        /// <summary>
        /// 토폴로지 회전
        /// </summary>
        /// <returns></returns>
        public bool ExecuteRotationLayout()
        {
            // Rotation is driven through picking callbacks. This only starts the node pick, and
            // the chain continues through NodeCollisionOccured and SegmentCollisionOccured to
            // RotateControl.
            NodeCollision();

            return true;
        }

        /// <summary>
        /// 토폴로지 분리
        /// </summary>
        /// <returns></returns>
        public bool ExecuteSplitLayout()
        {
            // Splits the topology through SplitTopologyCommand on the active design and returns
            // that command's result.
            SplitTopologyCommand cmd = new SplitTopologyCommand(_app.ActiveDesign);
            return cmd.Run();
        }

        /// <summary>
        /// 토폴로지 병합
        /// </summary>
        /// <returns></returns>
        public bool ExecuteMergeLayout()
        {
            ICircuitDesign design = _app.ActiveDesign;
            if (design == null)
                return false;

            // The selection is cleared first, as for the move tool, before MergeTopologyTool takes
            // control.
            design.Presentor.SelectionService.ClearAllSelections();

            MergeTopologyTool tool = new MergeTopologyTool(design);
            design.Presentor.Controller = tool;

            return true;
        }

        /// <summary>
        /// Node Selection
        /// </summary>
        private void NodeCollision()
        {
            // First rotation stage: the user picks a net node, and the figure is stored in
            // _nodeFig by the callback.
            HilightPickingTool tool = new HilightPickingTool(_app.ActiveDesign, MfgLayerCategory.NET_NODE.ToString());
            _app.ActiveDesign.Presentor.Controller = tool;
            tool.CollisionOccured += new HilightPickingTool.CollisionOccurHandler(NodeCollisionOccured);
        }

        /// <summary>
        /// Node Selection에 대한 Processing
        /// </summary>
        /// <param name="collcheck"></param>
        private void NodeCollisionOccured(ICollisionChecker collcheck)
        {
            _nodeFig = collcheck.CollisionFigure;

            // With no node figure the chain stops here, and no segment pick is started.
            if (_nodeFig == null)
                return;

            SegmentCollision();
        }

        /// <summary>
        /// Segment Selection
        /// </summary>
        private void SegmentCollision()
        {
            // Second rotation stage: the user picks a net segment on the NET_SEGMENT layer, which
            // replaces the node-picking tool as the controller.
            HilightPickingTool tool = new HilightPickingTool(_app.ActiveDesign, MfgLayerCategory.NET_SEGMENT.ToString());
            _app.ActiveDesign.Presentor.Controller = tool;
            tool.CollisionOccured += new HilightPickingTool.CollisionOccurHandler(SegmentCollisionOccured);
        }

        /// <summary>
        /// Segment Selection에 대한 Processing
        /// </summary>
        /// <param name="collcheck"></param>
        private void SegmentCollisionOccured(ICollisionChecker collcheck)
        {
            _segmentFig = collcheck.CollisionFigure;

            if (_segmentFig == null)
                return;

            RotateControl();
        }

        /// <summary>
        /// Resolves the stored node and segment figures to SchmConns by unique name.
        /// RotateTopologyTool is started only when both are found. Otherwise the segment picking
        /// tool stays active.
        /// </summary>
        private void RotateControl()
        {
            SchmConn conn1 = FindQueries.Schm(_app.ActiveDesign, _nodeFig.UniqueName);
            SchmConn conn2 = FindQueries.Schm(_app.ActiveDesign, _segmentFig.UniqueName);

            if (conn1 != null && conn2 != null)
                _app.ActiveDesign.Presentor.Controller = new RotateTopologyTool(_app.ActiveDesign, conn1, conn2);
        }

        #region ConunterPart
        /// <summary>
        /// Runs SwapConnectorCommand on the active design. The command's own result is discarded,
        /// and true is returned.
        /// </summary>
        public bool SwapConnector()
        {
            SwapConnectorCommand cmd = new SwapConnectorCommand(_app.ActiveDesign);
            cmd.Run();

            return true;
        }
        #endregion
        #endregion

        #region List Manager
        /// <summary>
        /// Opens the list manager window for the active design's project, passing it the connector
        /// and wire data panels. An empty project id stops it with false.
        /// </summary>
        public bool ExecuteListManager()
        {
            string projectId = _app.ActiveDesign.Project.Id;

            if (string.IsNullOrEmpty(projectId))
                return false;

            AppGuis guis = (_app as AboveApp).Guis;
            FrmListMgr frm = new FrmListMgr(_app, projectId, guis.ConnectorDataPanel, guis.WireDataPanel);
            frm.Show();

            return true;
        }
        #endregion
    }
}
