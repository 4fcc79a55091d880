/*
 * Lets the user move a chosen connector onto another connector or onto a connector node, then
 * shows the wire data before and after so the change can be kept or undone. The constructor builds
 * ghost hit-test figures for every candidate node and connector and gives them to one collision
 * checker. OnMouseMove and Redraw use that checker to highlight the candidate under the cursor and
 * draw a guide arrow to it. OnMouseDown runs ExecutActions1 for a connector swap or ExecutActions2
 * for a move to a node, and reads the shared _actionsRecorded flag to decide whether to continue.
 * If the dialog is cancelled, the action manager is told to undo.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using DevExpress.XtraSplashScreen;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Sub;
using Action = GuiLabs.Undo.Action;
using CircuitDesignPresentor.Helper;

#endregion

namespace CircuitDesignPresentor.Edit.MFG
{
    /// <summary>
    /// Mouse controller for one swap: it is built for a single original connector figure, and each
    /// hit test runs against candidates gathered once in the constructor.
    /// </summary>
    public class SwapConnectorTool : CreateHarnessTool, IController
    {
        private ICircuitDesign _design = null;

        /// <summary>
        /// The connector being moved; its UniqueName is the key for entity lookups, layer figure
        /// searches and wire data.
        /// </summary>
        private IFigure _oriConnF = null;
        /// <summary>
        /// Rectangle over the original connector's visible box, drawn in the collision pen on every
        /// Redraw so the source stays marked.
        /// </summary>
        private IFigure _oriGhostF = null;

        /// <summary>
        /// Ghost hit-test figures, built once in InitCollision and passed to the collision checker;
        /// Redraw outlines each of them except the one currently hit.
        /// </summary>
        private List<IFigure> _ghostNodeFs = null;
        private List<IFigure> _ghostConnFs = null;

        /// <summary>
        /// Schematic of the original connector, read at construction; InitCollision uses its
        /// ParentId to leave out the current parent node and compares against it by reference to
        /// leave out the connector itself.
        /// </summary>
        private SchmConn _oriConnSchm = null;

        /// <summary>
        /// OnMouseDown, OnMouseMove and Redraw all read Success and CollisionFigure from this
        /// checker, so the most recent Execute call decides what is highlighted and what a click
        /// acts on.
        /// </summary>
        private ICollisionChecker _collCheck = null;

        /// <summary>
        /// Segment from the original connector's centre to the centre of the hit candidate; it is
        /// rebuilt on each mouse move and is null when nothing is hit.
        /// </summary>
        private IFigure _guideArrow = null;

        private System.Drawing.Pen _hilightPen_target = null;
        
        private System.Drawing.Pen _hilightPen_collision = null;
        
        private System.Drawing.Pen _hilightPen_arrow = null;

        /// <summary>
        /// Click position in CAD coordinates; it is reset to the origin before each conversion
        /// because it is filled by reference.
        /// </summary>
        private PointD _clickPoint = new PointD(0.0, 0.0);

        private PointD _movePt = default(PointD);

        private List<NoteGraphics> _ngs = null;

        /// <summary>
        /// Set to true by ExecutActions1 or ExecutActions2 only when they get past every early
        /// return; OnMouseDown reads it straight after the call to decide whether to refresh and
        /// show the dialog.
        /// </summary>
        private bool _actionsRecorded = false;

        /// <summary>
        /// nodeScale sets the scale factor for node hit figures, and isEndNodeLarge halves it for
        /// nodes with more than one attached segment; _oriConnSchm must be set before InitCollision
        /// because InitCollision reads it.
        /// </summary>
        public SwapConnectorTool(ICircuitDesign design,
                                 IFigure oriConnF,
                                 double nodeScale = 10.0,
                                 bool isEndNodeLarge = true)
            : base(design)
        {
            _design = design;
            _oriConnF = oriConnF;
            _oriGhostF = new RectangleFigure(_oriConnF.VisibleBox);

            _oriConnSchm = FindQueries.Schm(_design, _oriConnF.UniqueName);

            InitCollision(nodeScale, isEndNodeLarge);

            InitPen();

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting,
                                               LocalizationPackage.MenuStrings.CLICK_CONNECTOR_OR_NODE,
                                               "Connector or Node");
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button acts; every other button is ignored.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            _clickPoint = new PointD(0.0, 0.0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _clickPoint);

            // Hit-test info is prepared from the pixel location before the checker runs, because
            // the checker was built with this selection service.
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_clickPoint);

            // Looked up before any change so the cancel branch can find both connector figures
            // again and recompute their bounds.
            var connLayer = AppHelper.GetLayer(_design, MfgLayerCategory.WIRE_COMPONENT.ToString());
            if (_collCheck.Success)
            {
                var oriConnId = _oriConnF.UniqueName;
                var targetConnId = _collCheck.CollisionFigure.UniqueName;

                // The original connector's name is read before any change, so the dialog shows the
                // name as it was.
                string oldconn = GetConnName(oriConnId);

                // Connector dropped on connector: the two connectors exchange parents and
                // positions.
                if (_collCheck.CollisionFigure.Category == (int)CircuitFigCat.Connector)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Wires of both connectors are gathered before the swap, for side-by-side
                    // comparison in the dialog.
                    var dataBefore = GetConnData(oriConnId, targetConnId);

                    ExecutActions1();
                    // Nothing was recorded, because an entity or parent was missing, so the cursor
                    // is restored and no grid refresh or dialog follows.
                    if (!_actionsRecorded)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    // The MFG map and grid are refreshed before the second GetConnData call so
                    // that call sees the swapped state.
                    MFGHelper.UpdateMfgMapAndGrid(_design, 1);

                    var dataAfter = GetConnData(oriConnId, targetConnId);
                    string newconn = GetConnName(targetConnId);

                    Cursor.Current = Cursors.Default;
                    FrmSwapConnector frm = new FrmSwapConnector(oldconn, newconn, dataBefore, dataAfter);
                    // OK keeps the change; the view is fully re-rendered and put back into
                    // selection mode.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        _design.Presentor.View.RenderAll(true);
                        _design.Presentor.View.RestoreSelectionMode();
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // Cancel: the single transaction recorded by ExecutActions1 is undone,
                        // then each figure is found again by name and its bounds recomputed
                        // because the undo moves it back.
                        _design.ActionManager.Undo();
                        var connF1 = connLayer.FindFigure(_oriConnF.UniqueName);
                        connF1.SetBoundBoxes();
                        var connF2 = connLayer.FindFigure(_collCheck.CollisionFigure.UniqueName);
                        connF2.SetBoundBoxes();
                        MFGHelper.UpdateMfgMapAndGrid(_design, 1);

                        _design.Presentor.View.RenderAll(true);
                        Cursor.Current = Cursors.Default;
                    }
                }
                else if (_collCheck.CollisionFigure.Category == (int)CircuitFigCat.ConnNode)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    var dataBefore = GetConnData(oriConnId, null);

                    ExecutActions2();
                    if (!_actionsRecorded)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    MFGHelper.UpdateMfgMapAndGrid(_design, 1);
                    var dataAfter = GetConnData(oriConnId, null);

                    Cursor.Current = Cursors.Default;
                    FrmSwapConnector frm = new FrmSwapConnector(oldconn, string.Empty, dataBefore, dataAfter);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        _design.Presentor.View.RenderAll(true);
                        _design.Presentor.View.RestoreSelectionMode();
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // Cancel undoes through the action manager and refreshes the grid; no
                        // bounds are recomputed here because this path moves no figure.
                        _design.ActionManager.Undo();
                        MFGHelper.UpdateMfgMapAndGrid(_design, 1);

                        _design.Presentor.View.RenderAll(true);
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        private void StartSplash()
        {
            // Any splash form already open is closed first, so only one progress form is shown at
            // a time.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Analyzing connector change...");
        }

        private void EndSplash()
        {
            SplashScreenManager.CloseForm();
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // The pixel location is converted into _movePt in place.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePt);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_movePt);

            if (_collCheck.Success)
            {
                // The arrow runs from the original connector's FitBox centre to the hit
                // candidate's FitBox centre, both in CAD coordinates.
                _guideArrow = new SegmentFigure(_oriConnF.FitBox.CenterX,
                                                _oriConnF.FitBox.CenterY,
                                                _collCheck.CollisionFigure.FitBox.CenterX,
                                                _collCheck.CollisionFigure.FitBox.CenterY);
            }
            else
            {
                _guideArrow = null;
            }

            // The dynamic view is updated so the new arrow and highlights are painted.
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Drawing order: prompt notes, the source outline, every candidate in the red target pen,
        /// then the hit candidate and arrow in yellow-green on top.
        /// </summary>
        public void Redraw(System.Drawing.Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_oriGhostF != null) _oriGhostF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, null);

            foreach (var item in _ghostNodeFs) {
                // The hit candidate is skipped here (compared by reference) so it is drawn only
                // once, in the collision pen below.
                if (item == _collCheck.CollisionFigure) {
                    continue;
                }

                item.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target, null);
            }

            foreach (var item in _ghostConnFs)
            {
                if (item == _collCheck.CollisionFigure)
                {
                    continue;
                }

                item.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target, null);
            }

            if (_collCheck.Success)
            {
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, null);
                if (_guideArrow != null)
                {
                    _guideArrow.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_arrow, null);
                }
            }
        }

        public void Update()
        {
        }

        #region Collision Init

        /// <summary>
        /// Builds the candidate lists for the checker. For example, with nodeScale 10 and
        /// isEndNodeLarge true, a node with two attached segments gets a ghost scaled by 5, and a
        /// node with one segment gets one scaled by 10.
        /// </summary>
        private void InitCollision(double nodeScale, bool isEndNodeLarge)
        {
            #region Collision Candidate : Node
            
            var nodeLayer = AppHelper.GetLayer(_design, MfgLayerCategory.CONNECTOR_NODE.ToString());

            var nodeFs = new List<IFigure>();
            if (nodeLayer != null) nodeFs = nodeLayer.Figures.ToList();

            _ghostNodeFs = new List<IFigure>();
            foreach (var item in nodeFs)
            {
                // The node the connector already hangs from is never offered as a target.
                if (item.UniqueName == _oriConnSchm.ParentId)
                {
                    continue;
                }

                var schm = FindQueries.Schm(_design, item.UniqueName);
                // Figures with no schematic entity are left out, so every candidate can be
                // resolved to an entity by name.
                if (schm == null)
                {
                    continue;
                }

                var radio = nodeScale;
                if (isEndNodeLarge && schm.AttachSegmentSchmIds.Count() > 1)
                    radio = nodeScale / 2;

                // Scaling is done about the figure's own centre so the ghost stays over the node.
                // Name, tag and category are copied so OnMouseDown can resolve the hit by
                // UniqueName and choose a branch by Category.
                var ghostF = item.ScaleAt(radio, new PointD(item.FitBox.CenterX, item.FitBox.CenterY));
                ghostF.UniqueName = item.UniqueName;
                ghostF.Tag = item.Tag;
                ghostF.Category = item.Category;
                ghostF.SetBoundBoxes();

                _ghostNodeFs.Add(ghostF);
            }

            #endregion

            #region Collision Candidate : Connector

            //Connector.
            var connLayer = AppHelper.GetLayer(_design, MfgLayerCategory.WIRE_COMPONENT.ToString());

            var connFs = new List<IFigure>();
            if (connLayer != null) connFs = connLayer.Figures.ToList();

            _ghostConnFs = new List<IFigure>();
            foreach (var item in connFs)
            {
                // Only connector-category figures from the wire component layer become connector
                // candidates.
                if (item.Category != (int)CircuitFigCat.Connector)
                {
                    continue;
                }

                var schm = FindQueries.Schm(_design, item.UniqueName);
                if (schm == null)
                {
                    continue;
                }

                if (schm == _oriConnSchm)
                {
                    continue;
                }

                // The hit area of a connector candidate is the rectangle of its visible box.
                var ghostF = new RectangleFigure(item.VisibleBox);
                ghostF.UniqueName = item.UniqueName;
                ghostF.Tag = item.Tag;
                ghostF.Category = item.Category;
                ghostF.SetBoundBoxes();

                _ghostConnFs.Add(ghostF);
            }

            #endregion

            var all = new List<IFigure>();
            all.AddRange(_ghostNodeFs);
            all.AddRange(_ghostConnFs);

            // A single checker covers nodes and connectors, so one hit test returns either kind.
            _collCheck = new CollisionChecker2(_design.Presentor.View, _design.Presentor.SelectionService, null, all);
        }

        #endregion

        /// <summary>
        /// Target candidates use semi-transparent red (alpha 200 of 255) at width 5. The hit
        /// candidate uses yellow-green at the same alpha and width. The arrow is opaque, dotted,
        /// width 3, with arrow anchors at both ends.
        /// </summary>
        private void InitPen()
        {
            _hilightPen_target = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.Red);
            _hilightPen_target.Width = 5.0f;
            _hilightPen_target.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = System.Drawing.Color.FromArgb(200, System.Drawing.Color.YellowGreen);
            _hilightPen_collision.Width = 5.0f;
            _hilightPen_collision.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_collision.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            
            _hilightPen_arrow = GraphicsFactory.GetPen("HilightPen_ARROW");
            _hilightPen_arrow.Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.YellowGreen);
            _hilightPen_arrow.Width = 3.0f;
            _hilightPen_arrow.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
            _hilightPen_arrow.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
            _hilightPen_arrow.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        }

        /// <summary>
        /// Wire names are looked up by connector name when the method is called, so calls made
        /// before and after a swap return different wires. A null or empty id adds nothing; for
        /// example, a null targetConnId yields only the original connector's wires.
        /// </summary>
        private List<MFGWireData> GetConnData(string oriConnId, string targetConnId)
        {
            List<MFGWireData> compInfos = new List<MFGWireData>();
           
            string oldconn = GetConnName(oriConnId);
            string newconn = GetConnName(targetConnId);

            if (!string.IsNullOrEmpty(oriConnId)) {
              
                var wireslist = MFGHelper.GetWireNamesByConnName(_design, oldconn);

                foreach (var item in wireslist) {
                    MFGWireData dataBefore = SubExClass.MfgWireData(_design, item);
                    // A wire already collected is skipped, so a wire on both connectors appears
                    // once; each stored entry is a new MFGWireData built from the fetched one.
                    if (!compInfos.Contains(dataBefore))
                        compInfos.Add(new MFGWireData(dataBefore));
                }
            }

            if (!string.IsNullOrEmpty(targetConnId)) {
                var wireslist = MFGHelper.GetWireNamesByConnName(_design, newconn);
                foreach (var item in wireslist) {
                    MFGWireData dataAfter = SubExClass.MfgWireData(_design, item);
                    if (!compInfos.Contains(dataAfter))
                        compInfos.Add(new MFGWireData(dataAfter));
                }
            }

            return compInfos;
        }

        /// <summary>
        /// Returns an empty string for a null or empty id, for an id not in the entity manager, or
        /// for an entity that is not an EntityPack.
        /// </summary>
        private string GetConnName(string id)
        {
            if (string.IsNullOrEmpty(id)) return string.Empty;
            if (!_design.CDocument.EntityMgr.Entities.ContainsKey(id)) return string.Empty;
            var comEP = _design.CDocument.EntityMgr.Entities[id] as CircuitDesignPackage.Entity.EntityPack;
            if (comEP == null) return string.Empty;
            return comEP.Name;
        }

        /// <summary>
        /// Edits copies (new SchmConn) of both connectors and their parent schematics, pairs each
        /// original with its edited copy in the operation info, and records the creation items plus
        /// two move actions as one transaction.
        /// </summary>
        private void ExecutActions1()
        {
            _actionsRecorded = false;
            EntityOperationInfo info = new EntityOperationInfo();

            var oriConn = FindQueries.Schm(_design, _oriConnF.UniqueName);
            // If either connector is missing or has no parent, nothing is recorded, and the caller
            // then returns without showing the dialog.
            if (oriConn == null) return;
            var oriConnSchm = new SchmConn(oriConn);
            if (string.IsNullOrEmpty(oriConnSchm.ParentId)) return;

            var oriUpHarn = FindQueries.Schm(_design, oriConnSchm.ParentId);
            var oriUpHarnSchm = new SchmConn(oriUpHarn);

            var colliConn = FindQueries.Schm(_design, _collCheck.CollisionFigure.UniqueName);
            if (colliConn == null) return;
            var colliConnSchm = new SchmConn(colliConn);
            if (string.IsNullOrEmpty(colliConnSchm.ParentId)) return;

            var colliUpHarn = FindQueries.Schm(_design, colliConnSchm.ParentId);
            // When both connectors hang from the same parent, the one copy is reused so both
            // parent edits land on a single object, and the parent is added to the info once.
            bool sharedParent = colliConnSchm.ParentId == oriUpHarnSchm.Id;
            var colliUpHarnSchm = sharedParent ? oriUpHarnSchm : new SchmConn(colliUpHarn);

            // The parents are exchanged: the original connector takes the target's parent, and the
            // target takes the original's parent.
            oriConnSchm.ParentId = colliUpHarnSchm.Id;
            colliConnSchm.ParentId = oriUpHarnSchm.Id;

            // Each child entry is only replaced when the old child is present, so a parent with an
            // inconsistent child list is left unchanged instead of gaining an extra child. A shared
            // parent keeps both children as they are.
            if (!sharedParent && oriUpHarnSchm.ChildIds.ContainsKey(oriConnSchm.Id))
            {
                oriUpHarnSchm.ChildIds.Remove(oriConnSchm.Id);
                oriUpHarnSchm.AddChildId(colliConnSchm.Id);
            }

            if (!sharedParent && colliUpHarnSchm.ChildIds.ContainsKey(colliConnSchm.Id))
            {
                colliUpHarnSchm.ChildIds.Remove(colliConnSchm.Id);
                colliUpHarnSchm.AddChildId(oriConnSchm.Id);
            }

            // Each pair holds the current entity and its edited copy.
            info.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oriUpHarn, oriUpHarnSchm));
            if (!sharedParent)
                info.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(colliUpHarn, colliUpHarnSchm));
            info.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oriConn, oriConnSchm));
            info.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(colliConn, colliConnSchm));

            var beforeConnF = _oriConnF;
            var targetConnF = _collCheck.CollisionFigure;

            MfgComponentCreation op = new MfgComponentCreation(_design, info);

            var connLayer = AppHelper.GetLayer(_design, MfgLayerCategory.WIRE_COMPONENT.ToString());

            // The real layer figures are moved, not the ghost hit figures, so they are looked up
            // by name.
            var connF1 = connLayer.FindFigure(_oriConnF.UniqueName);
            var connF2 = connLayer.FindFigure(_collCheck.CollisionFigure.UniqueName);

            List<AbstractAction> actionItems = new List<AbstractAction>();

            var moveAct11 = new PointD(connF1.FitBox.CenterX, connF1.FitBox.CenterY);
            var moveAct12 = new PointD(connF2.FitBox.CenterX, connF2.FitBox.CenterY);
            // The two vectors are opposites, so the positions are exchanged. For example, centres
            // (0,0) and (10,5) give (10,5) for the first figure and (-10,-5) for the second.
            MoveAction moveAction1 = new MoveAction(connF1, new Vector2D(moveAct12.X - moveAct11.X, moveAct12.Y - moveAct11.Y));
            MoveAction moveAction2 = new MoveAction(connF2, new Vector2D(moveAct11.X - moveAct12.X, moveAct11.Y - moveAct12.Y));

            actionItems.AddRange(op.ExecutionItems);
            actionItems.Add(moveAction1);
            actionItems.Add(moveAction2);

            // Recording inside one transaction lets a single Undo in OnMouseDown revert the parent
            // changes and both moves together.
            using (Transaction.Create(_design.ActionManager))
            {
                foreach (var item in actionItems) {
                    _design.ActionManager.RecordAction(item);
                }
            }
            _actionsRecorded = true;

            // Bounds are recomputed after the moves so hit testing and rendering use the new
            // positions.
            connF1.SetBoundBoxes();
            connF2.SetBoundBoxes();

            _design.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Puts the original connector under the node: its parent id becomes the node. It is
        /// removed from the old parent's child list only if listed there, and added to the node's
        /// list only if not already there.
        /// </summary>
        private void ExecutActions2()
        {
            _actionsRecorded = false;
            EntityOperationInfo info = new EntityOperationInfo();
            
            var oriConn = FindQueries.Schm(_design, _oriConnF.UniqueName);
            if (oriConn == null) return;
            SchmConn oriConnSchm = new SchmConn(oriConn);
            if (string.IsNullOrEmpty(oriConnSchm.ParentId)) return;

            var oriUpHarn = FindQueries.Schm(_design, oriConnSchm.ParentId);
            SchmConn oriUpHarnSchm = new SchmConn(oriUpHarn);

            var colliniNode = FindQueries.Schm(_design, _collCheck.CollisionFigure.UniqueName);
            var colliniNodeSchm = new SchmConn(colliniNode);

            oriConnSchm.ParentId = colliniNodeSchm.Id;

            if (oriUpHarnSchm.ChildIds.ContainsKey(oriConnSchm.Id))
                oriUpHarnSchm.ChildIds.Remove(oriConnSchm.Id);

            if (!colliniNodeSchm.ChildIds.ContainsKey(oriConnSchm.Id))
                colliniNodeSchm.AddChildId(oriConnSchm.Id);

            info.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oriUpHarn, oriUpHarnSchm));
            info.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(colliniNode, colliniNodeSchm));
            info.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(oriConn, oriConnSchm));
  
            MfgComponentCreation op = new MfgComponentCreation(_design, info);

            // Unlike ExecutActions1, the operation is executed directly, with no move actions and
            // no explicit transaction.
            op.Execute();
            _actionsRecorded = true;
        }
    }
}
