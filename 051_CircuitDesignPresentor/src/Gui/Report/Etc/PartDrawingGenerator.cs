/*
 * Builds a reduced copy of a circuit design for one part number and records what must be removed
 * from its drawing. Create makes an empty part diagram and copies into it the source design's node
 * and segment connectivity entries and its entity packs. It then evaluates option expressions
 * against the part number and collects the removals. Joints are handled first, so that later path
 * removal can spare nodes that still carry live joints. Each Delete* and AddRemove* helper
 * resolves children against the source design and writes into two shared containers: figure ids
 * keyed by layer, and entity ids with their type. Create returns both containers.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager.List;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Edit;
using Lemonade;
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;

namespace CircuitDesignPresentor.Gui.Report.Etc {
    /// <summary>
    /// Each instance accumulates removals in its containers and option cache, so one instance
    /// serves one Create call for one part number.
    /// </summary>
    public class PartDrawingGenerator : ICreator<Pair<RemoveFigureContainer, RemovePartIdContainer>> {
        #region Private Field Members

        /// <summary>
        /// Passed to the part diagram builder in Create.
        /// </summary>
        private ZenbeNex.CadControl _cadCtrl;

        /// <summary>
        /// Source design. Every FindQueries lookup and every entity check runs against this design,
        /// not the copied part design.
        /// </summary>
        private ICircuitDesign _design;

        /// <summary>
        /// Decides, through Pass, whether an option expression holds for this part.
        /// </summary>
        private PartNumber _partNumber;

        /// <summary>
        /// Collects figure ids per harness layer type; Create also stores the part design in it.
        /// </summary>
        private RemoveFigureContainer _removeFigureContainer;

        /// <summary>
        /// Collects entity ids to drop, each mapped to the type it was first recorded with.
        /// </summary>
        private RemovePartIdContainer _removePartIdContainer;

        /// <summary>
        /// Pass results keyed by the option expression with spaces removed, so each distinct
        /// expression is evaluated once per instance.
        /// </summary>
        private Dictionary<string, bool> _cacheOptions;

        /// <summary>
        /// Built by Create over the copied part design and used by DeleteFigures to find branch
        /// paths, so Create must set it first.
        /// </summary>
        private PathFind _pathFind;

        private ILayer _lyr;
        private string _designId;
        private IApp _app;
        #endregion Private Field Members

        #region Constructors

        /// <summary>
        /// Takes the source design from the application's active design and keeps the application
        /// for building the part diagram.
        /// </summary>
        public PartDrawingGenerator(ZenbeNex.CadControl cadCtrl, IApp app, PartNumber partnumber, string designId) {
            //파트 도면 생성 생성자
            _cadCtrl = cadCtrl;
            _app = app;
            _design = app.ActiveDesign;
            _partNumber = partnumber;
            _lyr = AppHelper.GetLayer(_design, MfgLayerCategory.BinaryBlock.ToString());
            _removeFigureContainer = new RemoveFigureContainer();
            _removePartIdContainer = new RemovePartIdContainer();
            _cacheOptions = new Dictionary<string, bool>();
            _designId = designId;
        }

        /// <summary>
        /// Takes the source design directly and does not store an application.
        /// </summary>
        public PartDrawingGenerator(ZenbeNex.CadControl cadCtrl, ICircuitDesign design, PartNumber partnumber, string designId) {
            //파트 도면 생성 생성자
            _cadCtrl = cadCtrl;
            _design = design;
            _partNumber = partnumber;
            _lyr = AppHelper.GetLayer(_design, MfgLayerCategory.BinaryBlock.ToString());
            _removeFigureContainer = new RemoveFigureContainer();
            _removePartIdContainer = new RemovePartIdContainer();
            _cacheOptions = new Dictionary<string, bool>();
            _designId = designId;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Copies the design into a part diagram, computes every removal, and returns the figure
        /// container (with Design set to the part design) paired with the id container.
        /// </summary>
        public Pair<RemoveFigureContainer, RemovePartIdContainer> Create() {
            Design emptyDesign = new Design();
            var partDesign = new PartDrawingDiagram(_app, emptyDesign, _cadCtrl).Create("");
            partDesign.Id = _design.Id;
            // Only NODE and SEGMENT connectivity entries are copied. Cavities, contacts and other
            // children stay only in the source design, and all child lookups go there.
            var schms = _design.CDocument.SchematicConnMgr.Entities.Values.Where(e => (e as CircuitDesignPackage.Connectivity.SchmConn).Type == (int)EntityType.NODE || (e as CircuitDesignPackage.Connectivity.SchmConn).Type == (int)EntityType.SEGMENT);
            var entities = _design.CDocument.EntityMgr.Entities.Values;

            Dictionary<string, ICircuitEntity> newschms = new Dictionary<string, ICircuitEntity>();
            Dictionary<string, ICircuitEntity> newentities = new Dictionary<string, ICircuitEntity>();
            foreach(var s in schms) {
                newschms.Add(s.Id, new CircuitDesignPackage.Connectivity.SchmConn(s));
            }
            // Only EntityPack entities are copied, so every value later read in DeleteObjects is
            // an EntityPack.
            foreach(var e in entities) {
                EntityPack pack = e as EntityPack;
                if (pack == null) continue;
                newentities.Add(pack.Id, new EntityPack(pack));
            }
            // Replaces the part design's connectivity and entity dictionaries with the copies
            // built above.
            partDesign.CDocument.SchematicConnMgr.Entities = newschms;
            partDesign.CDocument.EntityMgr.Entities = newentities;

            // Must run after the copies are assigned so the path finder sees the copied nodes and
            // segments.
            _pathFind = new PathFind(partDesign, true);
            DeleteFigures(partDesign);

            var container = new Pair<RemoveFigureContainer, RemovePartIdContainer>();
            _removeFigureContainer.Design = partDesign;
            container.FirstItem = _removeFigureContainer;
            container.SecondItem = _removePartIdContainer;
            return container;
        }

        /// <summary>
        /// Handles joints first, then walks each node's cavity and terminal children. It marks
        /// connectors whose contacts all fail, and when every cavity on a node is gone it cuts the
        /// branch path leading to that node. Collected nodes and segments are removed from the part
        /// design only after the walk, followed by a pass over the remaining entities.
        /// </summary>
        private void DeleteFigures(ICircuitDesign partDesign) {
            //부품도면의 캐비티를 제거
            var cavitys = partDesign.CDocument.SchematicConnMgr.Entities.Values.Where(e => (e as CircuitDesignPackage.Connectivity.SchmConn).Type == (int)EntityType.NODE);
            var objs = _design.CDocument.EntityMgr.Entities;
            // Holds path nodes in the first list and path segments in the second; both are removed
            // from the part design after the loop.
            Pair<List<SchmConn>, List<SchmConn>> jointPathContainer = new Pair<List<SchmConn>, List<SchmConn>>(
                                                                        new List<SchmConn>(), new List<SchmConn>());

            // Ids of nodes where at least one joint survives. Paths touching these nodes are not
            // cut.
            var aliveJointNodes = DeleteJoints(partDesign);

            foreach (var ent in cavitys) {
                var cavSchm = ent as SchmConn;
                // Nodes with more than one glue point are left in place; only nodes with zero or
                // one are considered.
                if (cavSchm.GluePoints.Count > 1) continue;
                int checkerIdx = 0;
                // Number of CAVITY children. When every one of them proves deletable, the branch
                // to the node is cut.
                int fullCounter = GetCounterOnNode(cavSchm, (int)EntityType.CAVITY);

                foreach (var nodeId in cavSchm.ChildIds.Keys) {
                    var nodeSchm = FindQueries.Schm(_design, nodeId);
                    if (nodeSchm == null) continue;
                    // Children that are neither cavity nor terminal are dropped only when their
                    // own option expression fails; they never go through the connector logic.
                    if (nodeSchm.Type != (int)EntityType.CAVITY && nodeSchm.Type != (int)EntityType.TERMINAL) {
                        if (objs.ContainsKey(nodeId)) {
                            var otherPack = objs[nodeId] as EntityPack;
                            if (otherPack != null && NotPassOptionExpression(otherPack.OptionExpression)) {
                                AddRemoveFigureId(HarnessLayerType.Others, nodeId);
                                DeleteAnnoFigures(nodeId);
                            }
                        }
                        continue;
                    }
                    if (!objs.ContainsKey(nodeId)) continue;
                    var delConnSchm = FindQueries.Schm(_design, nodeId);
                    if (delConnSchm == null) continue;
                    var delObj = objs[nodeId];
                    if (delObj == null) continue;

                    bool isDelete = false;
                    // Returns the contacts to remove and sets isDelete when the whole connector
                    // can go.
                    List<SchmConn> delContactSchms = GetDeleteCircuit(delConnSchm, ref isDelete);
                    if (isDelete) {
                        if (nodeSchm.Type == (int)EntityType.CAVITY) checkerIdx++;
                        // Terminals are still deleted but do not advance the count. Example: with
                        // two cavities and a terminal, the path logic runs after the second cavity
                        // is deleted.
                        if (nodeSchm.Type == (int)EntityType.CAVITY && fullCounter == checkerIdx) {
                            // The first list holds nodes and the second holds segments, as they
                            // are used below.
                            var delBasedCavSchmInTopoPath = _pathFind.FindOneLevelBranchPath(cavSchm);
                            bool passInFixedJoint = !ContainsNodeOnAliveJoint(aliveJointNodes, delBasedCavSchmInTopoPath.FirstItem);

                            // The last node of the path is kept. Its glue to the last segment is
                            // detached, and it is removed from the list before the rest of the
                            // path is queued for removal.
                            if (delBasedCavSchmInTopoPath.FirstItem.Count > 0 & passInFixedJoint) {
                                
                                int lastIdx = delBasedCavSchmInTopoPath.FirstItem.Count - 1;
                                var delBasedCavSchm = delBasedCavSchmInTopoPath.FirstItem[lastIdx];
                                int lastOpIdx = delBasedCavSchmInTopoPath.SecondItem.Count - 1;
                                var delBasedNodeSchm = delBasedCavSchmInTopoPath.SecondItem[lastOpIdx];
                                delBasedCavSchm.RmvGlueElement(delBasedNodeSchm.Id, true);
                                delBasedCavSchmInTopoPath.FirstItem.RemoveAt(lastIdx);

                                CopyDeletableTopologyPath(jointPathContainer, delBasedCavSchmInTopoPath);
                                // canDelAll is true, so every segment on the path loses its
                                // figure, annotations and child pins.
                                DeleteSegments(objs, delBasedCavSchmInTopoPath.SecondItem, true, null);
                            } else {
                                // An empty path means only the node itself is queued.
                                if (passInFixedJoint) jointPathContainer.FirstItem.Add(cavSchm);
                            }
                        }
                        DeleteConnector(delConnSchm);
                        // Passing true removes every matched assignment regardless of its own
                        // option expression.
                        DeleteMatchAssginmentsForConnector(objs, delConnSchm, true);
                    } else {
                        // For a connector that is kept, only the matched assignments whose own
                        // expression fails are removed.
                        DeleteMatchAssginmentsForConnector(objs, delConnSchm);
                    }
                    DeleteCircuits(delContactSchms);
                }
            }

            // Path nodes lose their figure and non-cavity children, and then their connectivity
            // entry in the part design.
            foreach (var job in jointPathContainer.FirstItem) {
                DeleteNode(job);
                partDesign.CDocument.SchematicConnMgr.Rmv(job.Id);
            }
            foreach (var job in jointPathContainer.SecondItem) {
                partDesign.CDocument.SchematicConnMgr.Rmv(job.Id);
            }

            // Runs last, so entities that passed the connector checks are still tested on their
            // own expression.
            DeleteObjects(partDesign);
        }

        /// <summary>
        /// True if any node in the list is one of the nodes that keeps a joint.
        /// </summary>
        private bool ContainsNodeOnAliveJoint(Dictionary<string, int> aliveJointNodes, List<SchmConn> nodes) {
            foreach (var node in nodes) {
                if (aliveJointNodes.ContainsKey(node.Id)) return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the connector logic to JOINT children of every node. A node is recorded when it
        /// has joints and not all of them were deleted. Example: 3 joints with 2 deleted gives an
        /// entry; 0 or 3 deleted gives none.
        /// </summary>
        private Dictionary<string, int> DeleteJoints(ICircuitDesign partDesign) {
            Dictionary<string, int> deletedJointNodes = new Dictionary<string, int>();

            var jointSchms = partDesign.CDocument.SchematicConnMgr.Entities.Values.Where(e => (e as CircuitDesignPackage.Connectivity.SchmConn).Type == (int)EntityType.NODE);
            var objs = _design.CDocument.EntityMgr.Entities;
            Pair<List<SchmConn>, List<SchmConn>> jointPathContainer = new Pair<List<SchmConn>, List<SchmConn>>(
                                                                        new List<SchmConn>(), new List<SchmConn>());
            foreach (var ent in jointSchms) {
                var jointSchm = ent as SchmConn;
                if (jointSchm == null) continue;

                int checkerIdx = 0;
                int fullCounter = GetCounterOnNode(jointSchm, (int)EntityType.JOINT);
                foreach (var childId in jointSchm.ChildIds.Keys) {
                    var childSchm = FindQueries.Schm(_design, childId);
                    if (childSchm == null) continue;
                    if (!(childSchm.Type == (int)EntityType.JOINT)) continue;
                    if (!objs.ContainsKey(childId)) continue;
                    var delConnSchm = FindQueries.Schm(_design, childId);
                    if (delConnSchm == null) continue;
                    var delObj = objs[childId];
                    if (delObj == null) continue;

                    bool isDelete = false;
                    List<SchmConn> delContactSchms = GetDeleteCircuit(delConnSchm, ref isDelete);

                    if (isDelete) {
                        checkerIdx++;
                        DeleteConnector(delConnSchm);
                        DeleteMatchAssginmentsForConnector(objs, delConnSchm, true);
                    } else {
                        DeleteMatchAssginmentsForConnector(objs, delConnSchm);
                    }
                    DeleteCircuits(delContactSchms);

                }

                if (fullCounter > 0 && fullCounter != checkerIdx) deletedJointNodes.Add(jointSchm.Id, 0);
            }

            return deletedJointNodes;
        }

        /// <summary>
        /// Appends the path's nodes and segments to the pending removal lists.
        /// </summary>
        private void CopyDeletableTopologyPath(Pair<List<SchmConn>, List<SchmConn>> pathCtner, Pair<List<SchmConn>, List<SchmConn>> path) {
            foreach (var delCavSchm in path.FirstItem) pathCtner.FirstItem.Add(delCavSchm);

            foreach (var delNodeSchm in path.SecondItem) pathCtner.SecondItem.Add(delNodeSchm);
        }

        /// <summary>
        /// Records the connector, its figure, its symbol and its annotations. It then descends
        /// three levels of children (cavities, their children, and those children's children),
        /// recording each id and figure.
        /// </summary>
        private void DeleteConnector(SchmConn delConnSchm) {
            if (delConnSchm == null) return;

            AddRemoveId(delConnSchm.Id, delConnSchm.Type);
            AddRemoveFigureId(HarnessLayerType.Others, delConnSchm.Id);
            AddRemoveSymbolId(HarnessLayerType.Symbol, delConnSchm);
            DeleteAnnoFigures(delConnSchm.Id);

            if (!delConnSchm.ExistChilds) return;

            foreach (var cavId in delConnSchm.ChildIds.Keys) {
                var childSchm = FindQueries.Schm(_design, cavId);
                if (childSchm == null) continue;
                AddRemoveId(cavId, childSchm.Type);
                AddRemoveFigureId(HarnessLayerType.Others, childSchm.Id);

                string beMatch = delConnSchm.ChildIds[cavId];
                // A cavity's annotations are removed only when its child entry maps to
                // "cit_cavity_num".
                if (beMatch == "cit_cavity_num") DeleteAnnoFigures(childSchm.Id);

                if (!childSchm.ExistChilds) continue;

                foreach (var nodeId in childSchm.ChildIds.Keys) {
                    var nodeSchm = FindQueries.Schm(_design, nodeId);
                    if (nodeSchm == null) continue;

                    AddRemoveId(nodeId, nodeSchm.Type);
                    AddRemoveFigureId(HarnessLayerType.Others, nodeSchm.Id);

                    if (!nodeSchm.ExistChilds) continue;

                    foreach (var jtId in nodeSchm.ChildIds.Keys) {
                        var jointSchm = FindQueries.Schm(_design, jtId);
                        if (jointSchm == null) continue;

                        AddRemoveId(jtId, jointSchm.Type);
                        AddRemoveFigureId(HarnessLayerType.Others, jointSchm.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Marks every copied entity whose option expression fails. An empty expression counts as
        /// passing, so such entities are kept.
        /// </summary>
        private void DeleteObjects(ICircuitDesign partDesign) {
            foreach(var key in partDesign.CDocument.EntityMgr.Entities.Keys) {
                if (!partDesign.CDocument.EntityMgr.Entities.ContainsKey(key)) continue;
                var entObj = partDesign.CDocument.EntityMgr.Entities[key];
                var pack = entObj as EntityPack;
                if (NotPassOptionExpression(pack.OptionExpression)) {
                    AddRemoveId(pack.Id, pack.Type);
                    AddRemoveFigureId(HarnessLayerType.Others, pack.Id);
                    DeleteAnnoFigures(pack.Id);
                }
            }
        }

        /// <summary>
        /// The node figure goes to the Node layer, but the node id is not added to the id
        /// container. Cavity children are skipped.
        /// </summary>
        private void DeleteNode(SchmConn delNodeSchm) {
            if (delNodeSchm == null) return;            //노드 삭제

            AddRemoveFigureId(HarnessLayerType.Node, delNodeSchm.Id);

            foreach (var objId in delNodeSchm.ChildIds.Keys) {
                var objSchm = FindQueries.Schm(_design, objId);
                if (objSchm == null) continue;
                if (objSchm.Type == (int)EntityType.CAVITY) continue;

                AddRemoveId(objSchm.Id, objSchm.Type);
                AddRemoveFigureId(HarnessLayerType.Others, objSchm.Id);
                DeleteAnnoFigures(objId);
            }
        }

        private void DeleteSegments(Dictionary<string, ICircuitEntity> ents, List<SchmConn> delSegSchms, bool canDelAll, Dictionary<string, string> pathBrokenRoleSegments) {
            //부품도면의 세그먼트 제거
            foreach (var delSeg in delSegSchms) {
                DeleteSegment(ents, delSeg, canDelAll, pathBrokenRoleSegments);
            }
        }

        /// <summary>
        /// With canDelAll the segment itself and all its child pins are removed. Otherwise only
        /// pins whose own expression fails are removed. Removed pins are also unlinked from the
        /// segment's child list, though their ids are not recorded.
        /// </summary>
        private void DeleteSegment(Dictionary<string, ICircuitEntity> ents, SchmConn delSegSchm, bool canDelAll, Dictionary<string, string> pathBrokenRoleSegments) {
            bool canDel = canDelAll;
            if (canDel) DeleteSegmentProperties(delSegSchm);
            if (canDel) AddRemoveFigureId(HarnessLayerType.Segment, delSegSchm.Id);

            List<string> delPinChildSchms = new List<string>();
            foreach (var pinId in delSegSchm.ChildIds.Keys) {
                // Pins without an entity in the source design are ignored.
                if (!ents.ContainsKey(pinId)) continue;
                var pack = ents[pinId] as EntityPack;

                if (canDel || NotPassOptionExpression(pack.OptionExpression)) {
                    delPinChildSchms.Add(pinId);
                    AddRemoveFigureId(HarnessLayerType.Others, pinId);
                    DeleteAnnoFigures(pinId);
                }
            }

            delSegSchm.RmvChildIds(delPinChildSchms);
        }

        /// <summary>
        /// Queues the annotation figures mapped by the entity's follow texts, skipping empty keys.
        /// </summary>
        private void DeleteAnnoFigures(string delSchmId) {
            var schm = FindQueries.Schm(_design, delSchmId);
            if (schm == null) return;
            foreach (var followName in schm.FollowTexts.Keys) {
                if(!string.IsNullOrEmpty(followName)) AddRemoveFigureId(HarnessLayerType.Annotation, schm.FollowTexts[followName]);
            }
        }

        /// <summary>
        /// Same as DeleteAnnoFigures, but reads the follow texts from the given segment instead of
        /// looking it up.
        /// </summary>
        private void DeleteSegmentProperties(SchmConn segSchm) {
            foreach (var followName in segSchm.FollowTexts.Keys) {
                if (!string.IsNullOrEmpty(followName)) AddRemoveFigureId(HarnessLayerType.Annotation, segSchm.FollowTexts[followName]);
            }
        }

        /// <summary>
        /// Records each contact with its figure and annotations, plus the id and figure of each of
        /// its children. A null list, as GetDeleteCircuit returns for a missing entity, does
        /// nothing.
        /// </summary>
        private void DeleteCircuits(List<SchmConn> delContactSchms) {
            //부품도면의 컨택트 제거
            if (delContactSchms == null) return;
            foreach (var delPinSchm in delContactSchms) {
                if (delPinSchm == null) continue;
                //삭제
                AddRemoveId(delPinSchm.Id, delPinSchm.Type);
                AddRemoveFigureId(HarnessLayerType.Others, delPinSchm.Id);
                DeleteAnnoFigures(delPinSchm.Id);
                if (!delPinSchm.ExistChilds) continue;
                foreach (var objId in delPinSchm.ChildIds.Keys) {
                    var objSchm = FindQueries.Schm(_design, objId);
                    if (objSchm == null) continue;
                    AddRemoveId(objId, objSchm.Type);
                    AddRemoveFigureId(HarnessLayerType.Others, objSchm.Id);
                }
            }
        }

        /// <summary>
        /// Matched ids need both a connectivity entry and a Whpa entity before they can be removed.
        /// isDelete forces removal of every such match.
        /// </summary>
        private void DeleteMatchAssginmentsForConnector(Dictionary<string, ICircuitEntity> ents, SchmConn connSchm, bool isDelete = false) {
            if (connSchm == null) return;
            foreach (var matchId in connSchm.MatchIds.Keys) {
                var pinSchm = FindQueries.Schm(_design, matchId);
                if (pinSchm == null) continue;
                var whpa = FindQueries.EntityById<Whpa>(_design, matchId);
                if (whpa == null) continue;
                if (NotPassOptionExpression(whpa.OptionExpression) || isDelete) {
                    AddRemoveId(pinSchm.Id, pinSchm.Type);
                    AddRemoveFigureId(HarnessLayerType.Others, pinSchm.Id);
                    DeleteAnnoFigures(pinSchm.Id);
                }
            }
        }

        private void AddRemoveFollowSchms(SchmConn delSchm) {
            if (delSchm == null) return;
            foreach (var followName in delSchm.FollowSchms.Keys) {
                var followSchm = FindQueries.Schm(_design, followName);
                if (followSchm == null) continue;

                AddRemoveId(followSchm.Id, followSchm.Type);
                AddRemoveFigureId(HarnessLayerType.Others, followSchm.Id);
                DeleteAnnoFigures(followSchm.Id);
            }
            
        }

        /// <summary>
        /// Layer types with no entry in Removers are silently ignored. Duplicate ids are added
        /// once.
        /// </summary>
        private void AddRemoveFigureId(HarnessLayerType lyrType, string figureId) {
            if (!_removeFigureContainer.Removers.ContainsKey(lyrType)) return;

            var removers = _removeFigureContainer.Removers[lyrType];
            if (!removers.ContainsKey(figureId)) {
                removers.Add(figureId, figureId);
            }
        }

        /// <summary>
        /// Queues the id stored under "ObjSymbol" in the follow entries, if present. The layer is
        /// read without checking that it exists.
        /// </summary>
        private void AddRemoveSymbolId(HarnessLayerType lyrType, SchmConn delSchm) {
            if (delSchm == null) return;
            if (delSchm.FollowSchms == null) return;
            if (delSchm.FollowSchms.ContainsKey("ObjSymbol")) {
                string id = delSchm.FollowSchms["ObjSymbol"];
                var removers = _removeFigureContainer.Removers[lyrType];
                if (!removers.ContainsKey(id)) removers.Add(id, id);
            }
        }

        /// <summary>
        /// Returns false when the id is already recorded, so the first recorded type is kept.
        /// </summary>
        private bool AddRemoveId(string id, int catg) {
            if (_removePartIdContainer.RemoveIds.ContainsKey(id)) return false;
            else {
                _removePartIdContainer.RemoveIds.Add(id, catg);
                return true;
            }
        }

        /// <summary>
        /// Collects the unique children of the nodes named by the cavity's figures as contacts. If
        /// the cavity's own expression fails, all contacts are returned and the flag is set.
        /// Otherwise only failing contacts are returned, and the flag is set when every contact
        /// fails. Example: 3 contacts with 3 failing sets true; 2 failing returns 2 and leaves
        /// false; 0 contacts leaves false.
        /// </summary>
        private List<SchmConn> GetDeleteCircuit(SchmConn connSchm, ref bool canDelConnector) {
            // Returns null without touching the flag when the connector has no entity.
            if (!_design.CDocument.EntityMgr.Entities.ContainsKey(connSchm.Id)) return null;
            canDelConnector = false;

            var objs = _design.CDocument.EntityMgr.Entities;       //기존 도면의 엔티티와 바이너리 블록 엔티티팩
            var cavPack = _design.CDocument.EntityMgr.Entities[connSchm.Id] as WhpaNodeAttachment;     //현재 캐비티의 바이너리 블록 엔티티팩
            List<SchmConn> delContainer = new List<SchmConn>();     //삭제될 인식자들의 엔티티 (삭제된 컨택트들의 엔티티)
            Dictionary<string, SchmConn> connectorContainer = new Dictionary<string, SchmConn>();
            var fts = EditHelper.GetCavityFs(_design, connSchm.Id);
            foreach (var f in fts) {
                var nodeid = FindQueries.Schm(_design, f.UniqueName);
                if (nodeid == null) continue;

                // Dictionary keys deduplicate contacts shared by several figures.
                foreach (string rainId in nodeid.ChildIds.Keys) {
                    var rainSchm = FindQueries.Schm(_design, rainId);
                    if (rainSchm == null) continue;
                    if (connectorContainer.ContainsKey(rainSchm.Id)) continue;
                    connectorContainer.Add(rainSchm.Id, rainSchm);
                }
            }

            if (NotPassOptionExpression(cavPack.OptionExpression)) {
                canDelConnector = true;
                return connectorContainer.Values.ToList();
            }

            int OrgRainContainerCount = connectorContainer.Count;

            List<SchmConn> passList = new List<SchmConn>(connectorContainer.Values);

            foreach (var rainSchm in passList) {
                if (rainSchm == null) continue;
                if (string.IsNullOrEmpty(rainSchm.Id)) continue;
                var entPack = FindQueries.EntityById<WhpaContact>(_design, rainSchm.Id);
                if (NotPassOptionExpression(entPack.OptionExpression)) {
                    delContainer.Add(rainSchm);
                }
            }

            //모든 컨텍트가 조건에 맞지 않아서 삭제가되므로 캐비티도 지워져야됨
            if (OrgRainContainerCount != 0) {
                if (OrgRainContainerCount == delContainer.Count)
                    canDelConnector = true;
            }
            return delContainer;
        }

        /// <summary>
        /// Returns true when the part number fails the expression. Spaces are removed first, so "A
        /// + B" and "A+B" share one cache entry. Empty expressions never fail.
        /// </summary>
        private bool NotPassOptionExpression(string optionExpression) {

            var proOption = optionExpression.Replace(" ", "");
            if (string.IsNullOrEmpty(proOption)) return false;

            if (_cacheOptions.ContainsKey(proOption)) {
                return !_cacheOptions[proOption];
            }

            var allow = _partNumber.Pass(proOption);
            _cacheOptions.Add(proOption, allow);
            return !allow;
        }

        /// <summary>
        /// Counts children, resolved in the source design, that have the given type. Unresolved ids
        /// are not counted.
        /// </summary>
        private int GetCounterOnNode(SchmConn nodeSchm, int entType) {
            int count = 0;
            foreach (var childId in nodeSchm.ChildIds.Keys) {
                var childSchm = FindQueries.Schm(_design, childId);
                if (childSchm == null) continue;
                if (childSchm.Type == entType) count++;
            }
            return count;
        }

		List<string> GetLayerNames() {
			string[] LayerTypeStrings = Enum.GetNames(typeof(MfgLayerCategory));
			int Length = LayerTypeStrings.Length;

			List<string> LayerTypeNames = new List<string>();
			for(int i = 0;i < Length;i++) {
				LayerTypeNames.Add(LayerTypeStrings[i]);
			}

			return LayerTypeNames;
		}
        #endregion Private Methods
    }
}
