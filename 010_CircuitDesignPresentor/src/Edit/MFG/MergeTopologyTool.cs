/*
 * Merges one topology node of a manufacturing design into another by dragging. A pivot node is
 * picked either in the constructor or by a click while the click counter is below zero. Init then
 * collects the pivot's branch nodes and segments and fills per-layer lists of original and copy
 * figures. Mouse moves shift the copies by the pointer's offset and draw them as ghosts. Clicking
 * a single other node outside the branch snaps the copies onto that node's centre. One transaction
 * then records the merged schematic connection, the deletion of the pivot, the relinking of the
 * pivot's glued segments and the new geometry of every moved figure. Afterwards the node-length
 * cache for the design is cleared, the manufacturing map is refreshed and the view is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Helper.MFG;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class MergeTopologyTool : CreateHarnessTool, IController
    {
        #region === Private Filed Attribute  ===

        /// <summary>
        /// The node being dragged. Its schematic record is merged into the target node and then
        /// deleted, and its figure on the cable layer is removed.
        /// </summary>
        private SchmConn _movePivotNodeSchm;
        private IFigure _movePivotNodeF;

        /// <summary>
        /// Keeps an old and a current location so that UpdateBunchOfBranch can derive the step by
        /// which the ghost copies move.
        /// </summary>
        private SimpleMoveOffset _smo = new SimpleMoveOffset();
        /// <summary>
        /// Ids of the nodes and segments that travel with the pivot. A node in _branchNodes cannot
        /// be the merge target.
        /// </summary>
        private List<String> _branchNodes;
        private List<String> _branchSegments;
        /// <summary>
        /// Original and copy figures per layer, keyed by the int value of MfgLayerCategory; Redraw
        /// and Init read the CableLayer and TopologyLayer entries.
        /// </summary>
        private Dictionary<int, LayerCopyInfo> _lcis;
        private DefaultCollisionChecker _dcc;
        private List<NoteGraphics> _ngs;
        private PointD _mp = new PointD();

        /// <summary>
        /// Refreshed on every mouse move, so a click acts on whatever was under the pointer at the
        /// last move.
        /// </summary>
        private List<IFigure> _hitNodes = new List<IFigure>();
        #endregion

        #region === Constructors ===

        public MergeTopologyTool(ICircuitDesign design)
            : base(design)
        {
            _dcc = new DefaultCollisionChecker(design, -7000);

            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);

            _ngs = NoteCreator.CreateTopology(design.Project.Setting, CircuitDesignPackage.MfgLayerCategory.CableLayer.ToString(), "Merge", true);
        }

        /// <summary>
        /// Starts with the pivot already given: the counter is raised for that pick and lowered
        /// again if Init rejects the node, which leaves the tool waiting for a pick by click.
        /// </summary>
        public MergeTopologyTool(ICircuitDesign design, IFigure nodeF)
            : this(design)
        {
            _ngs = NoteCreator.CreateTopology(design.Project.Setting, CircuitDesignPackage.MfgLayerCategory.CableLayer.ToString(), "Merge", false);

            _dcc = new DefaultCollisionChecker(design, -7000);

            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);

            IncreaseClickCounter();

            if (!Init(nodeF))
                DecreaseClickCounter();
        }
        #endregion

        #region === IController Members ===

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }
        
        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // A pick by click needs exactly one node under the pointer; if Init rejects it,
                // the counter is put back and the click does nothing more.
                if(_clickCounter < 0 && _hitNodes != null && _hitNodes.Count == 1)
                {
                    IncreaseClickCounter();

                    if (!Init(_hitNodes[0]))
                    {
                        DecreaseClickCounter();
                        return;
                    }                    
                }

                if(_clickCounter == 0)
                {
                    // Hit nodes are queried again here so that the target is the node under the
                    // click itself, and the pivot cannot be merged into itself.
                    _hitNodes = _dcc.ExecuteNode(e.Location, 10);
                    if (_hitNodes != null && _hitNodes.Count == 1 && !_hitNodes[0].UniqueName.Equals(_movePivotNodeSchm.Id))
                    {
                        // ToDictionary gives fast lookups of branch node ids; it throws
                        // ArgumentException if the same id appears twice in _branchNodes.
                        Dictionary<String, String> nodeIds = _branchNodes.ToDictionary(b => b);

                        if (nodeIds.ContainsKey(_hitNodes[0].UniqueName))
                            return;

                        ILayer layer = _design.GetLayer(MfgLayerCategory.CableLayer.ToString());

                        // The target must exist on the cable layer and be a circle, because its
                        // centre is the point the ghost copies are moved onto.
                        IFigure fFace = layer.FindFigure(_hitNodes[0].UniqueName);
                        if (fFace == null)
                            return;

                        var face = fFace as ICircle;
                        if (face != null)
                        {

                            // Moves the copies from the last pointer position to the target's
                            // centre, so the pivot copy lands exactly on the target before the
                            // geometry actions take the copies' shapes.
                            UpdateBunchOfBranch(new PointD(face.CenterX, face.CenterY));

                            #region === Execute Action ===

                            ExecuteActions(fFace);

                            #endregion

                            
                            // The wait cursor covers the cache clearing and the map and grid
                            // refresh, and the default cursor is restored once they finish.
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            
                            //ManufacturingCache Clear
                            if(MFGHelper.NodeLengthMap.ContainsKey(_design.Id))
                                MFGHelper.NodeLengthMap[_design.Id].Clear();

                            //Manufacturing Tab 자체 Map Update
                            // The branch-and-topology colour (3) and a connector-table redraw, as the other
                            // topology tools (SplitTopologyTool, ChangeSegmentLengthTool) ask for.
                            MFGHelper.UpdateMfgMapAndGrid(_design, 3, true);
                       
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                            // The full render and the restored selection mode end the merge; the
                            // tool's own fields are not cleared.
                            _design.Presentor.View.RenderAll(true);
                            _design.Presentor.View.RestoreSelectionMode();
                        }
                    }
                }
            }
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Hit testing runs on every move, so both the highlight in Redraw and the next click
            // see the current node under the pointer.
            _hitNodes = _dcc.ExecuteNode(e.Location, 10);

            if(_clickCounter == 0)
            {
                // The pixel location is converted into CAD coordinates in the reused _mp, and the
                // ghost copies follow it only while a pivot is being dragged.
                ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp);
                UpdateBunchOfBranch(_mp);
            }

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            // The highlight is drawn only when exactly one node is hit, which is the same
            // condition a click needs.
            if (_hitNodes != null && _hitNodes.Count == 1)
            {
                foreach (var node in _hitNodes)
                {
                    node.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collistionPen, null);
                }
            }

            // While dragging, the cable-layer and topology-layer copies are drawn with the ghost
            // pen over the unchanged originals.
            if (_clickCounter == 0)
            {
                LayerCopyInfo lciN = _lcis[(int)MfgLayerCategory.CableLayer];
                LayerCopyInfo lciS = _lcis[(int)MfgLayerCategory.TopologyLayer];

                foreach (var fCpy in lciN.Cpys)
                {
                    fCpy.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                }
                foreach (var fCpy in lciS.Cpys)
                {
                    fCpy.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                }
            }
        }

        public void Update()
        {
        }

        #endregion

        #region === Private Method ===

        private bool Init(IFigure hitNode)
        {
            if (hitNode == null)
                return false;

            // A node whose schematic record has child ids is rejected with a localized message in
            // the output pane, and no pivot state is set.
            SchmConn schm = FindQueries.Schm(_design, hitNode.UniqueName);
            if (schm != null && schm.ChildIds.Count > 0)
            {
                //단자와 겹쳐지는등 정상적인 Merge동작을 할수 없습니다.
                //정상적인 Merge을 위해 단자의 위치를 이동해주세요.
                IApp app = _design.App;
                string formatStr = app.Localizer.GetCaption(LocalizationPackage.MenuStrings.App_CanNotCoplanarMerge);
                app.AppendOutputTxt(formatStr);
                return false;
            }
            _movePivotNodeSchm = schm;

            ILayer layer = _design.GetLayer(MfgLayerCategory.CableLayer.ToString());
            _movePivotNodeF = layer.FindFigure(hitNode.UniqueName);

            // The branch query returns the ids of the nodes and the segments that move together
            // with the pivot.
            Pair<List<String>, List<String>> bpair = FindQueries.Branch(_design, _movePivotNodeSchm, "");
            _branchNodes = bpair.FirstItem;
            _branchSegments = bpair.SecondItem;

            LayerCopyInfo lciN = _lcis[(int)MfgLayerCategory.CableLayer];
            LayerCopyInfo lciS = _lcis[(int)MfgLayerCategory.TopologyLayer];

            // Nodes go into the cable-layer pairs and segments into the topology-layer pairs. For
            // each, the figures attached to its schematic record are also added as original and
            // copy pairs.
            foreach (var bId in _branchNodes)
            {
                EditHelper.AddOrgNCpy(bId, lciN);

                SchmConn schmb = FindQueries.Schm(_design, bId);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, schmb);
            }

            foreach (var bId in _branchSegments)
            {
                EditHelper.AddOrgNCpy(bId, lciS);

                SchmConn schmb = FindQueries.Schm(_design, bId);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, schmb);
            }

            var face = hitNode as ICircle;
            if (face != null)
            {
                // The pivot's centre is saved as the old location, so the first mouse move shifts
                // the copies by the pointer's distance from that centre.
                _smo.SaveOldLocation(face.CenterX, face.CenterY);
            }

            return true;
        }
        
        /// <summary>
        /// The step is derived from the location saved last time and the pointer position now, and
        /// every copy on every layer is moved by it. Afterwards both saved locations are set to the
        /// pointer position, so the next call measures only the new movement and the steps never
        /// add up twice.
        /// </summary>
        private void UpdateBunchOfBranch(PointD up)
        {
            _smo.SaveCurrentLocation(up.X, up.Y);

            Vector2D delta = _smo.GetMoveOffsetVector;
            
            foreach (LayerCopyInfo lci in _lcis.Values)
            {
                foreach (var fCpy in lci.Cpys)
                {
                    fCpy.Move(delta);
                }
            }
            
            _smo.SaveCurrentLocation(up.X, up.Y);
            _smo.SaveOldLocation(up.X, up.Y);
        }

        private void ExecuteActions(IFigure collidedNode)
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            #region === DatabaseAction ===

            // The target's record is copied and the pivot's record is merged into the copy. An
            // update replaces the target's record, then the pivot's record and its cable-layer
            // figure are deleted.
            SchmConn oSchm = FindQueries.Schm(_design, collidedNode);
            SchmConn nSchm = new SchmConn(oSchm);
            nSchm.Merge(_movePivotNodeSchm);

            UpdateEntityAction ueaO = new UpdateEntityAction(this._design.CDocument.SchematicConnMgr, oSchm, nSchm);
            DeleteEntityAction dea = new DeleteEntityAction(this._design.CDocument.SchematicConnMgr, _movePivotNodeSchm);
             DeleteFigureOnLayerAction dflaN = new DeleteFigureOnLayerAction(_movePivotNodeF, this._lcis[(int)MfgLayerCategory.CableLayer].Layer, this._design.Presentor.SelectionService);
            actions.Add(ueaO);
            actions.Add(dea);
            actions.Add(dflaN);

            // Every segment glued to the pivot has the pivot's id in its match ids swapped for the
            // target's id, so that after the merge it refers to the surviving node.
            foreach (var gp in _movePivotNodeSchm.GluePoints)
            {
                foreach (var glue in gp.Glueiers)
                {
                    string schmBId = glue.SchemSegmentId;

                    SchmConn oSchmB = FindQueries.Schm(_design, schmBId);
                    SchmConn nSchmB = new SchmConn(oSchmB);
                    nSchmB.MatchIds.Remove(_movePivotNodeSchm.Id);
                    nSchmB.MatchIds.Add(oSchm.Id, "");

                    UpdateEntityAction ueaB = new UpdateEntityAction(this._design.CDocument.SchematicConnMgr, oSchmB, nSchmB);
                    actions.Add(ueaB);
                }
            }

            // Orgs and Cpys are paired by index, and each original gets its copy's geometry. The
            // pivot is skipped because its figure is deleted above.
            foreach (var lci in _lcis.Values)
            {
                int cpyCnt = lci.Orgs.Count;
                for (int i = 0; i < cpyCnt; ++i)
                {
                    if (lci.Orgs[i].UniqueName.Equals(_movePivotNodeSchm.Id)) //같은 UserData를 가지는 Layer 별 FamilyID는 같아야 합니다.
                        continue;

                    actions.Add(new ChangeGeometryAction(lci.Orgs[i], lci.Cpys[i]));
                }
            }

            #endregion

            #region === Record Action ===

            // All actions are recorded in one transaction, in the order they were built, so the
            // merge forms a single action. The transaction is disposed in finally even if
            // recording throws.
            Transaction t = null;

            try
            {
                t = Transaction.Create(this._design.ActionManager);

                foreach (var a in actions)
                {
                    this._design.ActionManager.RecordAction(a);
                }
            }
            finally
            {
                if (t != null) t.Dispose();
            }

            #endregion
        }
        #endregion
    }
}
