/*
 * Re-lays a manufacturing segment to the length its entity records. The to-node end is placed
 * along the from-node to to-node direction at that length, and every node, segment, attached
 * figure and joint marker on the branch beyond the to-node shifts by the same offset. The
 * constructor runs the whole edit in order: find the two end nodes, compute the target point,
 * collect the branch, snapshot originals and copies in Init, then MoveAll. MoveAll moves the
 * copies through UpdateBranch, and ExecuteActions then records the entity, the label and the
 * geometry changes in one transaction. The layer copy table _lcis is the shared state that each
 * step reads and fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using ZenbeNex.QueryIterator.ParentChild; (no file declares this namespace)
// using ZenbeNex.SnapGraph2; (no file declares this namespace)
// using ZenbeNex.SnapGraph2.Command; (no file declares this namespace)
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Helper.MFG;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class ChangeSegmentLength
    {
        private ILayer _segLayer;
        private ILayer _nodeLayer;
        private readonly string _segmentId;
        private SchmConn _segmentSchm;
        private SchmConn _toNodeSchm;
        private List<string> _branchNodes;
        private List<string> _branchSegments;
        /// <summary>
        /// Layer copy table keyed by MfgLayerCategory cast to int; each entry pairs original
        /// figures (Orgs) with editable copies (Cpys) at the same index.
        /// </summary>
        private Dictionary<int, LayerCopyInfo> _lcis;
        private SegmentFigure _segmentFigure;

        /// <summary>
        /// Grid step for the segment: both the dragged end and the reported length snap to
        /// multiples of 5.
        /// </summary>
        private const double OneStepLength = 5;
        private ICircuitDesign _design;

        private LineSegment _orgLs;
        private LineSegment _cmpLs;
        private BackFillTextFigure _lenBFF;
        /// <summary>
        /// Working copy of the segment whose end point is moved to the target; its geometry becomes
        /// the new segment and positions the length label.
        /// </summary>
        private SegmentFigure _lengthenSegment = new SegmentFigure(0, 0, 0, 0);
  
        /// <summary>
        /// Holds the to-node's old and current positions, from which UpdateBranch derives the
        /// offset applied to every copy.
        /// </summary>
        private SimpleMoveOffset _smo = new SimpleMoveOffset();

        private PointD _movePoint;
        private PointD _mp = new PointD();
        private PointD _np = new PointD();

        private double _length = 0;

        /// <summary>
        /// Text of the segment's Length label as read in Init; it is written back as the label text
        /// and parsed into the entity's Length.
        /// </summary>
        private string _baseLength = string.Empty;

        public ChangeSegmentLength(ICircuitDesign design, SegmentFigure segFigure)
        {
            _segLayer = AppHelper.GetLayer(design, MfgLayerCategory.Segment);
            _nodeLayer = AppHelper.GetLayer(design, MfgLayerCategory.Node);
            _design = design;
            _segmentId = segFigure.UniqueName;
            _segmentSchm = FindQueries.Schm(_design, segFigure);
            _segmentFigure = segFigure;

            _movePoint = new PointD();

            // Only a WhtBundle carries a length; for any other entity selectedSegmentLength stays
            // 0.
            CircuitDesignPackage.Entity.EntityPack seg = _design.CDocument.EntityMgr.Entities[_segmentId] as CircuitDesignPackage.Entity.EntityPack;
            double selectedSegmentLength = 0;

            if (seg is WhtBundle) selectedSegmentLength = (seg as WhtBundle).Length;

            List<string> nodeList = _segmentSchm.MatchIds.Keys.ToList();

            // A segment needs exactly two matched nodes; otherwise the constructor returns before
            // anything is collected, moved or recorded.
            if (nodeList.Count != 2) return;

            Pair<string, string> nodeIdPair = GetFromToNodeIdPair(nodeList);

            IFigure fromNodeFigure = _nodeLayer.FindFigure(nodeIdPair.FirstItem);
            IFigure toNodeFigure =_nodeLayer.FindFigure(nodeIdPair.SecondItem);
            _toNodeSchm = FindQueries.Schm(_design, toNodeFigure);

            var vec = new Vector2D();

            vec.X = toNodeFigure.FitBox.CenterX - fromNodeFigure.FitBox.CenterX;
            vec.Y = toNodeFigure.FitBox.CenterY - fromNodeFigure.FitBox.CenterY;

            // Example: nodes at (0,0) and (30,40) are 50 apart, so a recorded length of 50 means
            // the drawing already matches and nothing is done.
            if (Math.Round(Math.Sqrt(Math.Pow(vec.X, 2) + Math.Pow(vec.Y, 2))) == selectedSegmentLength) return; //Skip Binding Node

            vec.ToNormalize();

            // Target for the to-node is the from-node center plus the unit direction times the
            // recorded length. With the example above and a length of 100, the unit vector
            // (0.6,0.8) gives (60,80).
            _movePoint.X = fromNodeFigure.FitBox.CenterX + (vec.X * selectedSegmentLength);
            _movePoint.Y = fromNodeFigure.FitBox.CenterY + (vec.Y * selectedSegmentLength);

            // Nodes and segments reachable from the to-node without crossing this segment; these
            // are the figures that shift with it.
            var cl = FindQueries.Branch(design, _toNodeSchm, _segmentId);
            _branchNodes = cl.FirstItem;
            _branchSegments = cl.SecondItem;

            // Init needs the branch lists and the copy table, and must run before MoveAll, which
            // uses the copies and the working segment that Init prepares.
            _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);
            Init();

            MoveAll();

            _design.Presentor.View.UpdateDynamicView();
        }



        /// <summary>
        /// The from-node is the one whose glue element for this segment is the Tail point, and the
        /// to-node the Head point (as NodeWithSegmentCreator glues them). The order of nodeList does not matter. If neither node has a
        /// matching glue, the id stays empty.
        /// </summary>
        private Pair<string, string> GetFromToNodeIdPair(List<string> nodeList)
        {
            string fromNodeId = "";
            string toNodeId = "";

            var firstNodeFigure = _nodeLayer.FindFigure(nodeList[0]);
            var secNodeFigure = _nodeLayer.FindFigure(nodeList[1]);

            SchmConn firstNodeSchm = FindQueries.Schm(_design, firstNodeFigure);
            SchmConn secNodeSchm = FindQueries.Schm(_design, secNodeFigure);

            foreach (GluePoint gp in firstNodeSchm.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    if (_segmentId != ge.SchemSegmentId) continue;

                    if (ge.GluePointType == PointType.Tail) fromNodeId = firstNodeSchm .Id;
                    else if (ge.GluePointType == PointType.Head) toNodeId = firstNodeSchm.Id;
                   
                }
            }


            foreach (GluePoint gp in secNodeSchm.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    if (_segmentId != ge.SchemSegmentId) continue;

                    // The second node is checked after the first, so if both carry a matching glue
                    // of the same type, the second node's id wins.
                    if (ge.GluePointType == PointType.Tail) fromNodeId = secNodeSchm.Id;
                    else if (ge.GluePointType == PointType.Head) toNodeId = secNodeSchm.Id;
                }
            }

            return new Pair<string, string>(fromNodeId, toNodeId);
        }


        /// <summary>
        /// Shifts the branch to the target and records the edit; the shared length data is
        /// refreshed only when the snapped geometric length differs from the entity's stored
        /// length.
        /// </summary>
        private void MoveAll()
        {
            UpdateBranch(_movePoint);

            bool isLengthChanged = ExecuteActions();

            if (isLengthChanged)
            {
                Cursor.Current = Cursors.WaitCursor;

                // The cached node-length entry for this design is emptied before
                // UpdateMfgMapAndGrid rebuilds it.
                if (MFGHelper.NodeLengthMap.ContainsKey(_design.Id))
                    MFGHelper.NodeLengthMap[_design.Id].Clear();

                MFGHelper.UpdateMfgMapAndGrid(_design, 3);
                Cursor.Current = Cursors.Default;
            }

            _design.Presentor.SelectionService.ClearAllSelections();
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }


        //FindQueries.Branch()에 의해서 _branchNodes, _brachSegments 에는 
        //현재 Node와 연결된 Nodes, Segments 값이 들어 있음
        //해당 Node와 연결된 Node의 LayerCopyInfo 값을 생성하여
        // 이들 정보를 전부 저장, 이후 이동하면서 Undo 작업을 함.
        private void Init()
        {
            LayerCopyInfo layerCopyInfoForNodes = _lcis[(int)MfgLayerCategory.NodeSchm];
            LayerCopyInfo layerCopyInfoForSegments = _lcis[(int)MfgLayerCategory.HarnessSchm];
            LayerCopyInfo layerCopyInfoForPartNo = _lcis[(int)MfgLayerCategory.DimText];

            // The segment must have a Length follow text; its current text becomes _baseLength.
            string lenVarId = _segmentSchm.FollowTexts["Length"];
            TextFigure lenVarBaseTextFigure = layerCopyInfoForPartNo.Layer.FindFigure(lenVarId) as TextFigure;

            _baseLength = lenVarBaseTextFigure.Text;

            foreach (string nodeId in _branchNodes)
            {
                EditHelper.AddOrgNCpy(nodeId, layerCopyInfoForNodes);
                SchmConn sc = FindQueries.Schm(_design, nodeId);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, sc);
                // Only nodes get their joint-position markers copied; the segment loop below skips
                // this step.
                AddJointPosition(sc);
            }

            foreach (string segmentId in _branchSegments)
            {
                EditHelper.AddOrgNCpy(segmentId, layerCopyInfoForSegments);
                SchmConn sc = FindQueries.Schm(_design, segmentId);
                EditHelper.AddAttachOrgNCpys(_design, _lcis, sc);
            }

            // The to-node's current center is saved as the old location from which the move offset
            // is measured.
            ICircle movedNode = layerCopyInfoForNodes.Layer.FindFigure(_toNodeSchm.Id) as ICircle;

            if (movedNode != null)
            {
                _smo.SaveOldLocation(movedNode.CenterX, movedNode.CenterY);
                _np.X = movedNode.CenterX;
                _np.Y = movedNode.CenterY;
                
            }

            // _cmpLs and _lengthenSegment start as copies of the segment. SetSegment moves only
            // their second end point, so the first end stays at the segment's start.
            ILineSegment seg = layerCopyInfoForSegments.Layer.FindFigure(_segmentId) as ILineSegment;

            if (seg != null)
            {
                _length = seg.Length;
                _lengthenSegment = new SegmentFigure(seg);
                _orgLs = new LineSegment(seg);
                _cmpLs = new LineSegment(seg);
            }

            
        }
       
        /// <summary>
        /// Moves the working segment's end toward p with snapping, then shifts every copy in the
        /// table by the difference between the to-node's saved center and that snapped end.
        /// </summary>
        private void UpdateBranch(PointD p)
        {
            _mp = p;

            bool refreshed = UpdateLengthenSegment(_mp);

            if (!refreshed) return;

            // The branch follows the snapped segment end, not p itself.
            UpdateMovePoint();
            _smo.SaveCurrentLocation(_mp.X, _mp.Y);
            // Example: an old center of (30,40) and a snapped end of (60,80) give v = (30,40).
            Vector2D v = _smo.GetMoveOffsetVector;

            // One vector moves the copies on every layer, so the branch keeps its shape and only
            // shifts.
            // The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (LayerCopyInfo lci in _lcis.Values.Distinct())
            {
                foreach (IFigure cpy in lci.Cpys)
                {
                    cpy.Move(v);
                }
            }

            // Setting both old and current to the new point makes any later call measure its
            // offset from here.
            _smo.SaveCurrentLocation(_mp.X, _mp.Y);
            _smo.SaveOldLocation(_mp.X, _mp.Y);
        }

        /// <summary>
        /// Sets the working segment's end to p, snaps it to a 5-unit step with
        /// FitToUnitLengthPoint, and stores the snapped length. It also builds a new preview label
        /// centered on the segment, whose position ExecuteActions reuses.
        /// </summary>
        private bool UpdateLengthenSegment(PointD p)
        {
            SetSegment(_cmpLs, p); //Node 이동시킨 위치를 임시로 계산
            EditHelper.SetLine(_cmpLs, _lengthenSegment);
            PointD pd = EditHelper.FitToUnitLengthPoint(_lengthenSegment, OneStepLength, false);
            SetSegment(_lengthenSegment, pd);
            _length = _lengthenSegment.Length;
            // The length is snapped again to a multiple of OneStepLength before it is compared
            // with the entity length.
            _length = GeometryUtil.SnapToGrid(_length, OneStepLength);

            // The preview label shows _baseLength, not _length.
            _lenBFF = new BackFillTextFigure(_baseLength, new PointD(0, 0), 2.0, _design.Presentor.View.SurfaceColor);
            Rectangle2D tfb = FigureItemUtil.GetTextBoundBox(_lenBFF, _design.Presentor.View.ViewHandler);
            _lenBFF.SetBoundBoxes(tfb);
            _lenBFF.Tag = "SegmentLength";
            LengthTextFitToCenterOfSegment(_lengthenSegment, _lenBFF, _length);
            return true;
        }

        private bool ProperMove(ILineSegment l, double x, double y)
        {
            double dist = GeometryUtil.GetDistance(x, y, l.X1, l.Y1);
            return EditHelper.ProperMfgSegment(dist, OneStepLength);
        }

        private void UpdateMovePoint()
        {
            _mp.X = _lengthenSegment.X2;
            _mp.Y = _lengthenSegment.Y2;
        }

        /// <summary>
        /// Only the second end point moves; the first end stays fixed as the segment start.
        /// </summary>
        private void SetSegment(ILineSegment l, PointD p)
        {
            l.X2 = p.X;
            l.Y2 = p.Y;
        }

        /// <summary>
        /// Builds the undoable changes: entity length, length label, tape and option labels,
        /// segment geometry, and every original/copy pair. Returns whether the snapped geometric
        /// length differs from the entity's stored length.
        /// </summary>
        private bool ExecuteActions()
        {

            List<AbstractAction> actions = new List<AbstractAction>();

            WhtBundle segmentPack = _design.CDocument.EntityMgr.Find<WhtBundle>(_segmentId);
            bool isLengthChanged = false;

            if (segmentPack != null)
            {
                CircuitDesignPackage.Entity.EntityPack copiedSegmentPack = segmentPack.Copy();
                // The copy keeps the original Id, so the update targets the same entity.
                copiedSegmentPack.Id = segmentPack.Id;
                WhtBundle copiedSegment = copiedSegmentPack as WhtBundle;

                if (copiedSegment.Length != _length) isLengthChanged = true;

                copiedSegment.Length = Convert.ToDouble(_baseLength);
                UpdateEntityAction ea = new UpdateEntityAction(_design.CDocument.EntityMgr, segmentPack, copiedSegmentPack);

                actions.Add(ea);
            }

            string lengthVarId = _segmentSchm.FollowTexts["Length"];
            LayerCopyInfo lci = _lcis[(int)MfgLayerCategory.DimText];
            IFigure lengthVarOldKey = lci.Layer.FindFigure(lengthVarId);
            IFigure lengthVarCopied = lengthVarOldKey.Copy();
            IText lengthText = lengthVarCopied as IText;

            // Identity and category are carried over so the copy stands in for the original
            // figure.
            lengthVarCopied.UniqueName = lengthVarOldKey.UniqueName;
            lengthVarCopied.Category = lengthVarOldKey.Category;
            
            lengthText.Text = _baseLength; 

            // The label starts at the preview label's position and is then re-centered on the new
            // segment.
            lengthText.X = _lenBFF.X;
            lengthText.Y = _lenBFF.Y;

            Rectangle2D tfb = FigureItemUtil.GetTextBoundBox(lengthText, _design.Presentor.View.ViewHandler);
            lengthVarCopied.SetBoundBoxes(tfb);

            LengthTextFitToCenterOfSegment(_lengthenSegment, lengthVarCopied as TextFigure, _length);
            actions.Add(new ChangeGeometryAction(lengthVarOldKey, lengthVarCopied));

            if (_segmentSchm.FollowTexts.ContainsKey("TapeMatMet"))
            {
                string tapeMatMetVarId = _segmentSchm.FollowTexts["TapeMatMet"];
                IFigure tapMatMetOldKey = lci.Layer.FindFigure(tapeMatMetVarId);

                if (tapMatMetOldKey != null)
                {
                    IFigure tapMatMetNew = tapMatMetOldKey.Copy();
                    tapMatMetNew.UniqueName = tapMatMetOldKey.UniqueName;
                    tapMatMetNew.Category = (int)FigureDomain.Dim;
                    tapMatMetNew.Tag = tapMatMetOldKey.Tag;
                    // The tape label is centered horizontally on the length label, with its bottom
                    // on the label's top, so it sits directly above it.
                    tapMatMetNew.Move(new Vector2D(lengthVarCopied.FitBox.CenterX - tapMatMetNew.FitBox.CenterX,
                                                     lengthVarCopied.FitBox.Top - tapMatMetNew.FitBox.Bottom));
                    
                    tapMatMetNew.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tapMatMetNew as IText, _design.Presentor.View.ViewHandler));
                    actions.Add(new ChangeGeometryAction(tapMatMetOldKey, tapMatMetNew));
                }
            }

            var conn = FindQueries.Schm(_design, lengthVarId);

            if (conn != null)
            {
                // Only children found on the dimension-text layer with Tag "OptionExpression" are
                // moved; all others are skipped.
                foreach (var additionMark in conn.ChildIds)
                {
                    var oldKey = lci.Layer.FindFigure(additionMark.Key);
                    if (oldKey == null)
                        continue;

                    if (oldKey.Tag == null)
                        continue;

                    if (oldKey.Tag.ToString() != "OptionExpression")
                        continue;

                    var newFigure = oldKey.Copy();
                    newFigure.UniqueName = oldKey.UniqueName;
                    newFigure.Category = (int)FigureDomain.Dim;
                    newFigure.Tag = oldKey.Tag;
                    // Option marks go to the label's top-right corner, with their left edge on its
                    // right edge and their bottom on its top.
                    newFigure.Move(new Vector2D(lengthVarCopied.FitBox.Right - newFigure.FitBox.Left, lengthVarCopied.FitBox.Top - newFigure.FitBox.Bottom));

                    newFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(newFigure as IText, _design.Presentor.View.ViewHandler));
                    actions.Add(new ChangeGeometryAction(oldKey, newFigure));
                }
            }

            LayerCopyInfo lciSegment = _lcis[(int)MfgLayerCategory.HarnessSchm];
            IFigure segOldKey = lciSegment.Layer.FindFigure(_segmentId);
            SegmentFigure newSeg = new SegmentFigure(_lengthenSegment);
            actions.Add(new ChangeGeometryAction(segOldKey, newSeg));

            // Orgs and Cpys must stay index-aligned and the same size. AddOrgNCpy and
            // AddJointPosition always add them in pairs.
            // The layer copy table names one layer under several keys (EditHelper), so each is taken once.
            foreach (LayerCopyInfo lc in _lcis.Values.Distinct())
            {
                int size = lc.Orgs.Count;
                for (int i = 0; i < size; i++)
                {
                    actions.Add(new ChangeGeometryAction(lc.Orgs[i], lc.Cpys[i]));
                }
            }

            // All actions are recorded inside one transaction on the design's ActionManager, so
            // they form a single undoable change.
            using (var t = Transaction.Create(_design.ActionManager))
            {
                foreach (AbstractAction a in actions)
                {
                    _design.ActionManager.RecordAction(a);
                }
            }

           
            return isLengthChanged;
        }

        /// <summary>
        /// Moves the label by the vector that EditHelper.ToLineCenterMv computes from the segment,
        /// the label's box and the length.
        /// </summary>
        private void LengthTextFitToCenterOfSegment(ILineSegment l, TextFigure tf, double length)
        {
            Vector2D v = EditHelper.ToLineCenterMv(l, tf.FitBox, length);
            tf.Move(v);
        }

        /// <summary>
        /// For each child of the node that has exactly one match, copies the matched figure when
        /// its Tag is "JointPosition" and adds the original/copy pair to _lcis[3], keeping Orgs and
        /// Cpys aligned.
        /// </summary>
        private void AddJointPosition(SchmConn schm)
        {
            if (schm == null) return;

            foreach (var childId in schm.ChildIds.Keys)
            {
                var childSchm = FindQueries.Schm(_design, childId);
                if (childSchm == null)
                    continue;

                if (childSchm.MatchIds == null)
                    continue;

                if (childSchm.MatchIds.Count() != 1)
                    continue;

                string matchId = childSchm.MatchIds.First().Key;

                LayerCopyInfo lci = _lcis[3];

                ILayer lay = lci.Layer;
                IFigure old = null;
                // If that table entry has no layer, the figure is looked up in the whole figure
                // container instead.
                if (lay != null)
                {
                    old = lay.FindFigure(matchId);
                }
                else
                {
                    old = _design.Presentor.FigureContainer.FindFigure(matchId);
                }
                
                if (old == null)
                    continue;

                if (old.Tag == null || old.Tag.ToString() != "JointPosition")
                    continue;

                IFigure cpy = old.Copy();
                cpy.Category = old.Category;
                lci.Orgs.Add(old);
                lci.Cpys.Add(cpy);
            }
        }
    }
}
