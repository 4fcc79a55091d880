/*
 * Deletes the current selection in a way that depends on the active module. On the circuit path
 * the selection is copied into Figures and AboveDeletor computes the delete actions. Tree-refresh
 * actions are appended, the project's creation manager is pruned of links whose entity ids are
 * being deleted, and the actions run. Undo history is then cleared for the affected designs and
 * the trees, toolbar and view are refreshed. The manufacturing path records MfgDeletor's actions
 * inside one transaction, and the symbol path runs SymbolDeletor's actions through
 * UpdateActionInfo.
 */
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Logical;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Helper.Annotation;
using CircuitDesignPresentor.Helper.Connectivity;
using CircuitDesignPresentor.CompositeAction;
using DevExpress.XtraTreeList;
using GuiLabs.Undo;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using LemonGeometries = Lemonade.Geometry;
using CircuitDesignPackage;
using AccessConfigService;
using CommPackage;

namespace CircuitDesignCommands.Delete
{
    public class DeleteCommand : CircuitCommand
    {
        /// <summary>
        /// Figures is public so a caller can preload the set to delete. DeleteCircuitDocument fills
        /// it from the live selection only while it is empty.
        /// </summary>
        public Dictionary<string, IFigure> Figures { get; set; }

        public DeleteCommand(ICircuitDesign design)
            : base(design)
        {
            Figures = new Dictionary<string, IFigure>();
        }


        
        /// <summary>
        /// Dispatch order: with a CDocument, the Circuit and Mftools modules get their own paths
        /// and Cluster returns false. Any other module, or a null CDocument, falls through to the
        /// symbol check. Example: CDocument null and SymDocument set leads to DeleteSymbolDocument;
        /// both null returns false.
        /// </summary>
        public override bool Run()
        {
            //줌인아웃으로인해 삭제시에 기존 선택된 피규어가 사라지는 문제가 있어 신규생성
            if (_design == null) return false;
            if (_design.CDocument != null)
            {
                string activeApp = AccessConfiguration.ActiveModule;

                if (activeApp.Equals(Apps.Circuit.ToString()))
                {
                    return DeleteCircuitDocument();
                }

                if (activeApp.Equals(Apps.Mftools.ToString()))
                {
                    return DeleteMfgDocument();
                }

                if (activeApp.Equals(Apps.Cluster.ToString()))
                {
                    return false;
                }
            }
            if (_design.SymDocument != null) return DeleteSymbolDocument();
            
            return false;
        }

        /// <summary>
        /// 도큐멘트 갯수가 회로, 시스템 instance 에 따라 다르므로
        /// 별도로 인터페이스만 맞추어 function 화 한다.
        /// </summary>
        /// <returns></returns>
        private bool DeleteCircuitDocument()
        {
            // A preloaded Figures wins over the selection, because the copy happens only when the
            // dictionary is empty.
            if (Figures.Count == 0)
                DictionaryUtil.Copy(_design.Presentor.SelectionService.SelectionFigures, Figures);

            if (Figures == null) return false;
            if (Figures.Count == 0) return false;

            Stopwatch sw = new Stopwatch();
            sw.Start();

            // AboveDeletor works out every action needed. A null result aborts before anything is
            // executed or pruned.
            AboveDeletor deletor = new AboveDeletor(_design, Figures);
            DelResultInfo info = deletor.Delete();
            if (info == null) return false;

            // For UI

            UpdateRequireTreeAction updateRequireTree = GetUpdateTreeAction(info);
            if (updateRequireTree != null)
                info.Actions.Add(updateRequireTree);

            UpdateRequestTreeAction updateRequestTree = GetUpdateRequestTreeAction(info);
            if (updateRequestTree != null)
                info.Actions.Add(updateRequestTree);

            UpdateActionInfo updateActionInfo = new UpdateActionInfo(_design, info.Actions);

            
            ObjectCreationManager objMgr = _design.Project.ObjectCreationMgrFromDB;
            // Each EntityConn removed by a DeleteEntityAction contributes its EntityId once. Other
            // action types, and entities that are not EntityConn, are skipped.
            List<string> ids = new List<string>();//각 Entity ID
            List<string> removelist = new List<string>();//just 식별자명(DataItemName)
            //Mgr에 들어 있는 오브젝그들 중 삭제되는 
            foreach (var key in info.Actions)
            {
                DeleteEntityAction key2 = key as DeleteEntityAction;
                if (key2 == null) continue;
                
                EntityConn entach = key2.Entity as EntityConn;
                if (entach == null)
                    continue;

                if (!(ids.Contains(entach.EntityId)))
                {
                    ids.Add(entach.EntityId);
                }
            }

            

            // The first pass only collects the matching NameLinkInfo entries. Removal happens in
            // the later passes, so none of the collections is changed while it is being enumerated
            // here. When objMgr is null the list stays empty and the later loops never read it.
            List<NameLinkInfo> infoList = new List<NameLinkInfo>();
            if (objMgr != null)
            {
                foreach (var creationInfosEntity in objMgr.CreationInfos)
                {
                    foreach (var objBySameName in creationInfosEntity.Value.NameToEntityInfoMap)
                    {
                        foreach (NameLinkInfo li in objBySameName.Value)
                        {
                            if (ids.Contains(li.Id))
                            {
                                infoList.Add(li);
                            }
                        }
                    }  
                }
            }

            // Every collected link is removed from every name list of every creation info. A name
            // whose list becomes empty is queued for key removal and may be queued more than once.
            foreach (var li in infoList)
            {
                foreach (var creationInfosEntity in objMgr.CreationInfos)
                {
                    foreach (var objBySameName in creationInfosEntity.Value.NameToEntityInfoMap)
                    {
                        objBySameName.Value.Remove(li);
                        if (objBySameName.Value.Count == 0) removelist.Add(objBySameName.Key);
                    }
                }
            }

            // Keys are removed in a separate pass because removing dictionary entries while
            // enumerating that dictionary would throw. A queued name is removed from every
            // creation info's map, not only the one where its list emptied. Example: if "X"
            // emptied in map A, it is also dropped from map B even when B's list for "X" still has
            // links.
            foreach (string key in removelist)
            {
                foreach (var creationInfosEntity in objMgr.CreationInfos)
                {
                    creationInfosEntity.Value.NameToEntityInfoMap.Remove(key);
                }
            }
            // The pruned manager is pushed back to the project before the delete actions execute.
            _design.Project.UpdateCreationManager(objMgr);

            // The actions run first, then undo history is cleared for each design id in
            // EnforceUpdatedDesignIds.
            updateActionInfo.ExcuteActions();
            _design.App.ClearUndoHistory(info.EnforceUpdatedDesignIds.Keys);

            sw.Stop();
            _design.App.AppendDbgTxt("Deleting time(ms) : " + sw.ElapsedMilliseconds);

            // The stopwatch is restarted so the second debug line measures only the tree updates.
            sw.Restart();
            // Both helpers return at once when their action is null, which happens when
            // GetUpdateTreeAction or GetUpdateRequestTreeAction found nothing to refresh.
            UpdateTrees(updateRequireTree);
            UpdateRequestTrees(updateRequestTree);
            sw.Stop();

            var app = _design.App;
            app.AppendDbgTxt("Trees update time(ms) : " + sw.ElapsedMilliseconds);

            app.UpdateToolbarUIs();
            app.ClearPropertyPanel();
            _design.Presentor.View.RenderAll();

            return true;
        }

        /// <summary>
        /// Returns true as soon as one figure has the FSEGMENT category, and false for an empty
        /// dictionary.
        /// </summary>
        private bool isContainSegment(IDictionary<string, IFigure> selFs)
        {
            foreach (IFigure iFigure in selFs.Values)
            {
                if (iFigure.Category == (int)FType.FSEGMENT) return true;
            }
            return false;
        }
        /// <summary>
        /// The manufacturing path always works on the live selection and ignores Figures.
        /// </summary>
        private bool DeleteMfgDocument()
        {
            var selFigures = _design.Presentor.SelectionService.SelectionFigures;
            if (selFigures == null) return false;
            if (selFigures.Count == 0) return false;

            // When any segment is selected, the cached node lengths for this design are cleared,
            // provided the design has an entry.
            if (isContainSegment(selFigures))
            {
                if (MFGHelper.NodeLengthMap.ContainsKey(_design.Id))
                    MFGHelper.NodeLengthMap[_design.Id].Clear();
            }

            MfgDeletor deletor = new MfgDeletor(_design, selFigures);
            List<AbstractAction> rslActions = deletor.Delete();

            ActionManager aMgr = _design.ActionManager;
            // Every action from MfgDeletor is recorded inside one transaction, which the using
            // block closes.
            using (Transaction.Create(aMgr))
            {
                foreach (var aa in rslActions)
                {
                    aMgr.RecordAction(aa);
                }
            }

            var app = _design.App;
            app.UpdateToolbarUIs();

            // The tree and the manufacturing map and grid are refreshed only when the deletor asks
            // for it. The wait cursor is shown only around the map and grid update.
            if (deletor.NeedUpdateTree)
            {
                UpdateTreeAction gtreeAction = new UpdateTreeAction(_design, true, false, false);
                gtreeAction.Execute();
                Cursor.Current = Cursors.WaitCursor;
                MFGHelper.UpdateMfgMapAndGrid(_design, (int)UsedCodes.ALL, true);
                Cursor.Current = Cursors.Default;
            }

            _design.Presentor.View.RenderAll();

            return true;
        }

        /// <summary>
        /// The symbol path does no creation-manager pruning, no undo-history clearing and no tree
        /// refresh.
        /// </summary>
        private bool DeleteSymbolDocument()
        {
            var originFS = _design.Presentor.SelectionService.SelectionFigures;
            if (originFS == null) return false;
            if (originFS.Count == 0) return false;

            SymbolDeletor deletor = new SymbolDeletor(_design, originFS);
            List<AbstractAction> rslActions = deletor.Delete();

            // For UI
            UpdateActionInfo updateActionInfo = new UpdateActionInfo(_design, rslActions);
            updateActionInfo.ExcuteActions();

            var app = _design.App;
            app.UpdateToolbarUIs();
            app.ClearPropertyPanel();
            _design.Presentor.View.RenderAll();

            return true;
        }

        /// <summary>
        /// 이 함수 내에서 액션을 수행하지는 않는다.
        /// </summary>
        /// <param name="dri"></param>
        /// <returns></returns>
        private UpdateRequireTreeAction GetUpdateTreeAction(DelResultInfo dri)
        {
            bool delModels = ContainsDelEntityAction(dri);
            bool unshareModels = ContainsUnshareAction(dri);

            if (delModels || unshareModels)
                return new UpdateRequireTreeAction(_design,
                    delModels, unshareModels, false);

            return null;
        }

        /// <summary>
        /// Collects the non-null Entity of each DeleteEntityAction. With none found it returns
        /// null, and UpdateRequestTrees later does nothing.
        /// </summary>
        private UpdateRequestTreeAction GetUpdateRequestTreeAction(DelResultInfo dri)
        {
            var entityList = new List<ICircuitEntity>();
            foreach (var action in dri.Actions)
            {
                DeleteEntityAction dea = action as DeleteEntityAction;
                if (dea == null)
                    continue;

                if (dea.Entity == null)
                    continue;

                entityList.Add(dea.Entity);
            }

            if (entityList.Count == 0)
                return null;

            var urta = new UpdateRequestTreeAction(_design,
                entityList, UsedCodes.Request);

            return urta;
        }

        /// <summary>
        /// The tree update runs between BeginUnboundLoad and EndUnboundLoad on both the object tree
        /// and the share tree, so each TreeList takes the changes as one batch.
        /// </summary>
        private void UpdateTrees(UpdateRequireTreeAction urta)
        {
            if (_design == null || urta == null) return;

            BeginTreeListUnboundLoad(_design.ObjectTree);
            BeginTreeListUnboundLoad(_design.Project.ShareTree);

            UpdateTreeAction action = new UpdateTreeAction(_design, urta);
            action.Execute();

            EndTreeListUnboundLoad(_design.ObjectTree);
            EndTreeListUnboundLoad(_design.Project.ShareTree);
        }

        private void UpdateRequestTrees(UpdateRequestTreeAction urta)
        {
            if (_design == null || urta == null) return;

            // The request view is activated only when the action reports that the request tree
            // needs a refresh.
            if (urta.RefreshRequestTree)
                _design.App.ActivateRequest(_design);
        }

        private bool ContainsUnshareAction(DelResultInfo dri)
        {
            foreach (var action in dri.Actions)
            {
                UnShareModelAction usma = action as UnShareModelAction;
                if (usma != null) return true;
            }

            return false;
        }

        private bool ContainsDelEntityAction(DelResultInfo dri)
        {
            foreach (var action in dri.Actions)
            {
                DeleteModelAction dma = action as DeleteModelAction;
                if (dma != null) return true;
            }

            return false;
        }

        private void BeginTreeListUnboundLoad(IObjectTree ot)
        {
            // Does nothing when the tree's GUI is not a TreeList.
            var treeList = ot.TreeGui as TreeList;
            if (treeList != null) treeList.BeginUnboundLoad();
        }

        private void EndTreeListUnboundLoad(IObjectTree ot)
        {
            var treeList = ot.TreeGui as TreeList;
            if (treeList != null) treeList.EndUnboundLoad();
        }

        /// <summary>
        /// Order matters: the add flag is set before the cache is built and the remove flag after.
        /// It is a no-op when enable is false or the tree is not an INodeCacheTree.
        /// </summary>
        private void FireNodeCache(IObjectTree ot, bool enable)
        {
            if (!enable) return;

            INodeCacheTree ct = ot as INodeCacheTree;
            if (ct == null) return;

            ct.OnAddNodeCache = true;
            ct.BuildNodeCache();
            ct.OnRmvNodeCache = true;
        }

        /// <summary>
        /// Resets both cache flags, with the same no-op conditions as FireNodeCache.
        /// </summary>
        private void OffNodeCache(IObjectTree ot, bool enable)
        {
            if (!enable) return;

            INodeCacheTree ct = ot as INodeCacheTree;
            if (ct == null) return;

            ct.OnAddNodeCache = false;
            ct.OnRmvNodeCache = false;
        }
    }
}
