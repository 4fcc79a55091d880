/*
 * Converts the shared entities behind the selected figures into unshared ones. Run copies the
 * selection into _selFigures and falls back to the collision figure when nothing is selected.
 * FilteredFigures then groups the figures by shared entity id and rejects mixed or ambiguous
 * selections. ConvertToUnShare runs a type-specific convertor for each group against one in-memory
 * project cache and merges their results into a single EntityOperationInfo. It executes that
 * result as a CircuitComponentCreation, writes the cache's managers back to the project, and
 * finally handles the batch pool's forced saves and undo clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignCommands.SharedCommand;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using Lemonade;
using ZenbeNex;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Create.UnShare;
using CircuitDesignPresentor;

namespace CircuitDesignCommands.SharedCommand
{
    public class UnSharedConvertorCmd : CircuitCommand
    {
        /// <summary>
        /// A snapshot of the selection, keyed as in SelectionFigures. OrganizeFigures and the
        /// inline-pair check both read it.
        /// </summary>
        private Dictionary<string, IFigure> _selFigures;
        public  UnSharedConvertorCmd(ICircuitDesign design )
            : base(design)
        {
            _selFigures = new Dictionary<string, IFigure>();
        }
        
        public override bool Run()
        {
            if (_design == null) return false;
            List<IFigure> selFigures = new List<IFigure>(_design.Presentor.SelectionService.SelectionFigures.Values);

            DictionaryUtil.Copy(_design.Presentor.SelectionService.SelectionFigures,_selFigures);
            
            IFigure clFs = _design.Presentor.SelectionService.CollisionFigure;
            // The collision figure is used only when the selection is empty, and it is never added
            // to _selFigures.
            if (clFs != null && selFigures.Count == 0) selFigures.Add(clFs);

            Dictionary<string, List<IFigure>> filtFigures = FilteredFigures(selFigures);
            // null means no shared figure qualified or the selection was rejected; the command
            // then stops with no changes.
            if (filtFigures == null) return false;
            if (filtFigures.Count == 0) return false;

            ConvertToUnShare(filtFigures);
            return true;
        }

        private Dictionary<string,List<IFigure>> FilteredFigures(IEnumerable<IFigure> figures)
        {
            Array arr = Enum.GetValues(typeof(EntityType));

            Dictionary<EntityType, int> reqType = new Dictionary<EntityType, int>();
            Dictionary<string, List<IFigure>> result = new Dictionary<string,List<IFigure>>();
            Dictionary<string, string> processComp = new Dictionary<string, string>();

            // Every EntityType except CavityIcon, LegacyGraphic and MfgConn is requested, each
            // with a count of 0, for OrganizeFigures.
            foreach (object obj in arr)
            {
                EntityType type = (EntityType)obj;
                if ((type == EntityType.CavityIcon) || type == EntityType.LegacyGraphic || type == EntityType.MfgConn) { continue; }
                if (!reqType.ContainsKey(type)) reqType.Add(type, 0);
            }


            List<IFigure> newfigures =  CircuitFindHelper.OrganizeFigures(_design, reqType, _selFigures,figures);

            Dictionary<EntityType, int> checkCount = new Dictionary<EntityType, int>();

            // The filtering below works on the list OrganizeFigures returns, not on the raw
            // selection.
            foreach (IFigure fig in newfigures)
            {
                EntityType type = (EntityType)fig.Category;
                if (!reqType.ContainsKey(type)) continue;
                SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(fig.UniqueName);
                if (schm == null) {
                    continue;
                }

                // When both halves of an inline net connector pair are selected, only one half is
                // kept.
                if (IsMultiSelectedInlinePair(schm)) continue;

                string targetSchmId  = string.Empty;

                #region [-------체크 사항--------]
                ///schematic

                switch (type)
                {
                    // A wire is handled through its parent schematic record, and a parent that
                    // itself has a parent is skipped.
                    case EntityType.Wire :

                        targetSchmId = schm.ParentId;
                        schm = FindQueries.Schm(_design, targetSchmId);
                        
                        if (schm.ExistParent) continue;
                       
                        break;                    
                    // A multiline core maps to the first schematic in its MatchIds. processComp
                    // makes sure each owning entity is processed once, even when several of its
                    // cores are selected.
                    case EntityType.MultilineCore :
                        targetSchmId = schm.MatchIds.Keys.ToList<string>()[0];
                        schm = FindQueries.Schm(_design,targetSchmId);
                        EntityPack muiltpack =FindQueries.EntityBySchmId<EntityPack>(_design,schm.Id, (EntityType)schm.Type);
                        
                        if (processComp.ContainsKey(muiltpack.Id)) continue;
                        else
                            processComp.Add(muiltpack.Id, muiltpack.Id);
                            
                        break;
                    default :
                        targetSchmId = schm.Id;
                        break;
                }
              

                #endregion


                // Only figures whose connectivity marks a shared entity survive. They are grouped
                // by that entity id, and checkCount records the type of each figure that opened a
                // new group.
                EntityConn cvty = FindQueries.Cvty(_design, schm);
                if (cvty == null) {
                    continue;
                }
                if (cvty.EntityChar != EntityCharacter.ShareEntity) {
                    continue;
                }

                if (!result.ContainsKey(cvty.EntityId))
                {
                    result.Add(cvty.EntityId, new List<IFigure>() { fig });
                    if (!checkCount.ContainsKey(type)) checkCount.Add(type, 0);
                }
                else result[cvty.EntityId].Add(fig);
            }

         
            ///check! 섞임 여부 체크, 섞이면 몬전환/예외처리/
            if (checkCount.Count != 1) return null;  
            // The line above rejects an empty result and groups opened by more than one type.
            // Apart from wires, exactly one entity with one figure is accepted. For example, two
            // selected devices return null, while two wires of different shared entities pass.
            if (!(checkCount.First().Key == EntityType.Wire))
            {
                if (result.Count != 1) return null;
                if (result.First().Value.Count > 1) return null;
            }
            
            return result;
        }
        /// <summary>
        /// Returns true only for an inline net connector whose first matched partner is also
        /// selected and whose Id sorts after the partner's Id by ordinal comparison. For ids "a"
        /// and "b", "b" is dropped and "a" is kept.
        /// </summary>
        private bool IsMultiSelectedInlinePair(SchmConn schm)
        {
            if (schm.Inline && schm.Type == (int)EntityType.NetConnector)
            {
                if (schm.ExistMatchs)
                {
                    string matchSchmId = schm.MatchIds.First().Key;

                    if (_selFigures.ContainsKey(matchSchmId) && string.CompareOrdinal(schm.Id, matchSchmId) > 0) return true;
                }
            }
            return false;
        }


        private void ConvertToUnShare(Dictionary<string, List<IFigure>> figureMap)
        {
                if (figureMap == null) return;
                if (figureMap.Count == 0) return;
                // Every convertor writes into this in-memory cache. Its ObjectCreationMgr starts
                // from the project's database-backed manager.
                CacheProjectManager _CahceDB = CacheProjectManager.FromMemory(_design.Project);
                _CahceDB.ObjectCreationMgr = _design.Project.ObjectCreationMgrFromDB;
                EntityOperationInfo entityOperationInfo = new EntityOperationInfo();

                int sum = 0;

                // Groups whose convertor returns null are skipped; sum counts the results that
                // were merged.
                foreach (KeyValuePair<string, List<IFigure>> pair in figureMap)
                {
                    EntityOperationInfo convInfo = UnShare(pair.Value, _CahceDB);
                    if (convInfo != null)
                    {
                        entityOperationInfo.Merge(convInfo);
                        sum++;
                    }
                }


                // All merged operations run as one CircuitComponentCreation, and the view is
                // redrawn only when at least one result was merged.
                if (sum > 0)
                {
                    CircuitComponentCreation action = new CircuitComponentCreation(_design, entityOperationInfo);
                    action.Execute();
                    _design.Presentor.View.RenderAll(true);
                }
                // The cache's managers are written back to the project even when no group was
                // converted.
                if (_CahceDB.ObjectCreationMgr != null) _design.Project.UpdateCreationManager(_CahceDB.ObjectCreationMgr);
                if (_CahceDB.ProjectDB != null) _design.Project.UpdateProjectDB(_CahceDB.ProjectDB);
            // This runs on every call that gets past the empty checks, whether or not anything was
            // converted.
            DiagramSaverWhenShared();
        }
        private EntityOperationInfo UnShare(List<IFigure> fs , CacheProjectManager cpm)
        {
            if (fs.Count == 0) return null;
            IFigure fig = fs[0];
            // The convertor is chosen by the category of the group's first figure.
            EntityType type = (EntityType)fig.Category;

            switch (type)
            {
                case EntityType.Device:
                    UnSharePinOwnerConvertor<DeviceEntity> unShare = new UnSharePinOwnerConvertor<DeviceEntity>(_design, cpm, fig.UniqueName);
                    return unShare.UnShare();
                case EntityType.Connector:
                case EntityType.Splice:
                case EntityType.NetConnector:
                    SchmConn schm =FindQueries.Schm(_design, fig);
                    // Inline records use the inline convertor; the others use the pin-owner
                    // convertor. Both are typed with ConnectorEntity.
                    if (schm.Inline)
                    {
                        UnShareInlineConnectorConvertor<ConnectorEntity> iuShare = new UnShareInlineConnectorConvertor<ConnectorEntity>(_design, cpm, fig.UniqueName);
                        return iuShare.UnShare();
                    }
                    else
                    {
                        UnSharePinOwnerConvertor<ConnectorEntity> cuShare = new UnSharePinOwnerConvertor<ConnectorEntity>(_design, cpm, fig.UniqueName);
                        return cuShare.UnShare();
                    }
                case EntityType.Wire:
                    // Wires pass the parent schematic id of every figure in the group, so one
                    // convertor handles the whole group. newMatchCvties starts empty.
                    List<string> selIds = new List<string>();
                    foreach (IFigure selFig in fs)
                    {
                        selIds.Add(FindQueries.ParentSchmId(_design,selFig.UniqueName));
                    }
                    Dictionary<string, EntityConn> newMatchCvties = new Dictionary<string, EntityConn>();
                    UnShareWireConvertor wireuShare = new UnShareWireConvertor(_design, cpm, selIds, newMatchCvties);
                    return wireuShare.UnShare();
                case EntityType.MultilineCore :
                    // A multiline core's convertor gets the single matching schematic id together
                    // with the core figure's name.
                    string schmId = FindQueries.OneMatchSchmId(_design,fig.UniqueName);
                    UnShareMulticoreConvertor multiShare = new UnShareMulticoreConvertor(_design, cpm, schmId,fig.UniqueName);
                    return multiShare.UnShare();
                default: break;
            }
            return null;
           
            
        }

      
        /// <summary>
        /// Designs in the batch pool marked for forced saving are saved, and designs marked
        /// non-undoable have their undo history cleared. Both sets are emptied afterwards, so the
        /// next command starts with nothing pending.
        /// </summary>
        protected void DiagramSaverWhenShared()
        {
            if (_design.BatchActionPool.EnforceSaveDesignIds.Count != 0)
                _design.App.SaveDiagramsEnforceably(this._design.BatchActionPool.EnforceSaveDesignIds.Keys,true);

            if (_design.BatchActionPool.CanNotUndoDesignIds.Count != 0)
                _design.App.ClearUndoHistory(this._design.BatchActionPool.CanNotUndoDesignIds.Keys);


            _design.BatchActionPool.EnforceSaveDesignIds.Clear();
            _design.BatchActionPool.CanNotUndoDesignIds.Clear(); 
        }
       
    }
}
