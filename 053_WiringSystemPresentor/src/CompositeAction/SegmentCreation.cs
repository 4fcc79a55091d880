/*
 * Turns a request to connect two topology nodes into an ordered list of undoable actions: create
 * the Segment model, attach it to both nodes, place a renamed copy of the drawn figure on the
 * segment layer, then add text annotations for the segment's properties. Each annotation text is
 * placed against one straight line taken from the drawn figure. Each text is linked by a
 * one-to-one relation to its parent, which is either the segment or the segment's virtual-length
 * text. FBD designs read PartProperties and the layout info, while other designs read Properties.
 * SegmentCreationInfo carries the nodes, an optional existing segment, the figure and the end
 * points into this class.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using WiringSystem.Presentor.Controller.CompositeAction;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// segment creation
    /// </summary>
    public class SegmentCreation : CompositeAction
    {
        /// <summary>
        /// Holds the two nodes, the optional prebuilt segment and the figure; it is read on every
        /// ExecutionItems access.
        /// </summary>
        readonly SegmentCreationInfo m_creationInfo;
        /// <summary>
        /// Set only by the four-argument constructor; the FBD branches read its Color and BaseTape,
        /// so FBD designs need that constructor.
        /// </summary>
        readonly LayoutUIInfo m_layoutuiInfo;
        FBDTubeCreationInfo m_ftc;

        /// <summary>
        /// Leaves the layout info unset, so this constructor suits only the non-FBD path.
        /// </summary>
        public SegmentCreation(IHarnessDesign design, SegmentCreationInfo sci)
            : base(design)
        {
            m_creationInfo = sci;
        }

        public SegmentCreation(IHarnessDesign design, SegmentCreationInfo sci, LayoutUIInfo layoutuiInfo, FBDTubeCreationInfo ftc)
            : base(design)
        {
            m_creationInfo = sci;
            m_layoutuiInfo = layoutuiInfo;
            m_ftc = ftc;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> retList = new List<AbstractAction>();


                WiringSystem.Model.Topology.Node fromNode = m_creationInfo.FromNode;
                WiringSystem.Model.Topology.Node toNode = m_creationInfo.ToNode;

                Debug.Assert(fromNode != null);
                Debug.Assert(toNode != null);

                WiringSystem.Model.Topology.Segment segment = m_creationInfo.Segment; ;
                // When no segment was supplied a new one is made here, so each read of
                // ExecutionItems builds a different segment along with its own action list.
                if (m_creationInfo.Segment == null)
                {
                    segment = new WiringSystem.Model.Topology.Segment();
                }

                // Node ids are written onto the segment before the create action is queued, so the
                // model added to the document already knows its ends.
                segment.StartNodeId = fromNode.Id;
                segment.EndNodeId = toNode.Id;
                retList.Add(new CreateTopologyModelAction(m_design, segment));

                // Each node gets an attach record naming the segment and which end touches it:
                // Start for the from-node and End for the to-node.
                retList.Add(new AddPointConnectionOnNodeAction(fromNode, new WiringSystem.Model.Topology.SegmentAttachInfo(segment.Id, WiringSystem.Model.Topology.Position.Start)));
                retList.Add(new AddPointConnectionOnNodeAction(toNode, new WiringSystem.Model.Topology.SegmentAttachInfo(segment.Id, WiringSystem.Model.Topology.Position.End)));


                // create segment figure 
                IFigure figure = m_creationInfo.Figure.Copy();
                // The copy, not the caller's figure, takes the segment id as its unique name, so
                // the figure and the model share the id that the annotation relations below use as
                // parent.
                figure.UniqueName = segment.Id;
                // Turns the figure's current stroke color and thickness into an explicit pen
                // style.
                figure.SetStrokeStyle(new PenStyle { Color = figure.StrokeColor, Width = figure.StrokeThickness});
                figure.Category = (int)FigureCategory.Segment;
                // The copy is added to the view right away, outside the action list; the
                // CreateFigureOnLayerAction below is the undoable step.
                m_design.Presentor.View.AddVisibleFigure(figure,(int)HarnessLayerType.Segment);
                ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
                CreateFigureOnLayerAction command = new CreateFigureOnLayerAction(figure, layer,  m_design.Presentor.SelectionService);
                retList.Add(command);

                int numOfProperties = 0;

                // The design category string is compared with the FBD enum name to choose which
                // property list and which layout to use.
                if (m_design.Category == WiringSystem.Model.DesignCategory.FBD.ToString())
                {
                    numOfProperties = segment.PartProperties.Count;
                    List<AbstractAction> numOfProperyFigures = CreateFBDSegmentProperyFigures(numOfProperties, segment);
                    retList.AddRange(numOfProperyFigures);
                }
                else
                {
                    numOfProperties = segment.Properties.Count;
                    List<AbstractAction> numOfProperyFigures = CreateSegmentProperyFigures(numOfProperties, segment);
                    retList.AddRange(numOfProperyFigures);
                }

                return retList;
            }
        }


         /// <summary>
         /// Adds, for each segment property, a virtual-length text and up to four side texts,
         /// stacking the rows from y = 1. Side texts are placed using radius, the larger
         /// half-extent of the virtual-length text's bound box: with half-width 4 and half-height
         /// 1.5 the radius is 4, so material sits at x = -6 and method at x = 6. The option
         /// expression and movement length sit at radius plus the method text's half-width plus
         /// 2.2, and the option row has its y increased by 6.
         /// </summary>
         public List<AbstractAction> CreateSegmentProperyFigures(int numOfProperties, WiringSystem.Model.Topology.Segment segment)
         {
             List<AbstractAction> retList = new List<AbstractAction>();
             ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
             const double initY = 1.0;
             double topLineY = initY;
             // All texts of this segment are positioned against one line segment taken from the
             // drawn figure; see GetLineSegment.
             var f = GetLineSegment(m_creationInfo.Figure);
             for (int i = 0; i < numOfProperties; ++i)
             {
                 WiringSystem.Model.Topology.SegmentProperty propy = segment.Properties[i];
                 // The format "0" rounds to a whole number, so a virtual length of 123.6 is shown
                 // as 124.
                 var creator = new SegmentOnTextCreator(m_design, f, propy.VirtualLength.Value.Component.ToString("0"),
                                                        HarnessTags.VirtualLength,
                                                        new PointD(0, topLineY));
                 TextFigure figure = creator.Create(HarnessTags.VirtualLength);
                 var rect = FigureItemUtil.GetTextBoundBox(figure, m_design.Presentor.View.ViewHandler);
                 var radius = rect.HalfWidth > rect.HalfHeight ? rect.HalfWidth : rect.HalfHeight;

                 if (m_design.Category == WiringSystem.Model.DesignCategory.FBD.ToString())
                     figure.FillColor = m_layoutuiInfo.Color;

                 //virtual length
                 if (null != figure)
                 {
                     // Storing the text's name in AnnotationId links the property value to the
                     // figure that displays it.
                     propy.VirtualLength.AnnotationId = figure.UniqueName;
                     // The virtual-length text is parented to the segment id; the other texts in
                     // this row are parented to this text instead.
                     AddTextConcernExecutionItems(retList, segment.Id, figure);

                     WiringSystem.Model.Foundation.Method Method = propy.TappingMethod;
                     // Stays 0 unless a method text is made, so the option and movement-length
                     // texts move right only when a method is shown.
                     double textHalfWidth = 0;

                     #region Material
                     WiringSystem.Model.Foundation.Material Material = propy.TappingMaterial;
                     // Material and method texts are created only for non-empty names.
                     if (!string.IsNullOrEmpty(Material.Name))
                     {
                         var tappingMaterialPoint = new PointD(-(radius + 2), topLineY);
                         var matCreator = new SegmentOnTextCreator(m_design, f, Material.Name,
                                                                   HarnessTags.TappingMaterial,
                                                                   tappingMaterialPoint);
                         TextFigure matFigure = matCreator.Create(HarnessTags.TappingMaterial);
                         Material.Name = Material.Name;
                         Material.AnnotationId = matFigure.UniqueName;
                         matFigure.FillColor = Color.Magenta;

                         AddTextConcernExecutionItems(retList, figure.UniqueName, matFigure);
                     }
                     #endregion

                     #region Method
                     if (!string.IsNullOrEmpty(Method.Name))
                     {
                         var tappingMethodPoint = new PointD(radius + 2, topLineY);
                         var methodCreator = new SegmentOnTextCreator(m_design, f, Method.Name,
                                                                      HarnessTags.TappingMethod,
                                                                      tappingMethodPoint);
                         TextFigure methodFigure = methodCreator.Create(HarnessTags.TappingMethod);
                         Method.AnnotationId = methodFigure.UniqueName;
                         methodFigure.FillColor = Color.Magenta;

                         AddTextConcernExecutionItems(retList, figure.UniqueName, methodFigure);
                         // The method text's half-width, taken from its creator, pushes the texts
                         // placed after it clear of it.
                         textHalfWidth = methodCreator.TextBoundary.HalfWidth;
                     }
                     #endregion

                     #region option expression
                     WiringSystem.Model.Foundation.OptionExpression optionExpr = propy.OptionExpression;
                     if (!string.IsNullOrEmpty(optionExpr.Content))
                     {
                         var exprPoint = new PointD(radius + textHalfWidth + 2.2, topLineY + 6);
                         var optionCreator = new SegmentOnTextCreator(m_design, f, optionExpr.Content,
                                                                      HarnessTags.OptionExpression, exprPoint);
                         TextFigure optExprFigure = optionCreator.Create(HarnessTags.OptionExpression);
                         optionExpr.AnnotationId = optExprFigure.UniqueName;
                         optExprFigure.FillColor = Color.Yellow;
                         // Option texts are resized to 1.2 times the node radius, then their bound
                         // boxes are recomputed for that height.
                         optExprFigure.Height = AppHelper.GetNodeRadius(m_design) * 1.2f;
                         var boundBox = FigureItemUtil.GetTextBoundBox(optExprFigure, m_design.Presentor.View.ViewHandler);
                         optExprFigure.SetBoundBoxes(boundBox);

                         AddTextConcernExecutionItems(retList, figure.UniqueName, optExprFigure);
                     }
                     #endregion

                     #region movement length
                     WiringSystem.Model.Foundation.HarnessLength movementLen = propy.AdditionalWidth;
                     double len = movementLen.Value.Component;
                     // A zero adjustment produces no text.
                     if (len != 0)
                     {
                         // Positive values get an explicit sign: 5 becomes "+5", while -3 keeps
                         // its own minus sign as "-3".
                         string lenString = len > 0 ? ("+" + len) : len.ToString();
                         var movementLenPoint = new PointD(radius + textHalfWidth + 2.2, topLineY);
                         var movementLenCreator = new SegmentOnTextCreator(m_design, f, lenString,
                                                                           HarnessTags.AdjLength, movementLenPoint);
                         var movementLenFigure = movementLenCreator.Create(HarnessTags.AdjLength);
                         movementLen.AnnotationId = movementLenFigure.UniqueName;
                         movementLenFigure.FillColor = Color.OrangeRed;
                         // Same height rule as the option text: 1.2 times the node radius, with
                         // the bound box recomputed afterwards.
                         movementLenFigure.Height = AppHelper.GetNodeRadius(m_design) * 1.2f;
                         var boundBox = FigureItemUtil.GetTextBoundBox(movementLenFigure, m_design.Presentor.View.ViewHandler);
                         movementLenFigure.SetBoundBoxes(boundBox);

                         AddTextConcernExecutionItems(retList, figure.UniqueName, movementLenFigure);
                     }
                     #endregion
                 }
                 // Rows are spaced by 90% of the virtual-length text height; for example, a height
                 // of 3 increases the next row's y by 2.7.
                 topLineY += figure.Height * 0.9;
             }

             return retList;
         }


         /// <summary>
         /// FBD variant: only the first part property is annotated, with its virtual length plus an
         /// optional base-tape suffix and its option expression; later indices only advance
         /// topLineY. Rows start at y = 2.
         /// </summary>
         public List<AbstractAction> CreateFBDSegmentProperyFigures(int numOfProperties, WiringSystem.Model.Topology.Segment segment)
         {
             List<AbstractAction> retList = new List<AbstractAction>();
             string baseTape = "";
             const double initY = 2.0;
             double topLineY = initY;
             var f = GetLineSegment(m_creationInfo.Figure);
             TextFigure figure = new TextFigure();

             for (int i = 0; i < numOfProperties; ++i)
             {
                 if (i == 0)
                 {
                     // A base tape other than empty or "NONE" is appended with a hyphen, so a
                     // length of 120.4 and base tape T1 give "120-T1".
                     if (!string.IsNullOrEmpty(m_layoutuiInfo.BaseTape))
                     {
                         if (!m_layoutuiInfo.BaseTape.Equals("NONE"))
                             baseTape = "-" + m_layoutuiInfo.BaseTape;
                     }

                     WiringSystem.Model.Topology.PartProperty propy = segment.PartProperties[0];
                     var creator = new SegmentOnTextCreator(m_design, f, propy.VirtualLength.Value.Component.ToString("0") + baseTape,
                                                            HarnessTags.VirtualLength,
                                                            new PointD(0, topLineY));
                     figure = creator.Create(HarnessTags.VirtualLength);
                     var rect = FigureItemUtil.GetTextBoundBox(figure, m_design.Presentor.View.ViewHandler);
                     var radius = rect.HalfWidth > rect.HalfHeight ? rect.HalfWidth : rect.HalfHeight;

                     // The virtual-length text takes its fill color from the layout info.
                     figure.FillColor = m_layoutuiInfo.Color;

                     //virtual length
                     propy.VirtualLength.AnnotationId = figure.UniqueName;
                     AddTextConcernExecutionItems(retList, segment.Id, figure);

                     #region option expression
                     WiringSystem.Model.Foundation.OptionExpression optionExpr = propy.OptionExpression;
                     if (!string.IsNullOrEmpty(optionExpr.Content))
                     {
                         // With no material or method texts in this layout, the option expression
                         // sits 2.2 beyond radius, with y increased by 6.
                         var exprPoint = new PointD(radius + 2.2, topLineY + 6);
                         var optionCreator = new SegmentOnTextCreator(m_design, f, optionExpr.Content,
                                                                      HarnessTags.OptionExpression, exprPoint);
                         TextFigure optExprFigure = optionCreator.Create(HarnessTags.OptionExpression);
                         optionExpr.AnnotationId = optExprFigure.UniqueName;
                         optExprFigure.FillColor = Color.Yellow;
                         optExprFigure.Height = AppHelper.GetNodeRadius(m_design) * 1.2f;
                         var boundBox = FigureItemUtil.GetTextBoundBox(optExprFigure, m_design.Presentor.View.ViewHandler);
                         optExprFigure.SetBoundBoxes(boundBox);

                         AddTextConcernExecutionItems(retList, figure.UniqueName, optExprFigure);
                     }
                     #endregion
                 }
                 topLineY += figure.Height * 0.9;
             }

             return retList;
         }


         /// <summary>
         /// Shared by both layouts: shows the text at once on the view's annotation layer, queues
         /// its undoable creation on that layer, and queues a one-to-one relation from the text's
         /// unique name to parentsID.
         /// </summary>
         public void AddTextConcernExecutionItems(List<AbstractAction> actions, String parentsID, IFigure txtFigure)
         {
             m_design.Presentor.View.AddVisibleFigure(txtFigure, (int)HarnessLayerType.Annotation);

             var annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
             actions.Add(new CreateFigureOnLayerAction(txtFigure, annoLayer,
                                                       m_design.Presentor.SelectionService)); //add text figure to loader.

             //add text - props/node relation

             var relation = new OneToOneRelation(txtFigure.UniqueName, parentsID, "");
             actions.Add(new Lemonade.Core.Action.CreateOneToOneRelation(m_design.RelationContainer, relation));
         }


         /// <summary>
         /// Picks the straight line that texts are placed against. A figure that is already a line
         /// is returned as it is. For a polyline, or the base polyline of a rich polyline, it takes
         /// the middle edge when there are at least four points, and otherwise the first edge.
         /// </summary>
         public ILineSegment GetLineSegment(IFigure f)
         {
             ILineSegment seg = f as ILineSegment;
             if (seg != null)
                 return seg;

             PolylineFigure pf = f as PolylineFigure;
             IPolyPoint polyPoint = null;
             if (null != pf)
             {
                 polyPoint = pf;
             }

             // Checked after PolylineFigure, so a figure that matches both casts uses the rich
             // polyline's base polyline.
             RichPolylineFigure rp = f as RichPolylineFigure;
             if (null != rp)
             {
                 polyPoint = rp.BasePolyline;
             }

             if (null != polyPoint)
             {
                 int numOfPoint = polyPoint.NumOfPoints;
                 int endIndex = numOfPoint - 1;
                 int fIndex = 0;
                 int eIndex = 1;
                 // endIndex is the last point index. With 5 points endIndex is 4 and half is 2, so
                 // points 2 and 3 are used. With 4 points the result is points 1 and 2, the middle
                 // of three edges. With 2 or 3 points it stays points 0 and 1.
                 if (endIndex >= 3)
                 {
                     int half = endIndex / 2;
                     fIndex = half;
                     eIndex = half + 1;
                 }
                 return new LineSegment(polyPoint.GetPointX(fIndex), polyPoint.GetPointY(fIndex),
                                        polyPoint.GetPointX(eIndex), polyPoint.GetPointY(eIndex));
             }

             // Reached only when neither a line nor a polyline was found; the same cast failed at
             // the top, so the result here is null.
             return f as ILineSegment;
         }
    }

    /// <summary>
    /// Carries what SegmentCreation needs: the two end nodes, an optional existing segment, the
    /// drawn figure and optional end points.
    /// </summary>
    public class SegmentCreationInfo
    {
        public SegmentCreationInfo(WiringSystem.Model.Topology.Node fromNode, WiringSystem.Model.Topology.Node toNode, WiringSystem.Model.Topology.Segment segment, IFigure figure)
        {
            FromNode = fromNode;
            ToNode = toNode;
            Segment = segment;
            Figure = figure;
        }

        /// <summary>
        /// Only the point of each pair is kept; the figure in the pair is not stored.
        /// </summary>
        public SegmentCreationInfo(WiringSystem.Model.Topology.Node fromNode, WiringSystem.Model.Topology.Node toNode, WiringSystem.Model.Topology.Segment segment, IFigure figure, Lemonade.Pair<PointD, IFigure> from, Lemonade.Pair<PointD, IFigure> to)
        {
            FromNode = fromNode;
            ToNode = toNode;
            Segment = segment;
            Figure = figure;
            FPoint = from.FirstItem;
            TPoint = to.FirstItem;
        }

        public SegmentCreationInfo(WiringSystem.Model.Topology.Node fromNode, WiringSystem.Model.Topology.Node toNode, WiringSystem.Model.Topology.Segment segment, IFigure figure, PointD from, PointD to)
        {
            FromNode = fromNode;
            ToNode = toNode;
            Segment = segment;
            Figure = figure;
            FPoint = from;
            TPoint = to;
        }
        /// <summary>
        /// Leaves every member null; FromNode, ToNode and Figure must be set before SegmentCreation
        /// reads them, because it asserts the nodes and calls Copy on the figure.
        /// </summary>
        public SegmentCreationInfo()
            : this(null, null, null, null)
        {
        }

        public WiringSystem.Model.Topology.Node FromNode { get; set; }

        public WiringSystem.Model.Topology.Node ToNode { get; set; }

        public IFigure Figure { get; set; }

        public WiringSystem.Model.Topology.Segment Segment { get; set; }

        public PointD FPoint { get; set; }

        public PointD TPoint { get; set; }
    }
}
