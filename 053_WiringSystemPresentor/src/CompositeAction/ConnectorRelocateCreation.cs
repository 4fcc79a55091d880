/*
 * Builds move actions that line up the connectors at a wire end beside its circuit-check or
 * earth-check jig, so they can be undone as one step. For each such jig figure it follows the
 * one-to-one relation to its parent node, requires that node to have exactly one connected
 * segment, and turns the segment angle into a quadrant. A rotated copy of the jig gives an anchor
 * corner, which is turned back into place around the end figure. Every connector figure at the
 * node, together with its child figures, is then shifted so its corner lands on that anchor, side
 * by side.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Util;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CompositeAction
{
    public class ConnectorRelocateCreation : CompositeAction
    {
        public ConnectorRelocateCreation(IHarnessDesign design)
            : base(design)
        {
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                IEnumerable<IFigure> figures = m_design.Presentor.FigureContainer.DefaultFigures;
                IDictionary<string, IOneToOneRelation> oneToOneRelations = m_design.RelationContainer.OneToOneRelations;
                foreach (IFigure figure in figures)
                {
                    // Only jigs tagged as circuit-check or earth-check jigs that are related to a
                    // node take part; every other figure is skipped.
                    if (figure.Tag == null) continue;
                    if (!figure.Tag.Equals(HarnessTags.ConnectorCircuitCheckJig) && !figure.Tag.Equals(HarnessTags.EarthCheckJig)) continue;
                    if (!oneToOneRelations.ContainsKey(figure.UniqueName)) continue;
                    string nodeId = oneToOneRelations[figure.UniqueName].ParentRelationId;
                    if (string.IsNullOrEmpty(nodeId)) continue;
                    Node node = m_design.Document.Topologies.FindItem<Node>(nodeId);
                    if (node == null) continue;
                    // A node with zero or several segments has no single direction to align along,
                    // so it is skipped.
                    if (node.ConnectedSegments.Count != 1) continue;
                    IFigure nodeFigure = m_design.Presentor.FigureContainer.FindFigure(node.Id);
                    if (nodeFigure == null) continue;
                    SegmentAttachInfo segmentAttachInfo = node.ConnectedSegments[0];
                    string segmentId = segmentAttachInfo.SegmentId;
                    if (string.IsNullOrEmpty(segmentId)) continue;
                    IFigure origionFigure = null;
                    Segment segment = m_design.Document.Topologies.FindItem<Segment>(segmentId);
                    // Picks the segment's start-node figure when this node is the start, otherwise
                    // its end-node figure; that figure's box centre is the pivot used below.
                    if (segment.StartNodeId == node.Id) origionFigure = m_design.Presentor.FigureContainer.FindFigure(segment.StartNodeId);
                    else origionFigure = m_design.Presentor.FigureContainer.FindFigure(segment.EndNodeId);
                    if (origionFigure == null) continue;

                    double theta = FBDHelper.SegmentAngleByNodeId(m_design, node.Id);
                    int quadrants = FBDHelper.GetQuadrantsByAngle(theta);
                    // Quadrant 0 from the helper is skipped; 1 and 4 take the first branch below
                    // and every other value takes the second.
                    if (quadrants == 0) continue;
                    // Only a copy of the jig is rotated, by -theta about the node centre, so the
                    // jig itself is not changed here; just the copy's box is read.
                    IFigure oFigure = figure.Copy();
                    oFigure = oFigure.RotateAt(-theta, new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY));
                    PointD leftBottomPoint = new PointD(0.0, 0.0);
                    // In quadrants 1 and 4 the anchor is the rotated copy's right-top corner,
                    // otherwise its right-bottom corner.
                    if (quadrants == 1 || quadrants == 4)
                        leftBottomPoint = new PointD(oFigure.FitBox.Right, oFigure.FitBox.Top);
                    else
                        leftBottomPoint = new PointD(oFigure.FitBox.Right, oFigure.FitBox.Bottom);
                    double distance = GeometryUtil.GetDistance(new PointD(origionFigure.FitBox.CenterX, origionFigure.FitBox.CenterY), leftBottomPoint);
                    // The anchor is turned by theta, converted from degrees to radians, about the
                    // end figure's centre, giving the target point p.
                    PointD p = GeometryUtil.GetRotatePointByRadian(new PointD(origionFigure.FitBox.CenterX, origionFigure.FitBox.CenterY), leftBottomPoint, MathUtil.DegreeToRadian(theta));
                    // width is the running offset between stacked connectors; it starts at 0, so
                    // the first connector's corner sits exactly on p.
                    double width = 0.0;
                    List<string> jigs = FindHelper.GetConnectoridListByNodeId(m_design, node.Id);
                    foreach (var jig in jigs)
                    {
                        IFigure fg = m_design.Presentor.FigureContainer.FindFigure(jig);
                        if (fg == null) continue;
                        PointD point = new PointD(0,0);
                        // Quadrants 1 and 4 align each connector's left-bottom corner and stack
                        // along positive x; the other quadrants align the right-bottom corner and
                        // negate the offset, so connectors stack along negative x.
                        if (quadrants == 1 || quadrants == 4)
                        {
                            point = new PointD(fg.FitBox.Left, fg.FitBox.Bottom);
                        }else
                        {
                            point = new PointD(fg.FitBox.Right, fg.FitBox.Bottom);
                            width = -width;
                        }
                        Vector2D v = new Vector2D(p.X - point.X + width, p.Y - point.Y);
                        // Example: connectors 40 and 30 wide give offsets 0 and then 45, and a
                        // third connector gets 80 (-45 and -80 in the other quadrants). The offset
                        // grows before the child check, so a skipped connector still leaves its
                        // gap.
                        width = System.Math.Abs(width) + fg.FitBox.Width + 5;                        
                        List<IFigure> childFigures = FindHelper.GetChildFigureListByParentId(m_design, fg.UniqueName);
                        // A connector that has no child figures is not moved.
                        if (childFigures.Count == 0) continue;
                        childFigures.Add(fg);
                        foreach (IFigure ff in childFigures)
                        {
                            // The connector and all its children get the same vector, each through
                            // its own copy of it, so they move as one block.
                            MoveAction cmaction2 = new MoveAction(ff, new Vector2D(v));
                            actions.Add(cmaction2);
                        }
                    }
                }
                return actions;
            }
        }
    }
}
