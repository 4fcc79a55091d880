/*
 * Builds a part-specific drawing: connector schematic entries and entity packs of a source design
 * are copied into a new diagram, and each is tested against the part number's option expressions.
 * Nothing is deleted from the drawing directly. Entries that fail their expressions are recorded
 * in two containers: figure ids grouped by harness layer, and entity ids with their type. Create
 * returns both containers together with the new design. Create calls DeleteFigures, which first
 * runs DeleteJoints to find connectors that keep some contacts, then prunes nodes and branch
 * paths, and finally sweeps the remaining entity packs in DeleteObjects. The loops walk the part
 * design's copies, while child, match and annotation lookups go to the source design in _design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using CircuitDesignPackage;
using ZenbeNex;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Connectivity;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Manager.List;
using MongoRepository;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPackage.Entity;
// using CadControl; (no file declares this namespace)
// using CircuitDesignPackage.Interface; (no file declares this namespace)
using CircuitDesignPresentor.Edit;

namespace CircuitDesignPresentor.Gui.Report.Etc
{
    /// <summary>
    /// The two result containers are created in the constructor, not in Create, so a second Create
    /// call on one instance appends to the same containers and returns the same objects.
    /// </summary>
    public class PartDrawingGenerator : ICreator<Pair<RemoveFigureContainer, RemovePartIdContainer>>
    {

        ZenbeNex.CadControl _cadCtrl = null;
        ICircuitDesign _design = null;
        PartNumber _partNumber = null;

        /// <summary>
        /// Every AddRemove* helper writes into these two accumulators. The figure container is
        /// keyed by harness layer; the id container maps an entity id to its type.
        /// </summary>
        RemoveFigureContainer _removeFigureContainer = null;
        RemovePartIdContainer _removePartIdContainer = null;

        /// <summary>
        /// Memo of option results keyed by the space-stripped expression text, so _partNumber.Pass
        /// runs once per distinct expression for the whole pass.
        /// </summary>
        Dictionary<string, bool> _cacheOptions = null;
        /// <summary>
        /// Assigned in Create over the part design; DeleteFigures needs it for branch paths, so it
        /// must be set before DeleteFigures runs.
        /// </summary>
        PathFind _pathFind = null;
        ILayer _lyr = null;

        string _designId = null;

        IApp _app = null;

        /// <summary>
        /// Takes the source design from the app's active design and keeps the app, which Create
        /// later hands to PartDrawingDiagram.
        /// </summary>
        public PartDrawingGenerator(ZenbeNex.CadControl cadCtrl, IApp app, PartNumber partnumber, string designId)
        {
            this._cadCtrl = cadCtrl;
            this._app = app;
            this._design = app.ActiveDesign;
            this._partNumber = partnumber;
            this._lyr = this._design.GetLayer(MfgLayerCategory.접속지점.ToString());
            this._removeFigureContainer = new RemoveFigureContainer();
            this._removePartIdContainer = new RemovePartIdContainer();
            this._cacheOptions = new Dictionary<string, bool>();
            this._designId = designId;
        }

        /// <summary>
        /// Takes the source design directly. _app stays null here, and that null is what Create
        /// passes to PartDrawingDiagram.
        /// </summary>
        public PartDrawingGenerator(ZenbeNex.CadControl cadCtrl, ICircuitDesign design, PartNumber partnumber, string designId)
        {
            this._cadCtrl = cadCtrl;
            this._design = design;
            this._partNumber = partnumber;
            this._lyr = this._design.GetLayer(MfgLayerCategory.접속지점.ToString());
            this._removeFigureContainer = new RemoveFigureContainer();
            this._removePartIdContainer = new RemovePartIdContainer();
            this._cacheOptions = new Dictionary<string, bool>();
            this._designId = designId;
        }


        /// <summary>
        /// Builds the empty part diagram, fills it from the source design, runs the removal pass,
        /// then packages the containers. The figure container also carries the part design so its
        /// consumer knows which design the ids refer to.
        /// </summary>
        public Pair<RemoveFigureContainer, RemovePartIdContainer> Create()
        {
            Design design = new Design();
            ICircuitDesign partDesign = new PartDrawingDiagram(this._app, design, this._cadCtrl).Create("");
            // The part diagram takes the source design's Id, so ids recorded later refer to the
            // same design identity.
            partDesign.Id = this._design.Id;

            // Only Connector and ContactConnector schematic entries move into the part design;
            // every other schematic type is absent from it.
            var schemConns = from e in this._design.CDocument.SchematicConnMgr.Entities.Values where (e as SchmConn).Type == (int)ConnHelper.SchmConnType.Connector || (e as SchmConn).Type == (int)ConnHelper.SchmConnType.ContactConnector select e;
            var allEnts = this._design.CDocument.EntityMgr.Entities.Values;

            Dictionary<string, ICircuitEntity> frontSchmEnts = new Dictionary<string, ICircuitEntity>();
            Dictionary<string, ICircuitEntity> frontEmtEnts = new Dictionary<string, ICircuitEntity>();

            // Each entry is rebuilt through the SchmConn constructor and put into a new
            // dictionary, so the part design's manager holds its own SchmConn objects and
            // dictionaries rather than the source ones.
            foreach (ICircuitEntity ent in schemConns)
            {
                frontSchmEnts.Add(ent.Id, new SchmConn(ent));
            }
            foreach (ICircuitEntity ent in allEnts)
            {
                EntityPack pack;
                // Entities that are not EntityPack are dropped, so the part design's entity map
                // holds only EntityPack objects, which DeleteObjects relies on when it casts.
                if ((pack = ent as EntityPack) == null) continue;
                frontEmtEnts.Add(pack.Id, new EntityPack(pack));
            }

            // These assignments replace whole maps, so whatever PartDrawingDiagram.Create put in
            // these managers is discarded.
            partDesign.CDocument.SchematicConnMgr.Entities = frontSchmEnts;
            partDesign.CDocument.EntityMgr.Entities = frontEmtEnts;

            // PathFind is built over the part design with the filtered maps assigned above, so
            // branch paths only see the copied entries.
            this._pathFind = new PathFind(partDesign, true);

            this.DeleteFigures(partDesign);

            Pair<RemoveFigureContainer, RemovePartIdContainer> fPair = new Pair<RemoveFigureContainer, RemovePartIdContainer>();
            _removeFigureContainer.Design = partDesign;
            fPair.FirstItem = _removeFigureContainer;
            fPair.SecondItem = _removePartIdContainer;
            return fPair;
        }

        /// <summary>
        /// Removal pass over the part design's Connector entries. Connectors with more than one
        /// glue point are skipped. For each Node or ContactNode child, the method decides whether
        /// the whole node goes or only its failing contacts and matches. Path nodes and segments
        /// that become removable are collected and taken out of the part design's schematic manager
        /// only after every connector has been visited.
        /// </summary>
        private void DeleteFigures(ICircuitDesign partDesign)
        {
            // ContactConnector entries copied in Create are not visited here, only Connector ones.
            var schemConns = from e in partDesign.CDocument.SchematicConnMgr.Entities.Values where (e as SchmConn).Type == (int)ConnHelper.SchmConnType.Connector select e;
            Dictionary<string, ICircuitEntity> ents = this._design.CDocument.EntityMgr.Entities;

            Pair<List<SchmConn>, List<SchmConn>> reservedPathCtner = new Pair<List<SchmConn>, List<SchmConn>>(new List<SchmConn>(), new List<SchmConn>());
            // DeleteJoints must run first. Its result lists connectors that still keep contacts,
            // and branch paths touching them are not pruned below.
            Dictionary<string, int> aliveJointNodes = this.DeleteJoints(partDesign);

            foreach (ICircuitEntity cEnt in schemConns)
            {
                SchmConn sConn;
                if ((sConn = cEnt as SchmConn) == null) continue;
                if (sConn.GluePoints.Count > 1) continue;

                int cntNodes = 0;
                // Counts this connector's Node children, found in the source design. Pruning
                // starts only once that many Node children have proved deletable.
                int caseNodes = this.GetCounterOnNode(sConn, (int)ConnHelper.SchmConnType.Node); //-8000

                foreach (string schmid in sConn.ChildIds.Keys)
                {
                    SchmConn childSchm;
                    if ((childSchm = FindQueries.Schm(this._design, schmid)) == null)
                        continue;

                    if (childSchm.Type == (int)ConnHelper.SchmConnType.Node || childSchm.Type == (int)ConnHelper.SchmConnType.ContactNode) //-8000, -7996
                    {
                        if (!ents.ContainsKey(schmid)) continue;
                        SchmConn delNodeSchm;
                        if ((delNodeSchm = FindQueries.Schm(this._design, schmid)) == null)
                            continue;

                        ICircuitEntity delEnt;
                        if ((delEnt = ents[schmid]) == null) continue;

                        bool canDelNode = false;
                        // Because schmid was just found in ents, which is the same map
                        // GetDeleteCircuit checks, the null return cannot happen here.
                        List<SchmConn> delConns = this.GetDeleteCircuit(delNodeSchm, ref canDelNode); //-8000 분기점에 연결된 회로들을 읽어옴

                        if (canDelNode)
                        {
                            // Only Node children advance the count; deletable ContactNode children
                            // do not. With three Node children that are all deletable, the third
                            // one brings cntNodes to 3, equal to caseNodes, and the path step runs
                            // once. If any of the three is not deletable, the path step never
                            // runs.
                            if (childSchm.Type == (int)ConnHelper.SchmConnType.Node) cntNodes++;

                            if (childSchm.Type == (int)ConnHelper.SchmConnType.Node && caseNodes == cntNodes)
                            {
                                // FirstItem holds the nodes on the one-level branch path and
                                // SecondItem its segments. The last node is unglued from the last
                                // segment and dropped from the list, so it survives. For example,
                                // nodes [N1,N2,N3] and segments [S1,S2,S3]: N3 is unglued from S3,
                                // then N1, N2 and S1–S3 are reserved for removal.
                                var pathCtner = this._pathFind.FindOneLevelBranchPath(sConn);

                                if (pathCtner.FirstItem.Count > 0 && !this.ContainsNodeOnAliveJoint(aliveJointNodes, pathCtner.FirstItem))
                                {
                                    int lastNodeIdx = pathCtner.FirstItem.Count -1;
                                    var delSttSchm = pathCtner.FirstItem[lastNodeIdx];
                                    int lastSecondIdx = pathCtner.SecondItem.Count - 1;

                                    var delAncendentSchm = pathCtner.SecondItem[lastSecondIdx];
                                    delSttSchm.RmvGlueElement(delAncendentSchm.Id, true);

                                    pathCtner.FirstItem.RemoveAt(lastNodeIdx);
                                    this.CopyDeletableTopologyPath(reservedPathCtner, pathCtner);

                                    // canDelAll is true, so each path segment loses its texts, its
                                    // HighLevel figure and every child present in ents.
                                    this.DeleteSegments(ents, pathCtner.SecondItem, true, null);
                                }
                                else {
                                    // An empty path passes this check, because an empty list never
                                    // matches the alive map, so the connector itself is reserved
                                    // and later goes through DeleteNode.
                                    if (!this.ContainsNodeOnAliveJoint(aliveJointNodes, pathCtner.FirstItem))
                                        reservedPathCtner.FirstItem.Add(cEnt as SchmConn);
                                }
                            }

                            this.DeleteConnector(delNodeSchm);

                            // isDelete true records every match of a removed node, whatever its
                            // own option result.
                            this.DeleteMatchAssginmentsForConnector(ents, delNodeSchm, true);
                        }
                        else
                        {
                            // The node stays, so only matches whose Whpa fails its option are
                            // recorded.
                            this.DeleteMatchAssginmentsForConnector(ents, delNodeSchm);
                        }

                        // Runs in both branches. The list holds every cavity contact when the
                        // node's attachment failed, and otherwise only the failing contacts.
                        this.DeleteCircuits(delConns);

                    }
                    else
                    {
                        // For non-node children, only EntityPack entries that fail their option
                        // get a Map figure and annotation removal; their ids are not added to
                        // RemoveIds.
                        if (ents.ContainsKey(schmid))
                        {
                            EntityPack delEnt;
                            if ((delEnt = ents[schmid] as EntityPack) != null)
                            {
                                if (this.NotPassOptionExpression(delEnt.OptionExpression))
                                {
                                    this.AddRemoveFigureId(HarnessLayerType.Map, schmid);
                                    this.DeleteAnnoFigures(schmid);
                                }
                            }
                        }
                    }
                }
            }

            // Removal from the part design's manager is deferred to here, after the connector loop
            // above has finished enumerating those same entities.
            foreach (SchmConn reservedSchm in reservedPathCtner.FirstItem)
            {
                this.DeleteNode(reservedSchm);
                partDesign.CDocument.SchematicConnMgr.Rmv(reservedSchm.Id);
            }

            // Reserved segments are only removed from the manager here; their figures were already
            // recorded by DeleteSegments.
            foreach (SchmConn reservedSchm in reservedPathCtner.SecondItem)
            {
                partDesign.CDocument.SchematicConnMgr.Rmv(reservedSchm.Id);
            }

            // The final sweep covers entity packs whether or not a connector reached them;
            // duplicate ids are absorbed by the Add* helpers.
            this.DeleteObjects(partDesign);
        }

        /// <summary>
        /// Returns true if any listed node is a key of the alive map, and false for an empty list.
        /// </summary>
        private bool ContainsNodeOnAliveJoint(Dictionary<string, int> aliveJointNodes, List<SchmConn> nodes)
        {
            foreach (SchmConn node in nodes)
            {
                if (aliveJointNodes.ContainsKey(node.Id)) return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the Contact children of every Connector in the part design. Each deletable
        /// contact is recorded with its subtree; otherwise only its failing matches are. The
        /// returned map holds connectors that had Contact children but could not lose all of them;
        /// its int values carry no meaning.
        /// </summary>
        private Dictionary<string, int> DeleteJoints(ICircuitDesign partDesign)
        {
            Dictionary<string, int> aliveJointNodes = new Dictionary<string, int>();

            var schemConns = from e in partDesign.CDocument.SchematicConnMgr.Entities.Values where (e as SchmConn).Type == (int)ConnHelper.SchmConnType.Connector select e;
            Dictionary<string, ICircuitEntity> ents = this._design.CDocument.EntityMgr.Entities;

            Pair<List<SchmConn>, List<SchmConn>> reservedPathCtner = new Pair<List<SchmConn>, List<SchmConn>>(new List<SchmConn>(), new List<SchmConn>());

            foreach (ICircuitEntity cEnt in schemConns)
            {
                SchmConn sConn;
                if ((sConn = cEnt as SchmConn) == null) continue;

                int cntNodes = 0;
                // Counts this connector's Contact children, found in the source design, as the
                // target for cntNodes.
                int caseNodes = this.GetCounterOnNode(sConn, (int)ConnHelper.SchmConnType.Contact); //-7999

                foreach (string schmid in sConn.ChildIds.Keys)
                {
                    SchmConn childSchm;
                    if ((childSchm = FindQueries.Schm(this._design, schmid)) == null)
                        continue;

                    if (childSchm.Type == (int)ConnHelper.SchmConnType.Contact) //-7999
                    {
                        if (!ents.ContainsKey(schmid)) continue;
                        SchmConn delNodeSchm;
                        if ((delNodeSchm = FindQueries.Schm(this._design, schmid)) == null)
                            continue;

                        ICircuitEntity delEnt;
                        if ((delEnt = ents[schmid]) == null) continue;

                        bool canDelNode = false;
                        List<SchmConn> delConns = this.GetDeleteCircuit(delNodeSchm, ref canDelNode);

                        if (canDelNode)
                        {
                            // Only deletable contacts are counted. A Contact child skipped
                            // earlier, because it is absent from ents, also leaves the count short
                            // and marks the connector alive.
                            cntNodes++;
                            this.DeleteConnector(delNodeSchm);

                            this.DeleteMatchAssginmentsForConnector(ents, delNodeSchm, true);
                        }
                        else
                        {
                            this.DeleteMatchAssginmentsForConnector(ents, delNodeSchm);
                        }
                        this.DeleteCircuits(delConns);
                    }
                }

                // Example: 3 Contact children with 2 deletable gives 3 != 2, so the connector is
                // alive. A connector with 0 Contact children is never recorded.
                if (caseNodes > 0 && caseNodes != cntNodes) aliveJointNodes.Add(sConn.Id, 0);
            }

            return aliveJointNodes;
        }

        /// <summary>
        /// Appends the path's nodes and segments to the container without removing duplicates.
        /// </summary>
        private void CopyDeletableTopologyPath(Pair<List<SchmConn>, List<SchmConn>> pathCtner, Pair<List<SchmConn>, List<SchmConn>> path)
        {
            foreach (SchmConn node in path.FirstItem)
                pathCtner.FirstItem.Add(node);

            foreach (SchmConn segment in path.SecondItem)
                pathCtner.SecondItem.Add(segment);
        }

        /// <summary>
        /// Records the connector's id, its Map figure, its symbol and its annotations. It then
        /// walks three levels of children (child, grandchild, great-grandchild) and records each
        /// one's id and Map figure. Ids missing from the source design are skipped at any level.
        /// </summary>
        private void DeleteConnector(SchmConn delConnSchm)
        {
            if (delConnSchm == null) return;

            this.AddRemoveId(delConnSchm.Id, delConnSchm.Type);
            this.AddRemoveFigureId(HarnessLayerType.Map, delConnSchm.Id);
            this.AddRemoveSymbolId(HarnessLayerType.Symbol, delConnSchm);
            this.DeleteAnnoFigures(delConnSchm.Id);

            if (!delConnSchm.ExistChilds) return;

            foreach (string sttId in delConnSchm.ChildIds.Keys)
            {
                SchmConn sttSchm;
                if ((sttSchm = FindQueries.Schm(this._design, sttId)) == null) continue;
                this.AddRemoveId(sttId, sttSchm.Type);
                this.AddRemoveFigureId(HarnessLayerType.Map, sttSchm.Id);

                string mapping = delConnSchm.ChildIds[sttId];

                // Annotations are removed only for direct children mapped under "cit_cavity_num";
                // deeper levels never lose annotations here.
                if (mapping == "cit_cavity_num")
                    DeleteAnnoFigures(sttSchm.Id);

                if (!sttSchm.ExistChilds) continue;

                foreach (string bendId in sttSchm.ChildIds.Keys)
                {
                    SchmConn bendSchm;
                    if ((bendSchm = FindQueries.Schm(this._design, bendId)) == null) continue;
                    this.AddRemoveId(bendId, bendSchm.Type);
                    this.AddRemoveFigureId(HarnessLayerType.Map, bendSchm.Id);

                    if (!bendSchm.ExistChilds) continue;

                    foreach (string ancId in bendSchm.ChildIds.Keys)
                    {
                        SchmConn ctSchm;
                        if ((ctSchm = FindQueries.Schm(this._design, ancId)) == null) continue;
                        this.AddRemoveId(ancId, ctSchm.Type);
                        this.AddRemoveFigureId(HarnessLayerType.Map, ctSchm.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Records every part-design entity pack whose option expression fails: its id, its Map
        /// figure and its annotations. Packs with an empty expression are kept.
        /// </summary>
        private void DeleteObjects(ICircuitDesign partDesign)
        {
            foreach (string entId in partDesign.CDocument.EntityMgr.Entities.Keys)
            {
                if (!partDesign.CDocument.EntityMgr.Entities.ContainsKey(entId)) continue;
                ICircuitEntity ent = partDesign.CDocument.EntityMgr.Entities[entId];
                EntityPack delEntPack = ent as EntityPack;
                if (this.NotPassOptionExpression(delEntPack.OptionExpression))
                {
                    this.AddRemoveId(delEntPack.Id, delEntPack.Type);
                    this.AddRemoveFigureId(HarnessLayerType.Map, delEntPack.Id);
                    this.DeleteAnnoFigures(delEntPack.Id);
                }
                
            }
        }

        /// <summary>
        /// The node itself only gets its LowLevel figure recorded, not a RemoveIds entry. Its
        /// Node-type children are skipped so neighbouring nodes stay, while its other children are
        /// recorded with their Map figures and annotations.
        /// </summary>
        private void DeleteNode(SchmConn delNodeSchm)
        {
            if (delNodeSchm == null) return;

            this.AddRemoveFigureId(HarnessLayerType.LowLevel, delNodeSchm.Id);

            foreach (string sttId in delNodeSchm.ChildIds.Keys)
            {
                SchmConn sttSchm;
                if ((sttSchm = FindQueries.Schm(this._design, sttId)) == null) continue;

                if (sttSchm.Type == (int)ConnHelper.SchmConnType.Node) continue;//-8000

                this.AddRemoveId(sttSchm.Id, sttSchm.Type);

                this.AddRemoveFigureId(HarnessLayerType.Map, sttSchm.Id);

                this.DeleteAnnoFigures(sttId);
            }
        }

        private void DeleteSegments(Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> ents, List<SchmConn> delSegSchms, bool canDelAll, Dictionary<string, string> pathBrokenRoleSegments)
        {
            foreach (SchmConn delSegSchm in delSegSchms)
            {
                this.DeleteSegment(ents, delSegSchm, canDelAll, pathBrokenRoleSegments);
            }
        }

        /// <summary>
        /// With canDelAll true, the segment loses its texts and HighLevel figure and every child
        /// found in ents. Otherwise only children whose EntityPack option fails are removed. The
        /// option check is skipped when canDelAll is true, because the || short-circuits.
        /// </summary>
        private void DeleteSegment(Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> ents, SchmConn delSegSchm, bool canDelAll, Dictionary<string, string> pathBrokenRoleSegments)
        {
            bool canDelSegs = canDelAll;

            if (canDelSegs) this.DeleteSegmentProperties(delSegSchm);
            if (canDelSegs) this.AddRemoveFigureId(HarnessLayerType.HighLevel, delSegSchm.Id);

            List<string> ancIds = new List<string>();
            foreach (string ancId in delSegSchm.ChildIds.Keys)
            {
                if (!ents.ContainsKey(ancId)) continue;
                EntityPack ctEnt = ents[ancId] as EntityPack;

                if (canDelSegs || NotPassOptionExpression(ctEnt.OptionExpression))
                {
                    ancIds.Add(ancId);
                    this.AddRemoveFigureId(HarnessLayerType.Map, ancId);
                    this.DeleteAnnoFigures(ancId);
                }
            }

            // Child ids are detached from the segment after the loop over its ChildIds.Keys has
            // finished, not during it.
            delSegSchm.RmvChildIds(ancIds);
        }

        /// <summary>
        /// Looks the id up in the source design; an unknown id records nothing. Each follow-text
        /// value is a figure id placed on the Text layer.
        /// </summary>
        private void DeleteAnnoFigures(string delSchmId)
        {
            SchmConn schm = FindQueries.Schm(this._design, delSchmId);
            if (schm == null) return;

            foreach (string annoid in schm.FollowTexts.Keys)
            {
                if (!string.IsNullOrEmpty(annoid))
                    this.AddRemoveFigureId(HarnessLayerType.Text, schm.FollowTexts[annoid]);
            }
        }

        /// <summary>
        /// Same as DeleteAnnoFigures, but works on the given object without a lookup. It is called
        /// only when a segment is fully removed.
        /// </summary>
        private void DeleteSegmentProperties(SchmConn segSchm)
        {
            foreach (string annoid in segSchm.FollowTexts.Keys)
            {
                if (!string.IsNullOrEmpty(annoid))
                    this.AddRemoveFigureId(HarnessLayerType.Text, segSchm.FollowTexts[annoid]);
            }
        }

        /// <summary>
        /// A null list or null entries are skipped. Each contact is recorded with its annotations,
        /// and its direct children with their Map figures, one level deep.
        /// </summary>
        private void DeleteCircuits(List<SchmConn> delContactSchms)
        {
            if (delContactSchms == null) return;

            foreach (SchmConn delContactSchm in delContactSchms)
            {
                if (delContactSchm == null) continue;

                this.AddRemoveId(delContactSchm.Id, delContactSchm.Type);
                this.AddRemoveFigureId(HarnessLayerType.Map, delContactSchm.Id);
                this.DeleteAnnoFigures(delContactSchm.Id);

                if (!delContactSchm.ExistChilds) continue;

                foreach (string bendId in delContactSchm.ChildIds.Keys)
                {
                    SchmConn bendSchm;
                    if ((bendSchm = FindQueries.Schm(this._design, bendId)) == null) continue;
                    this.AddRemoveId(bendId, bendSchm.Type);
                    this.AddRemoveFigureId(HarnessLayerType.Map, bendSchm.Id);
                }
            }
        }

        /// <summary>
        /// A match counts only if both its schematic entry and its Whpa entity exist in the source
        /// design. It is then recorded when the Whpa fails its option, or always when isDelete is
        /// true.
        /// </summary>
        private void DeleteMatchAssginmentsForConnector(Dictionary<string, CircuitDesignPackage.Document.ICircuitEntity> ents, SchmConn connSchm, bool isDelete = false)
        {
            if (connSchm == null) return;

            foreach (string matchid in connSchm.MatchIds.Keys)
            {
                SchmConn targetSchm;
                if ((targetSchm = FindQueries.Schm(this._design, matchid)) == null) continue;
                var whpa = FindQueries.EntityById<Whpa>(this._design, matchid);
                if (whpa == null) continue;

                if (NotPassOptionExpression(whpa.OptionExpression) || isDelete)
                {
                    this.AddRemoveId(targetSchm.Id, targetSchm.Type);
                    this.AddRemoveFigureId(HarnessLayerType.Map, targetSchm.Id);
                    this.DeleteAnnoFigures(targetSchm.Id);
                }
            }
        }

        /// <summary>
        /// Records every FollowSchms target that exists in the source design, with its Map figure
        /// and annotations.
        /// </summary>
        private void AddRemoveFollowSchms(SchmConn delSchm)
        {
            if (delSchm == null) return;

            foreach (string schmid in delSchm.FollowSchms.Keys)
            {
                SchmConn schm;
                if ((schm = FindQueries.Schm(this._design, schmid)) == null) continue;

                this.AddRemoveId(schm.Id, schm.Type);
                this.AddRemoveFigureId(HarnessLayerType.Map, schm.Id);
                this.DeleteAnnoFigures(schm.Id);
            }
        }

        /// <summary>
        /// Layers that are not already keys of Removers are ignored, so nothing is recorded for
        /// them. Duplicate ids are ignored too, and each entry maps the id to itself.
        /// </summary>
        private void AddRemoveFigureId(HarnessLayerType lyrType, string figureId)
        {
            if (!this._removeFigureContainer.Removers.ContainsKey(lyrType)) return;

            Dictionary<string, string> fContainer = this._removeFigureContainer.Removers[lyrType];

            if (!fContainer.ContainsKey(figureId))
            {
                fContainer.Add(figureId, figureId);
            }
        }

        /// <summary>
        /// Only the FollowSchms entry under "ObjSymbol" is recorded, keyed by its target id on the
        /// given layer.
        /// </summary>
        private void AddRemoveSymbolId(HarnessLayerType lyrType, SchmConn delSchm)
        {
            if (delSchm == null) return;
            if (delSchm.FollowSchms == null) return;

            if (delSchm.FollowSchms.ContainsKey("ObjSymbol"))
            {
                string schmid = delSchm.FollowSchms["ObjSymbol"];
                Dictionary<string, string> fig = this._removeFigureContainer.Removers[lyrType];
                if (!fig.ContainsKey(schmid)) fig.Add(schmid, schmid);
            }
        }

        /// <summary>
        /// The first category registered for an id is kept. The method returns false when the id
        /// was already present.
        /// </summary>
        private bool AddRemoveId(string id, int catg)
        {
            if (this._removePartIdContainer.RemoveIds.ContainsKey(id)) return false;

            this._removePartIdContainer.RemoveIds.Add(id, catg);

            return true;
        }

        /// <summary>
        /// Gathers the contacts behind the connector's cavity texts and decides whether the whole
        /// connector can go. It returns null, leaving the flag untouched, when the id is not in the
        /// source entity map.
        /// </summary>
        private List<SchmConn> GetDeleteCircuit(SchmConn connSchm, ref bool canDelConnector)
        {
            if (!this._design.CDocument.EntityMgr.Entities.ContainsKey(connSchm.Id)) return null;

            canDelConnector = false;
            Dictionary<string, ICircuitEntity> ents = this._design.CDocument.EntityMgr.Entities;
            WhpaNodeAttachment nodeAttach = this._design.CDocument.EntityMgr.Entities[connSchm.Id] as WhpaNodeAttachment;

            List<SchmConn> pcSchms = new List<SchmConn>();
            Dictionary<string, SchmConn> cvSchms = new Dictionary<string, SchmConn>();
            // The cavity text figures' UniqueName values are used as schematic ids. Their children
            // are merged here, with duplicates dropped by id.
            List<ZenbeNex.TextFigure> texts = EditHelper.GetCavityFs(this._design, connSchm.Id);
            foreach (ZenbeNex.TextFigure txt in texts)
            {
                SchmConn cAtSchm;
                if ((cAtSchm = FindQueries.Schm(this._design, txt.UniqueName)) == null) continue;

                foreach (string ctid in cAtSchm.ChildIds.Keys)
                {
                    SchmConn ctSchm;
                    if ((ctSchm = FindQueries.Schm(this._design, ctid)) == null) continue;
                    if (cvSchms.ContainsKey(ctSchm.Id))
                    {
                        continue;
                    }
                    cvSchms.Add(ctSchm.Id, ctSchm);
                }
            }


            // If the attachment itself fails its option, the whole connector is deletable and
            // every collected contact is returned.
            if (NotPassOptionExpression(nodeAttach.OptionExpression))
            {
                canDelConnector = true;
                return new List<SchmConn>(cvSchms.Values);
            }
            else
            {
                int cntNodes = cvSchms.Count;
                List<SchmConn> pcSchmList = new List<SchmConn>(cvSchms.Values);
                foreach (SchmConn item in pcSchmList)
                {
                    if (item == null) continue;
                    if (string.IsNullOrEmpty(item.Id)) continue;
                    var node = FindQueries.EntityById<WhpaContact>(this._design, item.Id);

                    if (NotPassOptionExpression(node.OptionExpression))
                    {
                        pcSchms.Add(item);
                    }
                }

                // Example: 4 collected contacts that all fail gives true. With 3 of 4 failing, the
                // flag stays false and the 3 are returned. With 0 collected, the flag stays false
                // and an empty list is returned.
                if (cntNodes != 0) // 자식이 없는 Connector는 지우지 않는다
                {
                    if (cntNodes == pcSchms.Count) canDelConnector = true;
                }

                return pcSchms;
            }
        }

        /// <summary>
        /// Returns true when the part number does not pass the expression, meaning the object
        /// should be removed. Spaces are stripped first, so "A + B" and "A+B" share one cache
        /// entry.
        /// </summary>
        private bool NotPassOptionExpression(string optionExpression)
        {
            string expression = optionExpression.Replace(" ", "");
            // An expression that is empty after stripping always counts as passing, so the object
            // is kept.
            if (string.IsNullOrEmpty(expression)) return false;

            if (this._cacheOptions.ContainsKey(expression))
            {
                return !this._cacheOptions[expression];
            }

            bool pass = this._partNumber.Pass(expression);
            this._cacheOptions.Add(expression, pass);

            return !pass; //NOM 불가
        }

        /// <summary>
        /// Counts children that exist in the source design and have the given type; unknown ids are
        /// not counted.
        /// </summary>
        private int GetCounterOnNode(SchmConn nodeSchm, int entType)
        {
            int counter = 0;

            foreach (string attaid in nodeSchm.ChildIds.Keys)
            {
                SchmConn attaSchm;
                if ((attaSchm = FindQueries.Schm(this._design, attaid)) == null) continue;

                if (attaSchm.Type == entType)
                    counter++;
            }
            return counter;
        }

        /// <summary>
        /// Returns the names of MfgLayerCategory as a list, one entry per name.
        /// </summary>
        private List<string> GetLayerNames()
        {
            string[] names = Enum.GetNames(typeof(MfgLayerCategory));
            int count = names.Length;
            List<string> layerNames = new List<string>();
            for (int i = 0; i < count; i++)
            {
                layerNames.Add(names[i]);
            }
            return layerNames;
        }
    }
}
