/*
 * Moves a harness branch in the MFG design. Hovering picks a node, and a click, or the constructor
 * that takes a node, makes it the pivot. Init then gathers the branch's nodes, its segments, their
 * matched splices and connectors, and all attached figures as original/copy pairs per MFG layer in
 * _lcis. While the inherited click counter is 0, mouse moves shift every copy by the cursor's
 * incremental offset and Redraw ghosts the declaration layers. The next click records one
 * ChangeGeometryAction per pair in a single undo transaction.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class MoveTopologyTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Holds an old and a current location; the move offset is the current one minus the old
        /// one.
        /// </summary>
        private SimpleMoveOffset _smo = new SimpleMoveOffset();
        private PointD _mp = new PointD();
        private SchmConn _movePivotNodeSchm;
        private IFigure _movePivotNodeF;
        private List<string> _branchNodes;
        private List<string> _branchSegments;
        /// <summary>
        /// Original/copy figure lists keyed by MfgLayerType value; Orgs[i] and Cpys[i] belong
        /// together.
        /// </summary>
        private Dictionary<int, LayerCopyInfo> _lcis;

        /// <summary>
        /// Hit-tests only node-type connectables.
        /// </summary>
        private DefaultCollisionChecker _dcc;
        private List<IFigure> _hitNodes = new List<IFigure>();

        private List<NoteGraphics> _ngs;

        // For branch
        public MoveTopologyTool(ICircuitDesign design)
            : base(design)
        {
            _dcc = new DefaultCollisionChecker(design, (int)ConnectableType.Node);
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);
            _ngs = NoteCreator.CreateTopology(design.Project.Setting, MfgLayerCategory.MFGDesign.ToString(), "Move", true);
        }

        // Direct branch/segment move
        public MoveTopologyTool(ICircuitDesign design, IFigure nodeF)
            : this(design)
        {
            // Replaces the note set built by the chained constructor with the variant for a direct
            // move.
            _ngs = NoteCreator.CreateTopology(design.Project.Setting, MfgLayerCategory.MFGDesign.ToString(), "Move", false);
            // One increment puts the counter straight into the moving state, skipping
            // hover-and-click selection.
            IncreaseClickCounter();
            _hitNodes.Add(nodeF);
            Init(_hitNodes[0]);
        }

        #region Implementation of IController
        public void OnKeyDown(KeyEventArgs e)
        {
            
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
            
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();
                if (_clickCounter == 1)
                {
                    // On the commit click, the copies follow the cursor one last time to the click
                    // position before the actions are recorded.
                    ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp);
                    UpdateBunchOfBranch(_mp);

                    ExecuteActions();

                    _design.Presentor.View.RenderAll();
                    _design.Presentor.View.RestoreSelectionMode();
                }
                // Reaching 0 means this click picked the pivot, which needs exactly one hovered
                // node; any other outcome, including the commit click above, resets the counter.
                if (_clickCounter == 0 &&
                    _hitNodes != null && _hitNodes.Count == 1)
                {
                    Init(_hitNodes[0]);
                }
                else // Exception Case
                {
                    InitClickCounter();
                }
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Hover hit-testing with a tolerance of 10 runs only before a pivot is chosen;
            // afterwards _hitNodes is cleared so no node is highlighted.
            if (_clickCounter < 0)
            {
                _hitNodes = _dcc.ExecuteNode(e.Location, 10d);
            }
            else
            {
                _hitNodes = null;
            }

            // Copies follow the cursor only in the moving state.
            if (_clickCounter == 0)
            {
                ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp);
                UpdateBunchOfBranch(_mp);
            }   

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            
        }
        #endregion

        #region Implementation of IController
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_hitNodes != null && _hitNodes.Count == 1)
            {
                foreach (var node in _hitNodes)
                {
                    node.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, gw, null);
                }
            }

            if (_clickCounter == 0)
            {
                // Only the area-declaration and declaration copies are ghosted; copies in other
                // layers move as well but are not drawn here.
                LayerCopyInfo lciMfgAreaDecl = _lcis[(int)MfgLayerType.MFGAreaDecl];
                LayerCopyInfo lciMfgDecl = _lcis[(int)MfgLayerType.MFGDecl];
                foreach(var tmp in lciMfgAreaDecl.Cpys)
                {
                    tmp.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                }
                foreach (var tmp in lciMfgDecl.Cpys)
                {
                    tmp.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                }
            }
        }

        public void Update()
        {
        }
        #endregion

        private void Init(IFigure hitNode)
        {
            if (hitNode == null)
                return;
            _movePivotNodeF = hitNode;
            _movePivotNodeSchm = FindQueries.Schm(_design, hitNode.UniqueName);
            // Branch yields the names of the nodes and of the segments reached from the pivot.
            Pair<List<string>, List<string>> result = FindQueries.Branch(_design, _movePivotNodeSchm, "");
            _branchNodes = result.FirstItem;
            _branchSegments = result.SecondItem;

            LayerCopyInfo lciMfgAreaDecl = _lcis[(int)MfgLayerType.MFGAreaDecl];
            LayerCopyInfo lciMfgDecl = _lcis[(int)MfgLayerType.MFGDecl];
            // Each branch node is copied into the area-declaration layer, along with the figures
            // attached to it.
            foreach (var bn in _branchNodes)
            {
                EditHelper.AddOrgNCpy(bn, lciMfgAreaDecl);
                var linestrSchm = FindQueries.Schm(_design, bn);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, linestrSchm);
            }

            Dictionary<string, SchmConn> dicMatches = new Dictionary<string, SchmConn>();
            foreach (var bs in _branchSegments)
            {
                EditHelper.AddOrgNCpy(bs, lciMfgDecl);

                SchmConn bsSchm = FindQueries.Schm(_design, bs);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, bsSchm);

                // Matched splices and connectors are collected once each by name, since several
                // segments can share one.
                foreach (var item in bsSchm.MatchIds.Keys)
                {
                    var tmpSchm = FindQueries.Schm(_design, item);
                    if (tmpSchm.Type == (int)ConnectableType.Splice || tmpSchm.Type == (int)ConnectableType.Connector)
                    {
                        if (!dicMatches.ContainsKey(item))
                        {
                            dicMatches.Add(item, tmpSchm);
                        }
                    }
                }
            }
            // These matches are copied into the attach-declaration layer and then get their own
            // attached figures.
            EditHelper.AddOrgNCpys(_design, _lcis, (int)MfgLayerType.AttachDecl, new List<string>(dicMatches.Keys));
            foreach (var item in dicMatches)
            {
                EditHelper.AddAttachOrgNCpys(_design, _lcis, item.Value);
            }


            // Pre-caching the old location
            ICircle hitNodeCircle = hitNode as ICircle;
            // Using the pivot center as the old location makes the first move bring the pivot onto
            // the cursor; a non-circle pivot leaves _smo's old location unchanged.
            if (hitNodeCircle != null)
            {
                _smo.SaveOldLocation(hitNodeCircle.CenterX, hitNodeCircle.CenterY);
            }
        }

        /// <summary>
        /// Example: with old (10,10) and cursor (13,14), every copy moves by (3,4), and both stored
        /// locations then become (13,14).
        /// </summary>
        private void UpdateBunchOfBranch(PointD up)
        {
            _smo.SaveCurrentLocation(up.X, up.Y);
            var movingOffset = _smo.GetMoveOffsetVector;

            foreach(LayerCopyInfo lci in _lcis.Values)
            {
                foreach(IFigure f in lci.Cpys)
                {
                    f.Move(movingOffset);
                }
            }

            // Resetting both locations keeps later offsets incremental, while the copies
            // accumulate the total movement.
            _smo.SaveCurrentLocation(up.X, up.Y);
            _smo.SaveOldLocation(up.X, up.Y);
        }

        private void ExecuteActions()
        {
            var actions = new List<AbstractAction>();
            foreach (LayerCopyInfo lci in _lcis.Values)
            {
                // Originals and copies are paired by index, so each layer's Cpys must match its
                // Orgs in order and be at least as long.
                int count = lci.Orgs.Count;
                for (int i = 0; i < count; i++)
                {
                    actions.Add(new ChangeGeometryAction(lci.Orgs[i], lci.Cpys[i]));
                }
            }

            // One transaction groups all the changes, so a single undo restores the whole branch.
            using (var tr = GuiLabs.Undo.Transaction.Create(_design.ActionManager))
            {
                foreach (var a in actions)
                {
                    _design.ActionManager.RecordAction(a);
                }
            }
        }
        
    }
}
