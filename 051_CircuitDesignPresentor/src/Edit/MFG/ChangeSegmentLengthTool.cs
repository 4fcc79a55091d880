/*
 * Lets the user drag one end of a harness segment to change its length, carrying along the node at
 * that end and the branch beyond it: nodes, segments, attached labels and joint positions. The
 * constructor finds the node glued at the chosen end and that node's branch. Init then pairs each
 * affected figure with a copy in the layer copy table. Each mouse move reshapes a ghost segment
 * snapped to 5-unit steps and shifts every copy by the offset since the last accepted point. A
 * left click records the new length, moved texts, segment geometry and all original/copy pairs in
 * one undo transaction.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
// using CircuitDesignPresentor.Creation; (no file declares this namespace)
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Helper.MFG;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class ChangeSegmentLengthTool : CreateHarnessTool, IController
    {
        #region Variables
        /// <summary>
        /// Ghost segment shown while dragging; its dragged end is fitted to whole steps, and its
        /// geometry is what gets committed on click.
        /// </summary>
        private SegmentFigure _lengthenSegment = new SegmentFigure(0, 0, 0, 0);
        /// <summary>
        /// Tracks the last accepted dragged-end location so that each move shifts the copies by
        /// only the increment since the previous move.
        /// </summary>
        private SimpleMoveOffset _smo = new SimpleMoveOffset();
        private readonly string _segmentId;
        private SchmConn _segmentSchm;
        private SchmConn _nodeSchm;
        private PointD _mp = new PointD();
        private PointD _np = new PointD();
        /// <summary>
        /// Ids of the nodes and segments on the far side of the dragged end, filled by
        /// FindQueries.Branch; both are empty when no node is glued at that end.
        /// </summary>
        private List<string> _branchNodes;
        private List<string> _branchSegments;
        /// <summary>
        /// Segment as it was when the tool opened, used as the reference direction for
        /// Ctrl-constrained dragging.
        /// </summary>
        private LineSegment _orgLs;
        /// <summary>
        /// Working segment whose dragged end follows the raw cursor before constraints and step
        /// fitting are applied.
        /// </summary>
        private LineSegment _cmpLs;
        /// <summary>
        /// Length to commit, kept as a multiple of OneStepLength once a move has been accepted.
        /// </summary>
        private double _length = 0;
        /// <summary>
        /// Layer copy table keyed by MfgLayerCategory values; each entry pairs original figures
        /// (Orgs) with movable copies (Cpys) at matching indexes.
        /// </summary>
        private Dictionary<int, LayerCopyInfo> _lcis;

        /// <summary>
        /// Length label drawn beside the ghost segment; it stays null until the first accepted
        /// move, which ExecuteActions uses to detect that nothing was dragged.
        /// </summary>
        private BackFillTextFigure _lenBFF;

        private PointType _lengthenDirection;
        /// <summary>
        /// Step size in drawing units: segment lengths are validated against it, and the shown
        /// length is snapped to it.
        /// </summary>
        private const double OneStepLength = 5;
        #endregion

        /// <summary>
        /// The order matters here: the node schm must be found before the branch query can run, and
        /// the copy table must exist before Init fills it.
        /// </summary>
        public ChangeSegmentLengthTool(ICircuitDesign design, string segmentId, PointType lengthenDirection) : base(design)
        {
            _segmentId = segmentId;
            _segmentSchm = FindQueries.Schm(_design, segmentId);
            _nodeSchm = FindNodeSchm(_segmentSchm, lengthenDirection);
            _lengthenDirection = lengthenDirection;
            // With no node glued at the dragged end, empty lists are used, so only the segment
            // itself is reshaped.
            Pair<List<string>, List<string>> nodesNSgms = _nodeSchm == null ? new Pair<List<string>, List<string>>(new List<string>(), new List<string>())
                : FindQueries.Branch(design, _nodeSchm, segmentId);
            _branchNodes = nodesNSgms.FirstItem;
            _branchSegments = nodesNSgms.SecondItem;
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);
            Init();
        }

        #region Override
        public void OnKeyDown(KeyEventArgs e) { }
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        /// <summary>
        /// A left click first applies the click position as a final move, so the committed geometry
        /// matches the point clicked rather than the last mouse-move event.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                UpdateBranch(e.Location);
                // Geometry actions are recorded even when the length is unchanged; the returned
                // flag only controls the costly map and grid refresh below.
                var isPropertyChanged = ExecuteActions();
                if (isPropertyChanged)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (MFGHelper.NodeLengthMap.ContainsKey(_design.Id))
                        MFGHelper.NodeLengthMap[_design.Id].Clear();
                    // Cached node lengths for this design are cleared first, so the refresh does
                    // not reuse values computed from the old segment length.
                    MFGHelper.UpdateMfgMapAndGrid(_design, 3, true, false, null);
                    Cursor.Current = Cursors.Default;
                }
                // Clearing selections and restoring selection mode ends this tool after one click.
                _design.Presentor.SelectionService.ClearAllSelections();
                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode();
            }
        }
        /// <summary>
        /// Moves that fail the step checks leave the ghost and copies where they were, but the view
        /// and the auto ray still follow the cursor.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            UpdateBranch(e.Location);
            _design.Presentor.View.UpdateDynamicView();
            PointD dp;
            dp = new PointD();
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref dp);
            Etc.AutoRayActor_MFG.Do(new PointFigure(dp.X, dp.Y), false);

        }
        public void OnMouseUp(MouseEventArgs e) { }
        /// <summary>
        /// Draws the ghost segment, its magenta-backed length label, and the copies in the symbol
        /// and harness schematic layers, which are the copies shown while dragging.
        /// </summary>
        public new void Redraw(Graphics graphics)
        {
            _lengthenSegment.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
            if (_lenBFF != null) _lenBFF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, Brushes.Magenta);//모든 선분 글자
            var matLci = _lcis[(int)MfgLayerCategory.SchmSymbol];//Material도형
            var wblLci = _lcis[(int)MfgLayerCategory.HarnessSchm];
            foreach (var cpy in matLci.Cpys) cpy.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
            foreach (var cpy in wblLci.Cpys) cpy.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);

            Etc.AutoRayActor_MFG.Draw(graphics, _design.Presentor.View.ViewHandler, _lengthenSegment);
        }
        public void Update() { }
        #endregion

        #region Initialize & Findings
        /// <summary>
        /// Builds the original/copy pairs that UpdateBranch moves and ExecuteActions commits, and
        /// seeds the ghost segment and move tracker from the current drawing.
        /// </summary>
        private void Init()
        {
            var matLci = _lcis[(int)MfgLayerCategory.SchmSymbol];//Material도형
            var wblLci = _lcis[(int)MfgLayerCategory.HarnessSchm];

            // Each branch node brings its own figure, the labels attached to it and any joint
            // position figures under it.
            foreach (var nodeId in _branchNodes)
            {
                EditHelper.AddOrgNCpy(nodeId, matLci);
                var nodeSchm = FindQueries.Schm(_design, nodeId);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, nodeSchm);//Node에 연결된 Label
                AddJointPosition(nodeSchm);
            }

            foreach (var sgmId in _branchSegments)
            {
                EditHelper.AddOrgNCpy(sgmId, wblLci);
                var sgmSchm = FindQueries.Schm(_design, sgmId);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, sgmSchm);//Segment에 연결된 Label
            }

            // The node circle's center becomes the first old location, so the first accepted move
            // shifts the copies by the distance from that center to the new dragged end.
            var cir = _nodeSchm == null ? null : matLci.Layer.FindFigure(_nodeSchm.Id) as ICircle;
            if (cir != null)
            {
                _smo.SaveOldLocation(cir.CenterX, cir.CenterY);
                _np.X = cir.CenterX; _np.Y = cir.CenterY;
            }

            var l = wblLci.Layer.FindFigure(_segmentId) as ILineSegment;
            if (l != null)
            {
                _length = l.Length;
                _lengthenSegment = new SegmentFigure(l);
                _orgLs = new LineSegment(l);
                // When dragging the start, _orgLs is passed through RevSetLine so that the
                // parallel constraint measures from the proper end.
                if (_lengthenDirection == PointType.Start) EditHelper.RevSetLine(l, _orgLs);
                _cmpLs = new LineSegment(l);
            }
        }
        /// <summary>
        /// Returns the first matched node whose glue point on this segment is the end being
        /// dragged, or null if no node is glued there.
        /// </summary>
        private SchmConn FindNodeSchm(SchmConn segmentSchm, PointType lengthenDirection)
        {
            foreach (var gNodeId in segmentSchm.MatchIds.Keys)
            {
                var gNodeSchm = FindQueries.Schm(_design, gNodeId);
                var gpType = gNodeSchm.GetGluePointType(segmentSchm.Id);
                if (gpType == PointType.Start && lengthenDirection == PointType.Start) return gNodeSchm;
                else if (gpType == PointType.End && lengthenDirection == PointType.End) return gNodeSchm;
            }
            return null;
        }
        #endregion

        #region Update & Calc
        /// <summary>
        /// Converts the cursor into _mp, validates and reshapes the ghost, then moves all copies by
        /// the step since the last accepted location.
        /// </summary>
        private void UpdateBranch(Point p)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, p, ref _mp);
            // The distance from the fixed end to the cursor must be a valid segment length before
            // anything changes.
            if (!ProperMove(_lengthenSegment, _mp.X, _mp.Y)) return;
            var isMoved = UpdateLengthenSegment(_mp);
            if (!isMoved) return;

            // _mp is replaced by the fitted dragged end, so copies follow the snapped endpoint
            // rather than the raw cursor.
            UpdateMovePoint();
            _smo.SaveCurrentLocation(_mp.X, _mp.Y);
            var mv = _smo.GetMoveOffsetVector;
            // The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (var lci in _lcis.Values.Distinct()) foreach (var cpy in lci.Cpys) cpy.Move(mv);
            // Saving _mp as both old and current makes the next move relative to this point;
            // without it, offsets would accumulate and the copies would overshoot.
            _smo.SaveCurrentLocation(_mp.X, _mp.Y); _smo.SaveOldLocation(_mp.X, _mp.Y);
        }
        /// <summary>
        /// Returns false and leaves the ghost and label unchanged when the constrained length fails
        /// the step check.
        /// </summary>
        private bool UpdateLengthenSegment(PointD p)
        {
            SetSegment(_cmpLs, p);

            var isStart = _lengthenDirection == PointType.Start;
            // The modifier checks use exact equality, so Shift alone gives the orthogonal
            // constraint, Ctrl alone keeps the original direction, and Shift+Ctrl applies neither.
            if (Control.ModifierKeys == Keys.Shift)
            {
                var op = EditHelper.OrthogonalPoint(_cmpLs, isStart);
                SetSegment(_cmpLs, op);
            }
            if (Control.ModifierKeys == Keys.Control)
            {
                var pp = EditHelper.ParallelPoint(_orgLs, _cmpLs, isStart);
                SetSegment(_cmpLs, pp);
            }
            // The check runs on _cmpLs, whose end follows the cursor, before any step fitting.
            if (!EditHelper.ProperMfgSegment(_cmpLs.Length, OneStepLength)) return false;

            EditHelper.SetLine(_cmpLs, _lengthenSegment);
            // After the working line is copied into the ghost, the ghost's dragged end is moved so
            // that its length fits the 5-unit step.
            var pt = EditHelper.FitToUnitLengthPoint(_lengthenSegment, OneStepLength, isStart); SetSegment(_lengthenSegment, pt);

            // Snapping again keeps the stored and displayed value on the step grid even if the
            // fitted geometry carries rounding noise.
            _length = _lengthenSegment.Length; _length = GeometryUtil.SnapToGrid(_length, OneStepLength);
            // A fresh label is built on every accepted move; its bound box must be set before
            // centering, since centering uses FitBox.
            _lenBFF = new BackFillTextFigure(_length.ToString(), new PointD(), 2, _design.Presentor.View.SurfaceColor);
            var bBox = FigureItemUtil.GetTextBoundBox(_lenBFF, _design.Presentor.View.ViewHandler);
            _lenBFF.SetBoundBoxes(bBox);
            _lenBFF.Tag = "SegmentLength";
            LengthTextFitToCenterOfSegment(_lengthenSegment, _lenBFF, _length);
            return true;
        }
        /// <summary>
        /// Copies the ghost's dragged endpoint into _mp.
        /// </summary>
        private void UpdateMovePoint()
        {
            if (_lengthenDirection == PointType.Start)
            {
                _mp.X = _lengthenSegment.X1; _mp.Y = _lengthenSegment.Y1;
            }
            else
            {
                _mp.X = _lengthenSegment.X2; _mp.Y = _lengthenSegment.Y2;
            }
        }
        private void LengthTextFitToCenterOfSegment(ILineSegment l, TextFigure tf, double length)
        {
            var mv = EditHelper.ToLineCenterMv(l, tf.FitBox, length);
            tf.Move(mv);
        }
        /// <summary>
        /// Measures from the end that stays fixed: the start (X1,Y1) when dragging the end, and the
        /// end (X2,Y2) when dragging the start.
        /// </summary>
        private bool ProperMove(ILineSegment l, double x, double y)
        {
            var ll = GeometryUtil.GetDistance(x, y, l.X1, l.Y1);
            if (_lengthenDirection == PointType.Start) ll = GeometryUtil.GetDistance(x, y, l.X2, l.Y2);
            return EditHelper.ProperMfgSegment(ll, OneStepLength);
        }
        /// <summary>
        /// Writes only the endpoint being dragged; the other end of the line is left as it was.
        /// </summary>
        private void SetSegment(ILineSegment l, PointD p)
        {
            if (_lengthenDirection == PointType.Start) { l.X1 = p.X; l.Y1 = p.Y; }
            else { l.X2 = p.X; l.Y2 = p.Y; }
        }
        private bool ExecuteActions()
        {
            // A click before any accepted move has no dragged length to commit.
            if (_lenBFF == null) return false;
            // Collects every change so that all of them can be recorded inside a single
            // transaction below.
            List<AbstractAction> actions = new List<AbstractAction>();
            var cSegment = _design.CDocument.EntityMgr.Find<WhtBundle>(_segmentId);
            var cSegment_New = cSegment.Copy();
            cSegment_New.Id = cSegment.Id;
            var cSegment_Cpy = cSegment_New as WhtBundle;

            var isPropertyChanged = false;
            // Length is compared before it is overwritten, and the copy keeps the original Id so
            // that the update action replaces the same entity.
            if (cSegment_Cpy.Length != _length) isPropertyChanged = true;
            cSegment_Cpy.Length = _length;
            var ea = new UpdateEntityAction(_design.CDocument.EntityMgr, cSegment, cSegment_Cpy); actions.Add(ea);

            // The segment must have a "Length" follow text; the new copy keeps its UniqueName and
            // Category, is positioned at the drag label, then re-centered on the final segment.
            var lenTextId = _segmentSchm.FollowTexts["Length"];
            var eppLayer = _lcis[(int)MfgLayerCategory.DimText].Layer;
            var eppText = eppLayer.FindFigure(lenTextId);
            var eppText_New = eppText.Copy();
            var textNew = eppText_New as IText;
            eppText_New.UniqueName = eppText.UniqueName;
            eppText_New.Category = eppText.Category;
            textNew.Text = _length.ToString();
            textNew.X = _lenBFF.X; textNew.Y = _lenBFF.Y;
            var bBox = FigureItemUtil.GetTextBoundBox(textNew, _design.Presentor.View.ViewHandler);
            eppText_New.SetBoundBoxes(bBox);
            LengthTextFitToCenterOfSegment(_lengthenSegment, eppText_New as TextFigure, _length);
            actions.Add(new ChangeGeometryAction(eppText, eppText_New));

            // The optional tape text is centered horizontally on the new length text, and its
            // bottom is placed on that text's top edge, so it sits directly above it.
            if (_segmentSchm.FollowTexts.ContainsKey("TapeMatMet"))
            {
                var tmmId = _segmentSchm.FollowTexts["TapeMatMet"];
                var tmmFigure = eppLayer.FindFigure(tmmId);
                if (tmmFigure != null)
                {
                    var tmmFigure_New = tmmFigure.Copy();
                    tmmFigure_New.UniqueName = tmmFigure.UniqueName;
                    tmmFigure_New.Category = -1000;//Render되어있지 않은 것
                    tmmFigure_New.Tag = tmmFigure.Tag;
                    tmmFigure_New.Move(new Vector2D((eppText_New.FitBox.CenterX - tmmFigure_New.FitBox.CenterX), eppText_New.FitBox.Top - tmmFigure_New.FitBox.Bottom));
                    tmmFigure_New.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tmmFigure_New as IText, _design.Presentor.View.ViewHandler));
                    actions.Add(new ChangeGeometryAction(tmmFigure, tmmFigure_New));
                }
            }

            // Children of the length text tagged "OptionExpression" are placed with their left
            // edge at the length text's right and their bottom at its top, trailing it to the
            // upper right.
            var schm = FindQueries.Schm(_design, lenTextId);
            if (schm != null)
            {
                foreach (var kvp in schm.ChildIds)
                {
                    var chFigure = eppLayer.FindFigure(kvp.Key);
                    if (chFigure == null) continue;
                    if (chFigure.Tag == null) continue;
                    if (chFigure.Tag.ToString() != "OptionExpression") continue;
                    var chFigure_New = chFigure.Copy();
                    chFigure_New.UniqueName = chFigure.UniqueName;
                    chFigure_New.Category = -1000;
                    chFigure_New.Tag = chFigure.Tag;
                    chFigure_New.Move(new Vector2D(eppText_New.FitBox.Right - chFigure_New.FitBox.Left, eppText_New.FitBox.Top - chFigure_New.FitBox.Bottom));
                    chFigure_New.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(chFigure_New as IText, _design.Presentor.View.ViewHandler));
                    actions.Add(new ChangeGeometryAction(chFigure, chFigure_New));
                }
            }

            var lci = _lcis[(int)MfgLayerCategory.HarnessSchm];
            var sgmFigure = lci.Layer.FindFigure(_segmentId);
            // The segment figure is replaced by a copy of the ghost, which holds the step-fitted
            // endpoint.
            var sgmFigure_New = new SegmentFigure(_lengthenSegment as ILineSegment);
            actions.Add(new ChangeGeometryAction(sgmFigure, sgmFigure_New));

            // Orgs and Cpys are filled in pairs, so the same index gives a figure and its moved
            // copy. The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (var oneOfLcis in _lcis.Values.Distinct())
            {
                int orgCnt = oneOfLcis.Orgs.Count;
                for (int i = 0; i < orgCnt; i++) actions.Add(new ChangeGeometryAction(oneOfLcis.Orgs[i], oneOfLcis.Cpys[i]));
            }
            
            // Recording inside one Transaction groups every action into a single undo step.
            using (Transaction.Create(_design.ActionManager)) foreach (var action in actions) _design.ActionManager.RecordAction(action);
            return isPropertyChanged;
        }

        #region Add JointPosition
        /// <summary>
        /// Adds a joint position figure to the pairs under key 3 of the copy table when a child of
        /// the node has exactly one match and that match carries the JointPosition tag.
        /// </summary>
        private void AddJointPosition(SchmConn schm)
        {
            if (schm == null) return;
            foreach (var chdId in schm.ChildIds.Keys)
            {
                var chdSchm = FindQueries.Schm(_design, chdId);
                if (chdSchm == null) continue;
                if (chdSchm.MatchIds == null) continue;
                var matchIdCnt = chdSchm.MatchIds.Count();
                if (matchIdCnt == 1)
                {
                    var positionId = chdSchm.MatchIds.First().Key;
                    // If the entry under key 3 has no layer, the figure is looked up in the
                    // presenter's figure container instead.
                    var jointLci = _lcis[3];
                    var jointLayer = jointLci.Layer;
                    IFigure jointPosFigure = null;
                    if (jointLayer != null) jointPosFigure = jointLayer.FindFigure(positionId);
                    else jointPosFigure = _design.Presentor.FigureContainer.FindFigure(positionId);
                    if (jointPosFigure == null) continue;
                    if (jointPosFigure.Tag.ToString() != "JointPosition") continue;
                    // The copy keeps the original's category and is paired at the same index, so
                    // it moves with the branch and is committed by ExecuteActions.
                    var jointPosCopy = jointPosFigure.Copy();
                    jointPosCopy.Category = jointPosFigure.Category;
                    jointLci.Orgs.Add(jointPosFigure);
                    jointLci.Cpys.Add(jointPosCopy);
                }
            }
        }
        #endregion
        #endregion
    }
}
