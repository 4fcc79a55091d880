/*
 * Deletes figures from the active design by one of three paths, chosen from the document kind and
 * active module: logic circuit documents, manufacturing documents, or symbol documents. Each path
 * hands the figures to a deletor that returns actions. The circuit and symbol paths run those
 * actions through UpdateActionInfo, while the manufacturing path records them in one ActionManager
 * transaction. The circuit path also adds object-tree, share-tree and request-tree refresh actions
 * derived from the deletion result, clears undo history for the designs it forced to update, and
 * rebuilds the trees inside a TreeList unbound-load batch. Each path that deletes ends by
 * refreshing the toolbars and re-rendering the whole view.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Delete;
// using CircuitDesignPresentor.View; (no file declares this namespace)
using GuiLabs.Undo;
using ZenbeNex;
// using ZenbeNex.CadExt; (no file declares this namespace)
// using ZenbeNex.Global; (no file declares this namespace)
using LocalizationPackage;
using Lemonade;
using CommPackage;
// using WiringSystem.Document; (no file declares this namespace)
using AccessConfigService;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignCommands.Delete
{
    public class DeleteCommand : CircuitCommand
    {
        /// <summary>
        /// Figures deleted on the circuit path. DeleteCircuitDocument fills it from the current
        /// selection only when it is empty, so a caller that presets it deletes those figures
        /// instead of the selection. The manufacturing and symbol paths read the selection directly
        /// and ignore it.
        /// </summary>
        private Dictionary<string, IFigure> _selectFigures;
        public Dictionary<string, IFigure> Figures { get { return _selectFigures; } set { _selectFigures = value; } }

        public DeleteCommand(ICircuitDesign design)
            : base(design)
        {
            Figures = new Dictionary<string, IFigure>();
        }

        /// <summary>
        /// A circuit document whose active module is neither Logic nor MFG falls through to the
        /// symbol check, and returns false if there is no symbol document.
        /// </summary>
        public override bool Run()
        {
            if( _design == null ) return false;
            if (_design.CDocument != null)
            {
                string appType = AccessConfigService.AccessConfiguration.ActiveModule;

                if (appType.Equals(Apps.Logic.ToString()))
                {
                    return this.DeleteCircuitDocument();
                }
                else if (appType.Equals(Apps.Mfg.ToString()))
                {
                    return this.DeleteMfgDocument();
                }
            }
            if( _design.SymDocument != null ) 
                return this.DeleteSymbolDocument();
            return false;
        }

        bool DeleteCircuitDocument()
        {
            // The selection is copied only when nothing is stored yet. A second Run on the same
            // command instance therefore deletes the figures kept from the first run rather than
            // the new selection.
            if (this.Figures.Count == 0)
                DictionaryUtil.Copy<string, IFigure>(_design.Presentor.SelectionService.SelectionFigures, this.Figures);

            if (Figures == null)
                return false;
            if (Figures.Count == 0)
                return false;

            Stopwatch sw = new Stopwatch();
            sw.Start();
            // AboveDeletor returns the deletion as actions in DelResultInfo.Actions, which run
            // below. A null result ends the command before any UI refresh.
            AboveDeletor deletor = new AboveDeletor(_design, this.Figures);
            DelResultInfo delResultInfo = deletor.Delete();
            if (delResultInfo == null)
                return false;
            // Tree refresh actions are appended to the same list, so they run in the same
            // ExcuteActions batch, after the deletion actions already in it.
            var urta = GetUpdateTreeAction(delResultInfo);
            if (urta != null)
                delResultInfo.Actions.Add(urta);

            var urrta = GetUpdateRequestTreeAction(delResultInfo);
            if (urrta != null)
                delResultInfo.Actions.Add(urrta);

            UpdateActionInfo uai = new UpdateActionInfo(_design, delResultInfo.Actions);
            uai.ExcuteActions();

            // Undo history is cleared for each design id held as a key in EnforceUpdatedDesignIds.
            _design.App.ClearUndoHistory(delResultInfo.EnforceUpdatedDesignIds.Keys);

            sw.Stop();
            _design.App.AppendDbgTxt("Deleting time(ms) : " + sw.ElapsedMilliseconds);
            sw.Start();
            //-------------------------------------------------- Tree render
            UpdateTrees(urta);
            UpdateRequestTrees(urrta);

            sw.Stop();
            IApp app = _design.App;
            app.AppendDbgTxt("Trees update time(ms) : " + sw.ElapsedMilliseconds);
            //-------------------------------------------------- Render
            app.UpdateToolbarUIs(null);
            app.ClearPropertyPanel();
            _design.Presentor.View.RenderAll(true);
            return true;
        }

        private bool isContainSegment(IDictionary<string, IFigure> selFs)
        {
            foreach (IFigure fig in selFs.Values)
            {
                // Only MfgWhtBundle figures count, and one such figure is enough to return true.
                if (fig.Category == (int)EntityType.MfgWhtBundle)
                    return true;
            }
            return false;
        }

        bool DeleteMfgDocument()
        {
            IDictionary<string, IFigure> selFs = _design.Presentor.SelectionService.SelectionFigures;
            if (selFs == null)
                return false;
            if (selFs.Count == 0)
                return false;

            // When a bundle is among the figures, the cached node-length entry for this design id
            // is emptied before deletion. A design with no entry is skipped.
            if (isContainSegment(selFs))
            {
                if(MFGHelper.NodeLengthMap.ContainsKey(_design.Id))
                    MFGHelper.NodeLengthMap[_design.Id].Clear();
            }


            MfgDeletor deletor = new MfgDeletor(_design, selFs, null);
            List<AbstractAction> aActions = deletor.Delete();

            ActionManager manager = _design.ActionManager;
            // Every action from MfgDeletor is recorded inside one GuiLabs.Undo transaction, which
            // groups them into a single undo step.
            using (Transaction act = Transaction.Create(manager))
            {
                foreach (AbstractAction action in aActions)
                {
                    manager.RecordAction(action);
                }
            }


            //-------------------------------------------------- Render
            IApp app = _design.App;
            app.UpdateToolbarUIs(null);

            // The object tree refresh and the map and grid rebuild run only when the deletor
            // reports that the tree needs updating.
            if (deletor.NeedUpdateTree)
            {
                UpdateTreeAction uta = new UpdateTreeAction(_design, true, false, false);
                uta.Execute();
                // 캐시 테이블로부터 가지고 있는 자료가 실제 Entity 테이블의 맵과 싱크가 맞지 않기 때문에 다시 빌드한다.
                Cursor.Current = Cursors.WaitCursor;
                MFGHelper.UpdateMfgMapAndGrid(_design, 2, true, true);
                Cursor.Current = Cursors.Default;
            }
            _design.Presentor.View.RenderAll(true);
            return true;
        }

        bool DeleteSymbolDocument()
        {
            IDictionary<string, IFigure> selFs = _design.Presentor.SelectionService.SelectionFigures;
            if (selFs == null)
                return false;
            if (selFs.Count == 0)
                return false;

            // Symbol deletions run through UpdateActionInfo like the circuit path, but without
            // tree refresh actions or undo-history clearing.
            SymbolDeletor deletor = new SymbolDeletor(_design, selFs);
            List<AbstractAction> aActions = deletor.Delete();
            UpdateActionInfo uai = new UpdateActionInfo(_design, aActions);
            uai.ExcuteActions();

            //-------------------------------------------------- Render
            IApp app = _design.App;
            app.UpdateToolbarUIs(null);
            app.ClearPropertyPanel();
            _design.Presentor.View.RenderAll(true);
            return true;
        }

        /// <summary>
        /// Chooses which trees to refresh: the object tree when any action is a DeleteModelAction,
        /// and the share tree when any is an UnShareModelAction. Example: a list whose only match
        /// is an UnShareModelAction gives flags (false, true). With neither kind, null is returned
        /// and no tree work is queued.
        /// </summary>
        private UpdateRequireTreeAction GetUpdateTreeAction(DelResultInfo dri)
        {
            bool updateObjectTree = ContainsDelEntityAction(dri);
            bool updateShareTree = ContainsUnshareAction(dri);
            if (updateObjectTree || updateShareTree)
                return new UpdateRequireTreeAction(_design, updateObjectTree, updateShareTree, false);
            return null;
        }

        /// <summary>
        /// Collects the entity of each DeleteEntityAction, skipping other action types and actions
        /// with a null entity. If nothing is collected it returns null, so no request-tree update
        /// is queued or rendered.
        /// </summary>
        private UpdateRequestTreeAction GetUpdateRequestTreeAction(DelResultInfo dri)
        {
            List<ICircuitEntity> entities = new List<ICircuitEntity>();
            foreach (var a in dri.Actions)
            {
                var dea = a as DeleteEntityAction;
                if(dea == null)
                {
                    continue;
                }
                if(dea.Entity == null)
                {
                    continue;
                }
                entities.Add(dea.Entity);
            }

            if (entities.Count == 0)
                return null;

            return new UpdateRequestTreeAction(_design, entities, UsedCodes.Request);
        }

        void UpdateTrees(UpdateRequireTreeAction urta)
        {
            if (_design == null || urta == null)
                return;

            // Both tree controls enter DevExpress unbound-load mode before the rebuild and leave
            // it afterwards, so the TreeList defers its updates until EndUnboundLoad rather than
            // refreshing per node.
            BeginTreeListUnboundLoad(_design.ObjectTree);
            BeginTreeListUnboundLoad(_design.Project.ShareTree);

            UpdateTreeAction uta = new UpdateTreeAction(_design, urta);
            uta.Execute();

            EndTreeListUnboundLoad(_design.ObjectTree);
            EndTreeListUnboundLoad(_design.Project.ShareTree);
        }

        void UpdateRequestTrees(UpdateRequestTreeAction urta)
        {
            if (_design == null || urta == null)
                return;

            // The request view is activated only when the action reports RefreshRequestTree.
            if (urta.RefreshRequestTree)
                _design.App.ActivateRequest(_design);
        }

        bool ContainsUnshareAction(DelResultInfo dri)
        {
            foreach (AbstractAction action in dri.Actions)
            {
                UnShareModelAction usma = action as UnShareModelAction;
                if (usma != null)
                    return true;
            }
            return false;
        }

        bool ContainsDelEntityAction(DelResultInfo dri)
        {
            foreach (AbstractAction action in dri.Actions)
            {
                DeleteModelAction dma = action as DeleteModelAction;
                if (dma != null)
                    return true;
            }
            return false;
        }

        void BeginTreeListUnboundLoad(IObjectTree ot)
        {
            // A tree whose GUI is not a DevExpress TreeList is skipped.
            TreeList tl = ot.TreeGui as TreeList;
            if (tl != null)
                tl.BeginUnboundLoad();
        }

        void EndTreeListUnboundLoad(IObjectTree ot)
        {
            TreeList tl = ot.TreeGui as TreeList;
            if (tl != null)
                tl.EndUnboundLoad();
        }

        /// <summary>
        /// Does nothing unless enable is true and the tree implements INodeCacheTree. Otherwise it
        /// turns on add-node caching, builds the cache, and then turns on remove-node caching.
        /// </summary>
        void FireNodeCache(IObjectTree ot, bool enable)
        {
            if (enable == false)
                return;
            INodeCacheTree nct = ot as INodeCacheTree;
            if (nct == null)
                return;
            nct.OnAddNodeCache = true;
            nct.BuildNodeCache();
            nct.OnRmvNodeCache = true;
        }

        void OffNodeCache(IObjectTree ot, bool enable)
        {
            if (enable == false)
                return;
            INodeCacheTree nct = ot as INodeCacheTree;
            if (nct == null)
                return;   
            nct.OnAddNodeCache = false;
            nct.OnRmvNodeCache = false;
        }
    }
}
