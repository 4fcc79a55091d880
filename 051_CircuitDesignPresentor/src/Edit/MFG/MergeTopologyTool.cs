/*
 * Lets the user drag a node's whole branch onto another node and fold the two nodes into one. Init
 * takes the picked pivot node and gathers its branch nodes, segments and attached figures, storing
 * each original with a copy in the layer copy table. Mouse moves shift only the copies, which
 * Redraw draws as a ghost. A left click on one other node outside the branch moves the copies onto
 * that node's center, and ExecuteActions records the merged node, the deleted pivot, the rewired
 * segments and the new geometry in one transaction. The base tool's click counter decides which
 * stage each mouse event belongs to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using ZenbeNex.Measure; (no file declares this namespace)
using Lemonade.Mathmatics;

using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CreationTool;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class MergeTopologyTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Schematic entity of the dragged node; it is merged into the target and then deleted.
        /// </summary>
        private SchmConn _movePivotNodeSchm;
        private IFigure _movePivotNodeF;
        /// <summary>
        /// Ids of the nodes on the pivot's branch; a click on any of them is refused as a merge
        /// target.
        /// </summary>
        private List<string> _branchNodes;
        private List<string> _branchSegments;
        /// <summary>
        /// Per layer category, parallel lists of original figures and their moving copies; Orgs[j]
        /// and Cpys[j] describe the same figure, which ExecuteActions relies on.
        /// </summary>
        private Dictionary<int, LayerCopyInfo> _lcis;
        private DefaultCollisionChecker _dcc;
        private List<NoteGraphics> _ngs;

        /// <summary>
        /// Keeps the pointer locations that UpdateBunchOfBranch turns into move steps.
        /// </summary>
        private SimpleMoveOffset _smo = new SimpleMoveOffset();
        private PointD _mp = new PointD();

        /// <summary>
        /// Starts empty rather than null, so the count checks in OnMouseDown and Redraw work before
        /// the first mouse move.
        /// </summary>
        private List<IFigure> _hitNodes = new List<IFigure>();

        public MergeTopologyTool(ICircuitDesign design)
            : base(design)
        {
            // Hit tests only entities of the MFG node connectivity type.
            _dcc = new DefaultCollisionChecker(design, (int)ConnectivityType.MFG_NODE);
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);
            _ngs = NoteCreator.CreateTopology(design.Project.Setting, MfgLayerCategory.Pseudo_Point.ToString(), "Merge", true);
        }

        /// <summary>
        /// Starts the tool with a node already chosen, which skips the pick stage.
        /// </summary>
        public MergeTopologyTool(ICircuitDesign design, IFigure nodeF)
            : this(design)
        {
            _ngs = NoteCreator.CreateTopology(design.Project.Setting, MfgLayerCategory.Pseudo_Point.ToString(), "Merge", false);
            _dcc = new DefaultCollisionChecker(design, (int)ConnectivityType.MFG_NODE);
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);

            // The counter is lowered again when Init refuses the node, so a failed start leaves
            // the tool waiting for a pick and not dragging an empty branch.
            IncreaseClickCounter();
            if (!Init(nodeF))
                DecreaseClickCounter();
        }

        public void OnKeyDown(KeyEventArgs e)
        { }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { }

        #region MouseDown

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Pick stage: the single node found under the pointer by the last mouse move becomes
            // the pivot, and if Init refuses it the click does nothing more.
            if (_clickCounter < 0 && _hitNodes != null && _hitNodes.Count == 1)
            {
                IncreaseClickCounter();
                if (!Init(_hitNodes[0]))
                {
                    DecreaseClickCounter();
                    return;
                }
            }

            if (_clickCounter == 0)
            {
                // Drag stage: the click must land, within the 10.0 tolerance, on exactly one node
                // that isn't the pivot.
                _hitNodes = _dcc.ExecuteNode(e.Location, 10.0);
                if (_hitNodes != null && _hitNodes.Count == 1 && !_hitNodes[0].UniqueName.Equals(_movePivotNodeSchm.Id))
                {
                    // ToDictionary throws if the branch list holds the same id twice.
                    var dic = _branchNodes.ToDictionary(b => b);
                    if (dic.ContainsKey(_hitNodes[0].UniqueName))                                            // 가지 자체에 merge 하는 것을 방지
                        return;

                    var layer = AppHelper.GetLayer(_design, MfgLayerCategory.Node.ToString());
                    var collidedNodeF = layer.FindFigure(_hitNodes[0].UniqueName);
                    if (collidedNodeF == null)
                        return;
                    // Only a circle figure has a center to snap to, so any other figure ends the
                    // click with nothing changed.
                    var node = collidedNodeF as ICircle;
                    if (node != null)
                    {
                        // Moves the copies by the remaining step so the pivot copy sits on the
                        // target's center before geometry is recorded.
                        UpdateBunchOfBranch(new PointD(node.CenterX, node.CenterY));
                        ExecuteActions(collidedNodeF);
                        Cursor.Current = Cursors.WaitCursor;
                        // The cached node lengths for this design are cleared after the topology
                        // change and before the map and grid are rebuilt.
                        if (MFGHelper.NodeLengthMap.ContainsKey(_design.Id))
                            MFGHelper.NodeLengthMap[_design.Id].Clear();
                        MFGHelper.UpdateMfgMapAndGrid(_design, 3, true);
                        Cursor.Current = Cursors.Default;
                        _design.Presentor.View.RenderAll();
                        _design.Presentor.View.RestoreSelectionMode();
                    }
                }
            }
        }

        #endregion MouseDown

        #region MouseMove

        public void OnMouseMove(MouseEventArgs e)
        {
            // Hit testing runs on every move in every stage, so Redraw can highlight the node
            // under the pointer and a pick click can use it.
            _hitNodes = _dcc.ExecuteNode(e.Location, 10.0);
            if (_clickCounter == 0)
            {
                // Figures move in CAD coordinates, so the screen point is converted before the
                // copies are shifted.
                ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _mp);
                UpdateBunchOfBranch(_mp);
            }
            _design.Presentor.View.UpdateDynamicView();
        }

        #endregion MouseMove

        public void OnMouseUp(MouseEventArgs e)
        { }

        #region Redraw

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            // A highlight is drawn only for a single hit, the same rule the clicks use.
            if (_hitNodes != null && _hitNodes.Count == 1)
            {
                foreach (var n in _hitNodes)
                {
                    n.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collistionPen);
                }
            }

            // Only node and segment copies are ghosted; copies of attached figures move too but
            // aren't drawn here.
            if (_clickCounter == 0)
            {
                var ni1 = _lcis[(int)ComponentProvider.LayerCategory.Bunch_Of_Branch];
                var si1 = _lcis[(int)ComponentProvider.LayerCategory.Branch];
                foreach (var f in ni1.Cpys)
                {
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                }
                foreach (var f in si1.Cpys)
                {
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                }
            }
        }
        #endregion

        public void Update()
        { }

        #region Controller Helper

        /// <summary>
        /// Returns false, with nothing gathered, for a null figure or for a node whose schematic
        /// has children, and in the second case also writes a localized message to the output. A
        /// node with no schematic entity is still accepted.
        /// </summary>
        private bool Init(IFigure hitNode)
        {
            if (hitNode == null)
                return false;
            var vMfgNode = FindQueries.Schm(_design, hitNode.UniqueName);
            if (vMfgNode != null)
            {
                if(vMfgNode.ChildIds.Count > 0)
                {
                    var vApp = _design.App;
                    var msg = vApp.Localizer.GetCaption(LocalizationPackage.MenuStrings.NotEnablePerformEditWhenHarnessExist);
                    vApp.AppendOutputTxt(msg);
                    return false;
                }
            }

            _movePivotNodeSchm = vMfgNode;  
            var layer = AppHelper.GetLayer(_design, MfgLayerCategory.Node.ToString());
            _movePivotNodeF = layer.FindFigure(hitNode.UniqueName);  
            // Nodes and segments reachable from the pivot come back as two id lists. Each id gets
            // an original and a copy in its layer category, plus copies of the figures attached to
            // it.
            var findBranch = FindQueries.Branch(_design, _movePivotNodeSchm, "");
            _branchNodes = findBranch.FirstItem;     
            _branchSegments = findBranch.SecondItem; 

            var ni1 = _lcis[(int)ComponentProvider.LayerCategory.Bunch_Of_Branch];
            var si1 = _lcis[(int)ComponentProvider.LayerCategory.Branch];
            foreach (var n in _branchNodes)
            {
                EditHelper.AddOrgNCpy(n,ni1);
                var schm = FindQueries.Schm(_design, n);     
                EditHelper.AddAttachOrgNCpys(_design, _lcis, schm);
            }

            foreach (var s in _branchSegments)
            {
                EditHelper.AddOrgNCpy(s,si1);
                var schm = FindQueries.Schm(_design, s);     
                EditHelper.AddAttachOrgNCpys(_design, _lcis, schm);
            }
            
            var n1 = hitNode as ICircle;
            if (n1 != null)
            {
                // The pivot's center becomes the starting location for the first move step.
                _smo.SaveOldLocation(n1.CenterX, n1.CenterY);
            }
            return true;
        }

        /// <summary>
        /// Moves every copy by the step that SimpleMoveOffset gives for the saved locations. It
        /// then saves the pointer as both the old and the current location, so the next call starts
        /// from here and no distance is applied twice.
        /// </summary>
        private void UpdateBunchOfBranch(PointD up)
        {
            _smo.SaveCurrentLocation(up.X, up.Y);
            var mos = _smo.GetMoveOffsetVector;
            // The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (var ci in _lcis.Values.Distinct())
            {
                foreach (var f in ci.Cpys)
                {
                    f.Move(mos);
                }
            }
            _smo.SaveCurrentLocation(up.X, up.Y);
            _smo.SaveOldLocation(up.X, up.Y);
        }

        /// <summary>
        /// Every action is built before any is recorded, so all schematic lookups see the state
        /// from before the merge.
        /// </summary>
        private void ExecuteActions(IFigure collidedNode)
        {
            var actions = new List<AbstractAction>();

            var collidedNodeSchm = FindQueries.Schm(_design, collidedNode);
            // The target's entity is copied and merged with the pivot, and the update action gets
            // both the original and the merged copy.
            var newCollidedNodeSchm = new SchmConn(collidedNodeSchm);
            newCollidedNodeSchm.Merge(_movePivotNodeSchm);
            var updateCNodeCmd = new UpdateEntityAction(_design.CDocument.SchematicConnMgr, collidedNodeSchm, newCollidedNodeSchm);
            var deleteMpNodeCmd = new DeleteEntityAction(_design.CDocument.SchematicConnMgr, _movePivotNodeSchm);
            var deleteMpNodeF = new DeleteFigureOnLayerAction(_movePivotNodeF, _lcis[(int)ComponentProvider.LayerCategory.Bunch_Of_Branch].Layer, _design.Presentor.SelectionService);
            actions.Add(updateCNodeCmd);
            actions.Add(deleteMpNodeCmd);
            actions.Add(deleteMpNodeF);

            // Each segment glued to the pivot is rewired: the pivot id is dropped from its match
            // ids and the target id is added with an empty value, so the segment points to the
            // node that remains.
            foreach (var gp in _movePivotNodeSchm.GluePoints)
            {
                foreach (var g in gp.Glueiers)
                {
                    var id1 = g.SchemSegmentId;    
                    var schm1 = FindQueries.Schm(_design, id1);  
                    var newSchm1 = new SchmConn(schm1); 
                    newSchm1.MatchIds.Remove(_movePivotNodeSchm.Id);
                    newSchm1.MatchIds.Add(collidedNodeSchm.Id, ""); 
                    var updateSchm1Cmd = new UpdateEntityAction(_design.CDocument.SchematicConnMgr, schm1, newSchm1);
                    actions.Add(updateSchm1Cmd);
                }
            }

            // The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (var t in _lcis.Values.Distinct())
            {
                var s1 = t.Orgs.Count;
                for (int j = 0; j < s1; j++)
                {
                    // The pivot's copy is skipped because the pivot figure is deleted, not moved.
                    if (t.Orgs[j].UniqueName.Equals(_movePivotNodeSchm.Id))
                        continue;
                    actions.Add(new ChangeGeometryAction(t.Orgs[j], t.Cpys[j]));
                }
            }

            // Recorded inside one transaction, so the action manager groups the whole merge as a
            // single unit.
            using (Transaction.Create(_design.ActionManager))
            {
                foreach (var a in actions)
                {
                    _design.ActionManager.RecordAction(a);
                }
            }
        }

        #endregion
    }
}
