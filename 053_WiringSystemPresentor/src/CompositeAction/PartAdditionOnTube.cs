/*
 * Builds the undoable action list for placing a tube-type part on a segment figure. It creates the
 * assignment, its relation and fixing, and a copy of the part figure moved and rotated onto the
 * segment. Annotation texts are added from the supplied list. Finally it may replace the segment
 * figure with a richer line type. The text list, angle, line type and insert point are all fixed
 * at construction and used each time ExecutionItems is read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// T fixes which topology type is looked up with OwnerId when the fixing is added.
    /// </summary>
    public class PartAdditionOnTube<T> : CompositeAction
        where T : TopologyItem
    {
        readonly PartAdditionInfo m_pai;
        /// <summary>
        /// Annotation strings by position: index 3 is the option text, and every other non-empty
        /// entry is joined into one expression text.
        /// </summary>
        private List<string> sTextList;
        private IFigure m_orgSegmentFigure;
        private double m_angle;
        /// <summary>
        /// Requested segment line type: 1 is a plain segment, 2 and 3 are rich protection lines. It
        /// is applied only when it is higher than the segment's current type.
        /// </summary>
        private int m_lineType;
        /// <summary>
        /// Insert point for the tube figure; the default (0,0) places it by the segment's centre
        /// instead.
        /// </summary>
        private PointD m_Point;

        private double m_Offset;

        public PartAdditionOnTube(IHarnessDesign design, PartAdditionInfo pai, List<string> TextList, IFigure SegmentFigure, double Angel, int lineType, PointD insertPoint)
            : base(design)
        {
            this.m_pai = pai;
            this.sTextList = TextList;
            this.m_orgSegmentFigure = SegmentFigure;
            this.m_angle = Angel;
            this.m_lineType = lineType;
            this.m_Point = insertPoint;
            // The rich-line offset is this fraction of GridStepX: a grid step of 10 gives an
            // offset of 1.2.
            this.m_Offset = 0.12;
        }

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> executionItems = new List<GuiLabs.Undo.AbstractAction>();

                BaseItem assignmentItem = this.m_pai.AssignmentItem;

                executionItems.Add(new CreatePartAssignmentAction(m_design, assignmentItem));

                IRelationContainer relationContainer = m_design.RelationContainer;
                string parentsID = this.m_pai.OwnerId;

                OneToOneRelation ooRelation = new OneToOneRelation(assignmentItem.Id)
                {
                    ParentRelationId = parentsID
                };

                executionItems.Add(new CreateOneToOneRelation(relationContainer, ooRelation));

                int category = this.m_pai.AssignmentItem.Category;

                var parentItem = m_design.Document.Topologies.FindItem<T>(parentsID);

                var addFixing = new AddFixingOnTopologyAction(parentItem, new AssignmentInfo(assignmentItem.Id, category));
                executionItems.Add(addFixing);

                // The line geometry of the original segment figure anchors where the tube figure
                // is placed.
                ILineSegment tubeSegment = AppHelper.GetLineSegment(this.m_orgSegmentFigure);
                // AssignmentFigure must be non-null here, because it is copied without a check.
                IFigure newFigure = m_pai.AssignmentFigure.Copy();

                // Placement runs in order. First the fit box's top-centre moves to the segment
                // midpoint. Then it rotates by m_angle about that top-centre and by -m_angle about
                // the fit-box centre. Last comes the final move. Each step returns the figure used
                // by the next one.
                newFigure = TubeFigureMove(newFigure, tubeSegment);
                newFigure = TubeFigureAngle(newFigure);
                newFigure = newFigure.RotateAt(-1 * m_angle, new PointD(newFigure.FitBox.CenterX, newFigure.FitBox.CenterY));
                newFigure = TubeFigureMove2(newFigure, tubeSegment);

                newFigure.UniqueName = assignmentItem.Id;
                newFigure.Category = category;

                ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(newFigure, layer, m_design.Presentor.SelectionService);
                executionItems.Add(action);

                // view에 바로 추가
                m_design.Presentor.View.AddVisibleFigure(newFigure, 3);

                // Only slots 2 (expression) and 3 (option) are filled below.
                TextFigure[] textFigures = new TextFigure[6];
                List<string> anoTextIds = new List<string>();

                // Joined with no separator: entries "A", "", "C" give "AC", since empty entries
                // are skipped.
                StringBuilder AgeTextExp = new StringBuilder();

                //튜브일 경우 attribute[ 0,1,2,3]의 경우 텍스트와 Option을 생성
                for (int i = 0; i < sTextList.Count; i++)
                {
                    if (string.IsNullOrEmpty(sTextList[i]))
                        continue;

                    if (i == 3)
                    {
                        //Option Text
                        textFigures[i] = AnnoTextCreator.Option(m_design,
                            new PointD(0f, 0f),
                            sTextList[i]);

                        // The option text's left edge goes to the figure's right edge, and its
                        // vertical centre to the figure's top.
                        Vector2D vrot = new Vector2D(newFigure.FitBox.Right - textFigures[i].FitBox.Left,
                            newFigure.FitBox.Top - textFigures[i].FitBox.CenterY);
                        textFigures[i].Move(vrot);


                        // Expression 관련 작업 ExecItems에 추가
                        AddTextConcernExecutionItems(executionItems, m_pai.AssignmentItem.Id, textFigures[i]);

                        anoTextIds.Add(textFigures[i].UniqueName);
                    }
                    else
                    {
                        AgeTextExp.Append(sTextList[i]);
                    }
                }

                // The expression text is always created, even when no entry contributed and the
                // string is empty.
                textFigures[2] = AnnoTextCreator.Expression(m_design,
                    new PointD(0f, 0f),
                    AgeTextExp.ToString());

                // Centred under the figure: the top of the text meets the figure's Bottom, and the
                // horizontal centres match.
                Vector2D vrot2 = new Vector2D(newFigure.FitBox.CenterX - textFigures[2].FitBox.CenterX,
                    newFigure.FitBox.Bottom - textFigures[2].FitBox.Top);
                textFigures[2].Move(vrot2);


                // Expression 관련 작업 ExecItems에 추가
                AddTextConcernExecutionItems(executionItems, m_pai.AssignmentItem.Id, textFigures[2]);

                anoTextIds.Add(textFigures[2].UniqueName);

                // The option id, when present, comes before the expression id in the part
                // relation's annotation list.
                ooRelation.AddAnnotations(anoTextIds);

                // The segment swap is queued last, after every part and annotation action.
                SwapSegmentFigureType(executionItems);

                return executionItems;
            }
        }
        /// <summary>
        /// Rotates about the top-centre of the fit box, the point TubeFigureMove placed on the
        /// segment midpoint.
        /// </summary>
        private IFigure TubeFigureAngle(IFigure tubeFigure)
        {
            IFigure targetFigure = tubeFigure.RotateAt(m_angle, new PointD(tubeFigure.FitBox.CenterX, tubeFigure.FitBox.Top));

            return targetFigure;
        }

        /// <summary>
        /// Without an insert point, the move vector is the figure's centre minus the segment's
        /// centre. Otherwise the figure's centre goes onto m_Point: point (30, 40) with centre (10,
        /// 10) moves by (20, 30).
        /// </summary>
        private IFigure TubeFigureMove2(IFigure tubeFigure, ILineSegment lineSegment)
        {
            Vector2D vector2Dmove;
            if (m_Point == default(PointD))
            {
                vector2Dmove = new Vector2D(tubeFigure.FitBox.CenterX - lineSegment.CenterX,
                                                tubeFigure.FitBox.CenterY - lineSegment.CenterY);
            }
            else
            {
                vector2Dmove = new Vector2D(m_Point.X - tubeFigure.FitBox.CenterX, m_Point.Y - tubeFigure.FitBox.CenterY);
            }
            tubeFigure.Move(vector2Dmove);

            return tubeFigure;
        }

        private IFigure TubeFigureMove(IFigure tubeFigure, ILineSegment lineSegment)
        {
            double dX1 = lineSegment.X1;
            double dY1 = lineSegment.Y1;
            double dX2 = lineSegment.X2;
            double dY2 = lineSegment.Y2;

            PointD pRotate = GeometryUtil.GetRotatePointByAngle(dX1, dY1, dX2, dY2, -1 * m_angle);
            LineSegment newSegment = new LineSegment(dX1, dY1, pRotate.X, pRotate.Y);

            PointD Start = new PointD(newSegment.X1, newSegment.Y1);
            PointD Center = GeometryUtil.GetCenterPoint(newSegment);

            // The move puts the fit box's horizontal centre and top edge on the segment's
            // midpoint.
            Vector2D vetormove = new Vector2D(lineSegment.CenterX - tubeFigure.FitBox.CenterX,
                lineSegment.CenterY - tubeFigure.FitBox.Top);

            tubeFigure.Move(vetormove);

            return tubeFigure;
        }

        /// <summary>
        /// text정보들을 expression과 annotation Relation으로 변경하여 executionItems에 추가                  
        /// </summary>
        private void AddTextConcernExecutionItems(List<GuiLabs.Undo.AbstractAction> actions, string parentsID, IFigure txtFigure)
        {
            // Each text gets its own relation whose parent is the part assignment, then a create
            // action on the Annotation layer. It is also shown in the view at once, outside the
            // undo list.
            OneToOneRelation ooRelation = new OneToOneRelation(txtFigure.UniqueName)
            {
                ParentRelationId = parentsID
            };

            actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, ooRelation));

            // TextFigure 추가
            ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            actions.Add(new CreateFigureOnLayerAction(txtFigure, layer, m_design.Presentor.SelectionService));

            // view에 바로 추가 
            m_design.Presentor.View.AddVisibleFigure(txtFigure, 5);
        }

        /// <summary>
        /// Replaces the segment figure with one of the requested line type through a delete action
        /// and then a create action on the Segment layer.
        /// </summary>
        private void SwapSegmentFigureType(List<GuiLabs.Undo.AbstractAction> exeActions)
        {
            int currentLineType = AppHelper.GetCurrentLineType(this.m_orgSegmentFigure);

            // 새 종류가 현재 종류보다 높을 경우에만 변경
            if (currentLineType >= m_lineType) return;

            ILayer segmentLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            ISelectionService selection = m_design.Presentor.SelectionService;

            // 바꾸려는 type의 figure를 생성
            IFigure newFigure = GetSegmentByLineType(m_orgSegmentFigure, m_lineType);
            // An unsupported type, or a shape with no usable points, yields null and no swap.
            if (newFigure == null) return;
            // The replacement keeps the original's name, stroke style and category so it takes
            // over the same identity.
            newFigure.UniqueName = m_orgSegmentFigure.UniqueName;
            newFigure.SetStrokeStyle(m_orgSegmentFigure);
            newFigure.Category = m_orgSegmentFigure.Category;

            // segment를 지우고
            DeleteFigureOnLayerAction deleteSegment = new DeleteFigureOnLayerAction(this.m_orgSegmentFigure, segmentLayer, selection);
            // The delete action is queued before the create action, so both figures never share
            // the name on the layer at the same time.
            exeActions.Add(deleteSegment);

            // 새로운 figure를 추가
            CreateFigureOnLayerAction createNewSegment = new CreateFigureOnLayerAction(newFigure, segmentLayer, selection);
            exeActions.Add(createNewSegment);
        }

        /// <summary>
        /// A single line segment is rebuilt directly; any other figure is treated as a polyline via
        /// its points.
        /// </summary>
        private IFigure GetSegmentByLineType(IFigure f, int lineType)
        {
            ILineSegment segment = f as ILineSegment;
            if (segment == null)
            {
                IPolyPoint pp = AppHelper.GetPolyPoint(f);
                return GetMultiSegmentsByLineType(pp, lineType);
            }

            // Both rich types use the protection offsets computed from this grid-based distance.
            double offset = this.m_design.SheetInformation.GridStepX * this.m_Offset;
            PointD p1 = new PointD(segment.X1, segment.Y1);
            PointD p2 = new PointD(segment.X2, segment.Y2);

            switch (lineType)
            {
                // Type 1 is a plain two-point segment.
                case 1:
                    return new SegmentFigure(p1, p2);

                case 2:
                    List<double> offsetList = RichSegmentFigure.GetOffsets(RichSegmentType.Protection, offset);

                    // Type 2 hides the base line; type 3 below is the same rich figure with the
                    // base line left at its default.
                    RichSegmentFigure figure2 = new RichSegmentFigure(p1, p2, offsetList, true, true, true)
                    { ShowBaseLine = false };

                    return figure2;

                case 3:
                    List<double> offsetList2 = RichSegmentFigure.GetOffsets(RichSegmentType.Protection, offset);

                    RichSegmentFigure figure3 = new RichSegmentFigure(p1, p2, offsetList2, true, true, true);

                    return figure3;
                default:
                    System.Diagnostics.Debug.WriteLine("Not support line type : " + this.m_lineType);
                    break;
            }

            return null;
        }

        /// <summary>
        /// Polyline version of GetSegmentByLineType, built from a copy of the points rather than
        /// the source point list.
        /// </summary>
        private IFigure GetMultiSegmentsByLineType(IPolyPoint pp, int lineType)
        {
            if (pp == null) return null;

            double offset = this.m_design.SheetInformation.GridStepX * this.m_Offset;

            PointD[] points = GeometryUtil.CopyPoints(pp);

            switch (lineType)
            {
                case 1:
                    return new PolylineFigure(points);

                case 2:
                    List<double> offsets = RichPolylineFigure.GetOffsets(RichSegmentType.Protection, offset);

                    // Types 2 and 3 differ only in the last constructor flag.
                    RichPolylineFigure figure2 = new RichPolylineFigure(points, false, offsets, true, true, false);

                    return figure2;

                case 3:
                    List<double> offsets3 = RichPolylineFigure.GetOffsets(RichSegmentType.Protection, offset);

                    RichPolylineFigure figure3 = new RichPolylineFigure(points, false, offsets3, true, true, true);

                    return figure3;
            }

            // Types other than 1–3 are logged and give null, so the caller skips the swap.
            System.Diagnostics.Debug.WriteLine("Not support line type : " + this.m_lineType);
            return null;
        }
    }
}
