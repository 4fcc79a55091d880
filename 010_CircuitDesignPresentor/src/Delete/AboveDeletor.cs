/*
 * Deletes the selected figures along with the connectivity records, linked figures, extension
 * lines and connection lines tied to them, and collects the resulting undo actions into a
 * DelResultInfo. Delete first builds a DelObjInfo from the selection. It then runs fixed stages
 * that all append to the same DelResultInfo.Actions list: per-object narrow deletion followed by
 * indicator and off-page updates, off-page refresh, shared-entity usage cleanup, update actions
 * for edited copies, and marking other live designs that must be force-updated. The stages pass
 * state through doi.UptInfo, which the narrow stage replaces and the later stages read, so the
 * stage order in Delete matters.
 */
using System.Collections.Generic;
using System.Diagnostics;
using GuiLabs.Undo;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using NLog;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.FigureComponent; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)

namespace CircuitDesignPresentor.Delete
{
    public class AboveDeletor
    {
        private readonly ICircuitDesign _design;
        private readonly CacheProjectManager _cpm;
        /// <summary>
        /// Selected figures keyed by string; used only to seed AboveDelObjInfoGenerator.
        /// </summary>
        private readonly IDictionary<string, IFigure> _selFigures;

        public AboveDeletor(ICircuitDesign design, IDictionary<string, IFigure> selFigures)
        {
            _design = design;
            // Entity, share-connectivity and updated-share managers all come from this cache built
            // from the design's project.
            _cpm = CacheProjectManager.FromMemory(design.Project);
            _selFigures = selFigures;
        }

        /// <summary>
        /// 기능
        /// 1. 선택된 도형들에 연결된 연결관계정보 및 연결된 도형들, 확장선, 연결선 삭제
        /// </summary>
        public DelResultInfo Delete()
        {
            Logger logger = _design.App.Logger;

            List<AbstractAction> aas = new List<AbstractAction>();

            DelObjInfo doi = DeletingInfo();
            // An empty selection result still clears the batch action pool, and the method returns
            // null instead of a DelResultInfo, so callers must handle null.
            if (doi.Empty)
            {
                _design.BatchActionPool.ClearAll();
                return null;
            }

            logger.Trace("Begin deleting...");

            DelResultInfo dri = new DelResultInfo(_design);

            // The narrow stage must run first: it installs the UpdateInfo on doi.UptInfo and
            // stores the off-page update infos that later stages receive through doi.
            DeleteOnNarrowStage(doi, dri);
            RefreshCrossInfos(doi, dri);
            // Runs after the narrow stage because it calls doi.UptInfo.UsageInfo, which reads the
            // UpdateInfo built there, and edits the returned usage copies.
            DeleteAndUpdateShareStage(doi, dri);
            // Emits update actions from doi.UptInfo's pair maps only after both earlier stages
            // have finished filling them.
            AddUpdateActions(doi, dri);
            AddEnforceSaveOrCanNotUndoDesigns(doi, dri);

            // The batch action pool is cleared on both the empty and non-empty paths.
            _design.BatchActionPool.ClearAll();
            return dri;
        }

        private DelObjInfo DeletingInfo()
        {
            AboveDelObjInfoGenerator gen = new AboveDelObjInfoGenerator(_design, _selFigures);
            DelObjInfo doi = gen.Generate();

            // Both adders extend the same doi in place: multicore entries first, then the
            // DelCssAdder entries.
            DelMulticoreAdder adder = new DelMulticoreAdder(_design, doi);
            adder.Add();

            DelCssAdder adder2 = new DelCssAdder(_design, doi);
            adder2.Add();

            return doi;
        }

        #region Narrow Deleting stage

        private void DeleteOnNarrowStage(DelObjInfo doi, DelResultInfo dri)
        {
            // The schematic update map is carried over from the generator's UptInfo so entries it
            // already recorded survive the replacement below. The connectivity and usage maps
            // start empty.
            Dictionary<string, Pair<SchmConn, SchmConn>> updateSchmPairMap = doi.UptInfo.UpdateSchmPairMap;
            Dictionary<string, Pair<EntityConn, EntityConn>> updateCvtyPairMap =
                new Dictionary<string, Pair<EntityConn, EntityConn>>();
            Dictionary<string, Pair<Usage, Usage>> updateUsagePairMap = new Dictionary<string, Pair<Usage, Usage>>();

            Dictionary<string, SchmConn> delSchmMap = DelSchmMap(doi.DelSchmPairMap);

            UpdateInfo upti = new UpdateInfo(_design, updateSchmPairMap, updateCvtyPairMap, updateUsagePairMap)
            {
                DelResult = dri
            };

            List<NarrowDeletor> deletors = NarrowDeletors(doi.DelSchmPairMap, delSchmMap, upti);
            List<NarrowDeletor> sorteds = ResortDeletors(deletors);

            List<AbstractAction> aas = dri.Actions;

            // doi.UptInfo is replaced before any deletor runs, so everything that later reads
            // doi.UptInfo sees this instance and its DelResult.
            doi.UptInfo = upti;

            // Each deletor appends its actions to the shared dri.Actions list, in the bucket order
            // chosen by ResortDeletors.
            foreach (NarrowDeletor deletor in sorteds)
            {
                deletor.Delete(aas);
            }

            //sorted에 의해 Projection 삭제할때 SidePin을 삭제하는 경우, multicoreWire의 SidePin을 삭제할때 지장이 있을수 있다.
            IndicatorUpdator updator = new IndicatorUpdator(_design, _cpm.EntityMgr, delSchmMap,
                doi.DelMulticoreByWiresMap, upti, aas);
            // Indicator and off-page updates run only after every narrow deletor has finished.
            // They share delSchmMap, upti and the same action list.
            updator.Update();

            WireOffPageUpdator updator2 = new WireOffPageUpdator(_design, delSchmMap, doi.DelSideWireSegmentMap,
                upti, aas);
            updator2.Update();

            // Kept on doi so later stages, which receive doi, can use the off-page updates caused
            // by deleted side segments.
            doi.UpdateOffPageInfosBySideDelSegment = updator2.OffPageUpdateInfos;
        }

        /// <summary>
        /// Orders deletors by bucket: drawing marks, then other entity-backed deletors, then ones
        /// with only a schematic, then pin deletors (collected in memos), then the rest. Input
        /// order is kept inside each bucket. Example: [Pin A, Wire B, Mark C] becomes [Mark C, Wire
        /// B, Pin A].
        /// </summary>
        private List<NarrowDeletor> ResortDeletors(List<NarrowDeletor> deletors)
        {
            List<NarrowDeletor> marks = new List<NarrowDeletor>();
            List<NarrowDeletor> wires = new List<NarrowDeletor>();
            List<NarrowDeletor> tags = new List<NarrowDeletor>();
            List<NarrowDeletor> memos = new List<NarrowDeletor>();
            List<NarrowDeletor> others = new List<NarrowDeletor>();

            foreach (NarrowDeletor deletor in deletors)
            {
                // The entity is checked before Schm, so a deletor that has both is bucketed by
                // entity type.
                if (deletor.Entity != null)
                {
                    switch ((EntityType)deletor.Entity.Type)
                    {
                        case EntityType.DrawingMark:
                            marks.Add(deletor);
                            break;
                        case EntityType.Pin:
                            memos.Add(deletor);
                            break;
                        default:
                            wires.Add(deletor);
                            break;
                    }
                }
                else if (deletor.Schm != null)
                {
                    tags.Add(deletor);
                }
                else
                    others.Add(deletor);
            }

            List<NarrowDeletor> sorted = new List<NarrowDeletor>();
            sorted.AddRange(marks);
            sorted.AddRange(wires);
            sorted.AddRange(tags);
            sorted.AddRange(memos);
            sorted.AddRange(others);

            return sorted;
        }

        /// <summary>
        /// Builds one deletor per entry of DelSchmPairMap. The entity is resolved only when the
        /// schematic exists and has connectivity, otherwise it is passed as null. A null schematic
        /// is passed through as well.
        /// </summary>
        private List<NarrowDeletor> NarrowDeletors(Dictionary<string, Pair<SchmConn, IFigure>> delSchmPairMap,
            Dictionary<string, SchmConn> delSchmMap, UpdateInfo upti)
        {
            List<NarrowDeletor> deletors = new List<NarrowDeletor>();
            foreach (Pair<SchmConn, IFigure> pair in delSchmPairMap.Values)
            {
                EntityPack entity = null;
                if (pair.FirstItem != null)
                {
                    if (pair.FirstItem.ExistConnectivity)
                    {
                        EntityConn conn = _design.CDocument.EntityConnMgr.Find<EntityConn>(pair.FirstItem.EntityConnId);
                        entity = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, conn);
                    }
                }

                deletors.Add(new NarrowDeletor(_design, pair.FirstItem, pair.SecondItem, entity, delSchmMap, upti));
            }
            return deletors;
        }

        #endregion

        #region Stage 2에서 Share와 관련된 삭제

        /// <summary>
        /// For each shared entity touched by the deletion, removes the deleted schematics from its
        /// usage, or deletes the usage and its connectivity when none remain. It accumulates
        /// per-entity deleted counts and finally queues a single UnShareModelAction over them.
        /// </summary>
        private void DeleteAndUpdateShareStage(DelObjInfo doi, DelResultInfo dri)
        {
            
            Dictionary<string, Pair<EntityPack, int>> shareCntPairMap = new Dictionary<string, Pair<EntityPack, int>>();
            Dictionary<string, ShareConn> restMap = new Dictionary<string, ShareConn>();
            // Maps each shared entity id to the ids of deleted schematics that use it.
            Dictionary<string, List<string>> deletableShares = ExtractDeletableShares(doi.DelSchmPairMap);

            List<AbstractAction> aas = dri.Actions;
            Logger logger = _design.App.Logger;
            foreach (KeyValuePair<string, List<string>> pair in deletableShares)
            {
                string entityId = pair.Key;
                EntityPack entity = _cpm.EntityMgr.Find<EntityPack>(entityId);
                // Any missing entity, usage, connectivity or share connectivity is logged and that
                // entity is skipped without any action.
                if (entity == null)
                {
                    logger.Error("Not exist entity : " + entityId);
                    continue;
                }

                // Number of this entity's schematic usages removed by the deletion.
                int delUsageNum = pair.Value.Count;

                // The usage is looked up under the entity id itself.
                Usage usage = _design.CDocument.UsageMgr.Find<Usage>(entityId);
                if (usage == null)
                {
                    logger.Error("Not exist usage : " + entityId);
                    continue;
                } 
                EntityConn conn = _design.CDocument.EntityConnMgr.Find<EntityConn>(usage.EntityConnectivityId);
                if (conn == null)
                {
                    logger.Error("Not exist connectivity : " + usage.EntityConnectivityId);
                    continue;
                }

                ShareConn shareConn = _cpm.ShareConnMgr.Find<ShareConn>(entityId);
                if (shareConn == null)
                {
                    logger.Error("Not exist shared connectivity : " + entityId);
                    continue;
                }

                bool restExist = shareConn.ExistMatchs;
                // Example: TotalUsageCount 3 with 3 deleted gives true. SchemUsageCount 2 with 1
                // deleted gives false for deleteWholeUsage, so the usage copy loses that one
                // schematic id instead.
                bool deleteTotalShareConn = (shareConn.TotalUsageCount - delUsageNum) == 0;
                bool deleteWholeUsage = (usage.SchemUsageCount - delUsageNum) == 0;
                // These asserts only act in debug builds. In release builds a larger delete count
                // simply makes the equality tests false.
                Debug.Assert(shareConn.TotalUsageCount >= delUsageNum);
                Debug.Assert(usage.SchemUsageCount >= delUsageNum);
                if (restExist && deleteTotalShareConn)
                {
                    restMap.Add(entityId, shareConn);
                }

                //usage 처리
                if (deleteWholeUsage)
                {
                    // When no schematic usage remains, both the usage and its entity connectivity
                    // are deleted.
                    aas.Add(new Action.DeleteEntityAction(_design.CDocument.UsageMgr, usage));
                    aas.Add(new Action.DeleteEntityAction(_design.CDocument.EntityConnMgr, conn));
                }
                else
                {
                    // Only the copy, the second item of the pair, is edited. AddUpdateActions
                    // later turns the pair into an update action.
                    Pair<Usage, Usage> usagePair = doi.UptInfo.UsageInfo(usage.Id);
                    Usage copyUsage = usagePair.SecondItem;
                    foreach (string schmId in pair.Value)
                    {
                        copyUsage.RmvSchemUsage(schmId);
                    }
                }

                //rest schmCount 처리
                if (!shareCntPairMap.ContainsKey(entity.Id))
                {
                    // Counts add up per entity id, so repeated ids accumulate their delete
                    // numbers.
                    Pair<EntityPack, int> pairSchmCnt = new Pair<EntityPack, int>(entity, delUsageNum);
                    shareCntPairMap.Add(entity.Id, pairSchmCnt);
                }
                else
                    shareCntPairMap[entity.Id].SecondItem += delUsageNum;

            }

            //pin또는 nonPin송신 projection wire segment 삭제에 의해 shareWire를 구성할때 필요한 usage count업데이트를 위해
            UpdateShareWireByDeletedSideSegments(doi, shareCntPairMap);
            //select border wire의 end pin이나 wire 쪽 guide symbol 또는 pin 쪽 end sym 삭제에 의해 shareWire를 구성할때 필요한 usage count업데이트를 위해
            UpdateShareWireByDeletedPins(doi, shareCntPairMap);

            // Runs after both helpers, so pin entities they added with a count of 0 are also
            // considered.
            UpdateSharedPinNumber(shareCntPairMap, aas);

            // No UnShareModelAction is queued when no shared entity was affected.
            if (shareCntPairMap.Count > 0)
            {
                List<Pair<EntityPack, int>> delUsages = ConvertToList(shareCntPairMap);
                aas.Add(new Action.UnShareModelAction(_design, _cpm.UpdatedShareConnMgr, delUsages));
            }
        }

        //pin또는 nonPin송신 projection wire segment 삭제에 의해 shareWire를 구성할때 필요한 usage count업데이트를 위해
        private void UpdateShareWireByDeletedSideSegments(DelObjInfo doi, Dictionary<string, Pair<EntityPack, int>> shareCntPairMap)
        {
            // Adds, with a deleted count of 0, each shared poly-segment wire whose child segment
            // with matches is being deleted, so the unshare action still rebuilds it. Entities
            // already in the map keep their count.
            foreach (KeyValuePair<string, Pair<SchmConn, IFigure>> cpPair in doi.DelSchmPairMap)
            {
                SchmConn conn = cpPair.Value.FirstItem;
                if (conn == null) continue;
                if (!conn.ExistParent) continue;
                if (!conn.ExistMatchs) continue;

                SchmConn p = FindQueries.Schm(_design, conn.ParentId);
                if (p == null) continue;
                if (p.Type != FigureType.PolySegment) continue;

                EntityConn cvty = FindQueries.Cvty(_design, p);
                if (cvty == null) continue;
                if (!cvty.Shared) continue;
                if (shareCntPairMap.ContainsKey(cvty.EntityId)) continue;

                EntityPack entity = _cpm.EntityMgr.Find<EntityPack>(cvty.EntityId);
                if (entity == null) continue;

                Pair<EntityPack, int> shareCntPair = new Pair<EntityPack, int>(entity, 0);
                shareCntPairMap.Add(entity.Id, shareCntPair);
            }
        }

        //select border wire의 end pin이나 wire 쪽 guide symbol 또는 pin 쪽 end sym 삭제에 의해 shareWire를 구성할때 필요한 usage count업데이트를 위해
        private void UpdateShareWireByDeletedPins(DelObjInfo doi, Dictionary<string, Pair<EntityPack, int>> shareCntPairMap)
        {
            // For each deleted pin schematic with connectivity and glue points, looks at every
            // glued segment's parent. Shared ones are added with a count of 0 unless they are
            // already present.
            foreach (KeyValuePair<string, Pair<SchmConn, IFigure>> cpPair in doi.DelSchmPairMap)
            {
                SchmConn conn = cpPair.Value.FirstItem;
                if (conn == null) continue;
                if (!conn.ExistConnectivity) continue;
                if (conn.Type != FigureType.PinType) continue;
                if (!conn.ExistGluier) continue;

                foreach (GluePoint gluePoint in conn.GluePoints)
                {
                    foreach (GlueElement gluier in gluePoint.Glueiers)
                    {
                        SchmConn segment = FindQueries.Schm(_design, gluier.SchemSegmentId);
                        if (segment == null) continue;

                        SchmConn p = FindQueries.Schm(_design, segment.ParentId);
                        EntityConn cvty = FindQueries.Cvty(_design, p);
                        if (cvty == null) continue;
                        if (!cvty.Shared) continue;
                        if (shareCntPairMap.ContainsKey(cvty.EntityId)) continue;

                        EntityPack entity = _cpm.EntityMgr.Find<EntityPack>(cvty.EntityId);
                        if (entity == null) continue;

                        Pair<EntityPack, int> shareCntPair = new Pair<EntityPack, int>(entity, 0);
                        shareCntPairMap.Add(entity.Id, shareCntPair);
                    }
                }
            }
        }

        /// <summary>
        /// Only pin entities with a resolvable parent entity id and a mapped number cause a
        /// RmvShareUsedPinNumber action for that parent and pin number. All other entries are
        /// ignored.
        /// </summary>
        private void UpdateSharedPinNumber(Dictionary<string, Pair<EntityPack, int>> shareCntPairMap, List<AbstractAction> actions)
        {
            foreach (Pair<EntityPack, int> pair in shareCntPairMap.Values)
            {
                EntityPack p = pair.FirstItem;
                if ((EntityType)p.Type == EntityType.Pin)
                {
                    string parentId = FindQueries.ParentEntityId(_design, p);
                    if (string.IsNullOrEmpty(parentId)) continue;
                    PinEntity pin = p as PinEntity;
                    if (pin == null) continue;
                    if (!pin.MappedNumber) continue;

                    actions.Add(new Action.RmvShareUsedPinNumber(_design, parentId, pin.Number));
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs the off-page refresher on doi after the narrow stage and appends its actions. Its
        /// design ids are merged into dri without duplicates, and the value 0 is only a placeholder
        /// because the dictionary is used as a set.
        /// </summary>
        private void RefreshCrossInfos(DelObjInfo doi, DelResultInfo dri)
        {
            Update.OffpageRefresherWhenDeletion refresher = new Update.OffpageRefresherWhenDeletion(_design, _cpm, doi);
            List<AbstractAction> acts = refresher.Do();
            dri.Actions.AddRange(acts);

            foreach (KeyValuePair<string, int> pair in refresher.EnforceUpdatedDesignIds)
            {
                if(!dri.EnforceUpdatedDesignIds.ContainsKey(pair.Key))
                    dri.EnforceUpdatedDesignIds.Add(pair.Key, 0);
            }
        }

        /// <summary>
        /// Collects entity ids of deleted wires that can still be resolved. It then flags every
        /// other live design that lists any of those ids as a removed shared conductor or as
        /// first-created-then-converted-to-shared, adding each flagged design once.
        /// </summary>
        private void AddEnforceSaveOrCanNotUndoDesigns(DelObjInfo doi, DelResultInfo dri)
        {
            List<string> wireEntityIds = new List<string>();
            foreach (string wireSchmId in doi.DelWireSchmIds)
            {
                SchmConn conn = FindQueries.Schm(_design, wireSchmId);
                if (conn == null) continue;

                EntityConn cvty = FindQueries.Cvty(_design, conn.EntityConnId);
                if (cvty == null) continue;

                wireEntityIds.Add(cvty.EntityId);
            }

            IProject p = _design.Project;
            foreach (KeyValuePair<string, ICircuitDesign> pair in p.App.LiveDesigns)
            {
                // The current design is never flagged.
                if(pair.Key.Equals(_design.Id)) continue;

                foreach (string eId in wireEntityIds)
                {
                    if (pair.Value.RemovedSharedConductorEntityIds.ContainsKey(eId))
                    {
                        if (!dri.EnforceUpdatedDesignIds.ContainsKey(pair.Key))
                            dri.EnforceUpdatedDesignIds.Add(pair.Key, 0);
                    }
                    if (pair.Value.FirstCreationThenConvertSharedIds.ContainsKey(eId))
                    {
                        if (!dri.EnforceUpdatedDesignIds.ContainsKey(pair.Key))
                            dri.EnforceUpdatedDesignIds.Add(pair.Key, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Turns every recorded (first, second) pair in the schematic, connectivity and usage maps
        /// into an UpdateEntityAction on the matching manager, then adds a HideFigureAction for
        /// each hidden figure.
        /// </summary>
        private void AddUpdateActions(DelObjInfo doi, DelResultInfo dri)
        {
            List<AbstractAction> aas = dri.Actions;
            UpdateInfo upti = doi.UptInfo;

            Dictionary<string, Pair<SchmConn, SchmConn>> schmPairMap = upti.UpdateSchmPairMap;
            foreach (Pair<SchmConn, SchmConn> pair in schmPairMap.Values)
            {
                aas.Add(new Action.UpdateEntityAction(_design.CDocument.SchematicConnMgr, pair.FirstItem, pair.SecondItem));
            }

            Dictionary<string, Pair<EntityConn, EntityConn>> entityPairMap = upti.UpdateCvtyPairMap;
            foreach (Pair<EntityConn, EntityConn> pair in entityPairMap.Values)
            {
                aas.Add(new Action.UpdateEntityAction(_design.CDocument.EntityConnMgr, pair.FirstItem, pair.SecondItem));
            }

            Dictionary<string, Pair<Usage, Usage>> usagePairMap = upti.UpdateUsagePairMap;
            foreach (Pair<Usage, Usage> pair in usagePairMap.Values)
            {
                aas.Add(new Action.UpdateEntityAction(_design.CDocument.UsageMgr, pair.FirstItem, pair.SecondItem));
            }

            foreach (IFigure figure in doi.HideFigures.Values) //움직인 도형이라도 가려진 것이면 Undo를 위해 정보를 가지고 있어야 하므로...
            {
                aas.Add(new Action.HideFigureAction(_design, figure)); //Move를 하기 때문에 Undo를 위해 필요!!
            }
        }

        #region static
        /// <summary>
        /// Flattens the pair map to key → schematic. The value may be null where the pair had no
        /// schematic.
        /// </summary>
        private Dictionary<string, SchmConn> DelSchmMap(Dictionary<string, Pair<SchmConn, IFigure>> schmPairMap)
        {
            Dictionary<string, SchmConn> map = new Dictionary<string, SchmConn>();
            foreach (KeyValuePair<string, Pair<SchmConn, IFigure>> pair in schmPairMap)
            {
                map.Add(pair.Key, pair.Value.FirstItem);
            }
            return map;
        }

        /// <summary>
        /// Example: deleted schematics A and B both pointing to shared entity E give {E: [A, B]}.
        /// Schematics without connectivity, entity or the Shared character are left out.
        /// </summary>
        private Dictionary<string, List<string>> ExtractDeletableShares(Dictionary<string, Pair<SchmConn, IFigure>> schmPairMap)
        {
            Dictionary<string, List<string>> entitySchmMap = new Dictionary<string, List<string>>();

            foreach (KeyValuePair<string, Pair<SchmConn, IFigure>> pair in schmPairMap)
            {
                SchmConn conn = pair.Value.FirstItem;
                if (conn == null) continue;
                if (!conn.ExistConnectivity) continue;

                EntityConn cvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(conn.EntityConnId);
                if (cvty == null) continue;
                if (!cvty.ExistEntity) continue;
                if (cvty.EntityChar != EntityCharacter.Shared) continue;

                string entityId = cvty.EntityId;
                if (!entitySchmMap.ContainsKey(entityId))
                    entitySchmMap.Add(entityId, new List<string>());

                entitySchmMap[entityId].Add(conn.Id);
            }

            return entitySchmMap;
        }

        /// <summary>
        /// List order follows the dictionary's enumeration order.
        /// </summary>
        private List<Pair<EntityPack, int>> ConvertToList(Dictionary<string, Pair<EntityPack, int>> shareCntPairMap)
        {
            List<Pair<EntityPack, int>> list = new List<Pair<EntityPack, int>>();
            foreach (KeyValuePair<string, Pair<EntityPack, int>> pair in shareCntPairMap)
            {
                list.Add(pair.Value);
            }

            return list;
        }
        #endregion
    }
}
