/*
 * Turns a multi-segment location assignment (grommet or protection kind) into an undoable batch of
 * actions: create the assignment, draw its figure and attach child assignments to each segment the
 * figure touches. It then adds the part-number, option and sub-material texts as annotations. The
 * action list is built each time ExecutionItems is read. Reading it also writes to the assignment,
 * for example ReferenceSegments and the option's AnnotationId, and puts figures in the view at
 * once rather than through the returned actions.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using LineSegment = ZenbeNex.Kernel.LineSegment;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// Composite undo action for placing one MultiSegmentLocationAssignment; every action it
    /// produces is tied back to the assignment's Id.
    /// </summary>
    public class PartAdditionOnMultiSegment : CompositeAction
    {

        /// <summary>
        /// The assignment being placed; its Id names the part figure and is the parent of every
        /// relation created here.
        /// </summary>
        readonly MultiSegmentLocationAssignment m_msla;
        /// <summary>
        /// Template figure; a polygon-like figure is redrawn as a hatched outline, any other figure
        /// is copied as is.
        /// </summary>
        readonly IFigure m_figure;
        /// <summary>
        /// Where the part-number text goes; the default point (0,0) means centre the text on the
        /// part figure instead.
        /// </summary>
        readonly PointD m_inPoint;

        public PartAdditionOnMultiSegment(IHarnessDesign design, MultiSegmentLocationAssignment msla, IFigure figure, PointD inPoint)
            : base(design)
        {
            this.m_msla = msla;
            m_figure = figure;
            m_inPoint = inPoint;
        }

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();

                // The assignment itself is created first, so the relation and figure actions that
                // follow refer to an item that already exists when the batch runs.
                actions.Add(new CreatePartAssignmentAction(m_design, m_msla));

                IFigure figure = null;
                // Polygon input becomes a blue hatch plus its closed outline, grouped as one
                // compound figure.
                IPolyPoint pp = this.m_figure as IPolyPoint;
                if (pp != null)
                {
                    // Hatch spacing follows the sheet grid: with GridStepX 10 and GridStepY 10 the
                    // offset vector is (5, 8).
                    double offsetX = m_design.SheetInformation.GridStepX * 0.5;
                    double offsetY = m_design.SheetInformation.GridStepY * 0.8f;

                    // One extra slot closes the ring: for 4 vertices the array has 5 entries and
                    // the last repeats vertex 0.
                    PointD[] points = new PointD[pp.NumOfPoints + 1];

                    for (int i = 0; i < pp.NumOfPoints; i++)
                    {
                        points[i].X = pp.GetPointX(i);
                        points[i].Y = pp.GetPointY(i);

                    }

                    points[pp.NumOfPoints].X = pp.GetPointX(0);
                    points[pp.NumOfPoints].Y = pp.GetPointY(0);

                    ReverseSlashHatch rsh = new ReverseSlashHatch(new Vector2D(offsetX, offsetY), points);

                    // The hatch lines and the outline are collected so that all of them get the
                    // same stroke colour below.
                    List<IFigure> cFiguers = new List<IFigure>(rsh.Figures);

                    PolylineFigure polylineFigure = new PolylineFigure(pp, true);
                    cFiguers.Add(polylineFigure);
                    foreach (var item in cFiguers)
                    {
                        item.StrokeColor = Color.Blue;
                    }

                    figure = new CompoundFigure(cFiguers);
                }
                else
                {
                    figure = m_figure.Copy();
                }

                // Naming the figure with the assignment Id is what links the drawing back to the
                // model item.
                figure.UniqueName = m_msla.Id;
                figure.Category = m_msla.Category;

                var segmentLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);

                // Reference segments are the Segment-layer figures that the new figure is matched
                // against. They are stored on the assignment before AddChildAssignments runs,
                // because that method iterates this list.
                m_msla.ReferenceSegments = AppHelper.GetReferenceSegments(figure, segmentLayer.Figures, true).Keys.ToList();

                // 원 파트의 관계 처리
                OneToOneRelation ooRelation = new OneToOneRelation(m_msla.Id);

                // The annotation ids below are added to this same ooRelation instance after its
                // create action is already queued.
                actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, ooRelation));

                // 파트 Figure를 Others 레이어에 추가                                
                ILayer otherslayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                CreateFigureOnLayerAction cfolaction = new CreateFigureOnLayerAction(figure, otherslayer, m_design.Presentor.SelectionService);
                // The part figure goes on the Others layer through an undoable action; the direct
                // view call below only makes it visible straight away.
                actions.Add(cfolaction);
                
                // view에 바로 추가 
                m_design.Presentor.View.AddVisibleFigure(figure, 3);

                // Child assignments come after the parent's figure and relation, one for each
                // reference segment.
                AddChildAssignments(actions);

                // partnumber 생성
                TextFigure annoTextF = AnnoTextCreator.PartNumber(m_design,
                    m_inPoint,
                    m_msla.PartNumber);
                // if insert point is zero -> center position
                if (m_inPoint == default(PointD))
                {
                    // Centring moves the text's fit-box centre onto the figure's: figure centre
                    // (50, 20) and text centre (10, 5) give a move of (40, 15).
                    Vector2D vrot = new Vector2D(figure.FitBox.CenterX - annoTextF.FitBox.CenterX,
                        figure.FitBox.CenterY - annoTextF.FitBox.CenterY);
                    annoTextF.Move(vrot);
                }
                
                m_design.Presentor.View.AddVisibleFigure(annoTextF, 5);

                ILayer partlayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                CreateFigureOnLayerAction cfolaction0 = new CreateFigureOnLayerAction(annoTextF, partlayer, m_design.Presentor.SelectionService);
                actions.Add(cfolaction0);

                OneToOneRelation ooRelation1 = new OneToOneRelation(annoTextF.UniqueName)
                {
                    ParentRelationId = m_msla.Id
                };
                actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, ooRelation1));
                ooRelation.AddAnnotation(annoTextF.UniqueName);

                // option     
                if (!string.IsNullOrEmpty(m_msla.OptionExpression.Content))
                {
                    // The option text is made at the origin and then moved so its left edge meets
                    // the part number's right edge, with the top edges level.
                    TextFigure optionTextFigure = AnnoTextCreator.Option(m_design,
                    new PointD(0f, 0f),
                    m_msla.OptionExpression.Content);

                    Vector2D vrot = new Vector2D(annoTextF.FitBox.Right - optionTextFigure.FitBox.Left,
                        annoTextF.FitBox.Top - optionTextFigure.FitBox.Top);
                    optionTextFigure.Move(vrot);
                    // The option expression records which text figure displays it.
                    m_msla.OptionExpression.AnnotationId = optionTextFigure.UniqueName;
                                                            
                    m_design.Presentor.View.AddVisibleFigure(optionTextFigure, 5);

                    CreateFigureOnLayerAction cfolaction_0 = new CreateFigureOnLayerAction(optionTextFigure, partlayer, m_design.Presentor.SelectionService);
                    actions.Add(cfolaction_0);

                    OneToOneRelation ooRelation_1 = new OneToOneRelation(optionTextFigure.UniqueName)
                    {
                        ParentRelationId = m_msla.Id
                    };
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, ooRelation_1));
                    ooRelation.AddAnnotation(optionTextFigure.UniqueName);
                }

                // Running total of sub-material text heights, used to stack each new line after
                // the ones before it.
                double annoTextHeight = 0;

                //SubMaterials
                foreach (string subName in m_msla.SubMaterials)
                {
                    TextFigure subTextF = AnnoTextCreator.SubPartNumber(m_design,
                   new PointD(0f, 0f),
                   subName);
                    // Each sub text is left-aligned with the part number, and its top is set to
                    // the part number's Bottom minus the heights so far. With heights 3 and 4, the
                    // tops land at Bottom, Bottom-3 and Bottom-7.
                    Vector2D vrot = new Vector2D(annoTextF.FitBox.Left - subTextF.FitBox.Left,
                        annoTextF.FitBox.Bottom - (subTextF.FitBox.Top + annoTextHeight));
                    subTextF.Move(vrot);
                    
                    m_design.Presentor.View.AddVisibleFigure(subTextF, 5);

                    CreateFigureOnLayerAction cfolaction_2 = new CreateFigureOnLayerAction(subTextF, partlayer, m_design.Presentor.SelectionService);
                    actions.Add(cfolaction_2);

                    OneToOneRelation ooRelation_2 = new OneToOneRelation(subTextF.UniqueName)
                    {
                        ParentRelationId = m_msla.Id
                    };
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, ooRelation_2));
                    ooRelation.AddAnnotation(subTextF.UniqueName);
                    annoTextHeight += subTextF.Height;
                }
                                
                return actions;
            }
        }

        /// <summary>
        /// For each reference segment, queues a child assignment and a fixing that records the
        /// child on that Segment.
        /// </summary>
        private void AddChildAssignments(List<GuiLabs.Undo.AbstractAction> executionItems)
        {
            foreach (string id in this.m_msla.ReferenceSegments)
            {
                // Every child gets the same parent Id and category, so one segment gets exactly
                // one child.
                ChildMultiSegmentLocationAssignment child = CreateChildAssignment(m_msla.Id, m_msla.Category);

                // Categories with no child type give null, and that segment then gets no child and
                // no fixing.
                if (child != null)
                {
                    executionItems.Add(new CreatePartAssignmentAction(m_design, child));

                    // The segment is looked up by the stored id at read time, and the fixing
                    // carries the child's Id and Category.
                    var segment = m_design.Document.Topologies.FindItem<Segment>(id);
                    var addSegmentLocation = new AddFixingOnTopologyAction(segment, new AssignmentInfo(child.Id, child.Category));
                    executionItems.Add(addSegmentLocation);
                }
            }
        }

        /// <summary>
        /// Maps the part category to a child assignment class; only the two listed values are
        /// supported and any other returns null.
        /// </summary>
        private ChildMultiSegmentLocationAssignment CreateChildAssignment(string parentAssignmentId, int partType)
        {
            switch (partType)
            {
                case -9985:
                    return new ChildGrommetAssignment(parentAssignmentId);

                case -9979:
                    return new ChildProtectionAssignment(parentAssignmentId);
            }

            return null;
        }
    }
}
