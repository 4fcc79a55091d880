/*
 * Helpers that connect a harness design to its CAD figure layers and turn figure geometry into
 * values that editing code needs. Layer lookups, grid-scaled radii and snapping all read the
 * design's sheet grid step. Owner-figure lookups search the Node, Segment and Others layers by
 * unique name. The factory methods build annotation text figures sized from that grid step. The
 * geometry helpers go through GetPolyPoint so that straight lines, polylines and rich polylines
 * are handled alike. The reference-segment routines walk a compound figure recursively and count
 * how many times its outline edges cross each segment figure's edges.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Core;
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WiringSystem.Model;
using MongoDB.Bson;
// using WiringSystem.Model.Authentications; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.Electronics; (no file declares this namespace)
// using WiringSystem.Model.Electronics.WiringInformation; (no file declares this namespace)
// using WiringSystem.Model.Geometry; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using DevExpress.XtraBars;
using System.Linq;
using ItemCategory = WiringSystem.Model.ItemCategory;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// Stateless apart from one lazily filled category map. Most methods are extension methods on
    /// IHarnessDesign or IFigure, so callers can chain them from a design or a figure.
    /// </summary>
    public static class AppHelper
    {
        /// <summary>
        /// Fraction of the grid X step used as the node radius. For example, a grid step of 100
        /// gives a radius of 15.
        /// </summary>
        private const double NODE_SCALE = 0.15;
        /// <summary>
        /// Fraction of the grid X step used as the option tape offset. A grid step of 100 gives an
        /// offset of 20.
        /// </summary>
        private const double OPTION_TAPE_SCALE = 0.2;
        /// <summary>
        /// Filled on the first IsPrimitiveFigure call with every FigureCategory value, each mapped
        /// to itself, and reused after that.
        /// </summary>
        private static Dictionary<int, int> m_primitiveTypeMap;

        #region Convenient methods

        public static ILayer GetLayer(this IHarnessDesign design, HarnessLayerType category)
        {
            // Layers are named after the HarnessLayerType enum names, so the enum value's ToString
            // is the lookup key.
            return design.Presentor.FigureContainer.GetLayer(category.ToString());
        }

        public static double GetNodeRadius(this IHarnessDesign design)
        {
            Debug.Assert(design != null);
            // Scales with the grid, so nodes keep the same size relative to the sheet grid when
            // the grid step changes.
            return design.SheetInformation.GridStepX * NODE_SCALE;
        }

        public static double GetOptionTapeOffset(IHarnessDesign design)
        {
            Debug.Assert(design != null);
            // Uses the same grid X step as GetNodeRadius, so the offset and the node radius stay
            // in the fixed ratio 0.2 to 0.15.
            return design.SheetInformation.GridStepX * OPTION_TAPE_SCALE;
        }

        public static bool Selected(ISelectionService svc, string figureId)
        {
            // A figure counts as selected when its unique id is a key in the selection service's
            // figure map.
            return svc.SelectionFigures.ContainsKey(figureId);
        }

        public static bool NotSelected(this ISelectionService svc, string figureId)
        {
            return !Selected(svc, figureId);
        }

        #endregion Convenient methods

        /// <summary>
        /// Maps a figure's numeric category to the layer that holds it. Node, Segment and
        /// Annotation map to their own layers, and every other category falls into Others.
        /// </summary>
        public static HarnessLayerType GetLayerCategory(IFigure harnessFigure)
        {
            ItemCategory itemCategory = (ItemCategory)harnessFigure.Category;

            if (itemCategory == ItemCategory.Node)
            {
                return HarnessLayerType.Node;
            }
            else if (itemCategory == ItemCategory.Segment)
            {
                return HarnessLayerType.Segment;
            }
            else if (itemCategory == ItemCategory.Annotation)
            {
                return HarnessLayerType.Annotation;
            }
            else
            {
                return HarnessLayerType.Others;
            }
        }


        /// <summary>
        /// Converts a mouse position to CAD coordinates with no snapping. SetSnapPoint does the
        /// same conversion but passes the grid steps.
        /// </summary>
        public static void SetPoint(IHarnessDesign design, Point mouseLocation, ref PointD point)
        {
            ViewUtil.ConvertToCadCoord(design.Presentor.View, mouseLocation, ref point);
        }

        /// <summary>
        /// Passing the sheet's X and Y grid steps lets ConvertToCadCoord snap the converted point
        /// onto the grid. X and Y can snap to different steps.
        /// </summary>
        public static void SetSnapPoint(IHarnessDesign design, Point mouseLocation, ref PointD point)
        {
            double gridStepX = design.SheetInformation.GridStepX;
            double gridStepY = design.SheetInformation.GridStepY;
            ViewUtil.ConvertToCadCoord(design.Presentor.View, mouseLocation, ref point, gridStepX, gridStepY);
        }

        /// <summary>
        /// Snaps a point that is already in CAD coordinates. The X and Y grid steps are packed into
        /// one PointD for SnapToGrid.
        /// </summary>
        public static PointD GetSnapPoint(IHarnessDesign design, PointD cadLocation)
        {
            double gridStepX = design.SheetInformation.GridStepX;
            double gridStepY = design.SheetInformation.GridStepY;
            PointD snapPoint = GeometryUtil.SnapToGrid(cadLocation, new PointD(gridStepX, gridStepY));
            return snapPoint;
        }

        /// <summary>
        /// Returns an empty string when there is no design, no view, or a view that is not a
        /// WinForms Control. Otherwise it returns the control's window handle as text, and reading
        /// Handle creates the handle if the control does not have one yet.
        /// </summary>
        public static string GetViewHandleId(IHarnessDesign design)
        {
            if (design == null)
                return "";
            if (design.Presentor.View == null)
                return "";
            var control = design.Presentor.View as Control;
            if (control == null)
                return "";
            else
                return control.Handle.ToString();
        }

        /// <summary>
        /// The node layer is searched first, so an id found in both layers resolves to the node
        /// figure. Returns null when neither layer holds the id.
        /// </summary>
        public static IFigure GetOwnerTopologyFigure(this IHarnessDesign design, string connectionId)
        {
            //nodeFigure
            ILayer nodeLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            IFigure ownerFigure = nodeLayer.FindFigure(connectionId);
            if (ownerFigure == null)
            {
                //segmentFigure
                ILayer segmentLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
                ownerFigure = segmentLayer.FindFigure(connectionId);
            }
            return ownerFigure;
        }

        /// <summary>
        /// The direct lookup in the Others layer is done first. For the StripSplitJoint category,
        /// the children of each StripSplitJointSet compound figure are searched for the id, and a
        /// match there is returned instead of the direct result.
        /// </summary>
        public static IFigure GetOwnerAssociatedPartFigure(IHarnessDesign design, string connectionId, int category = (int)FigureCategory.None)
        {
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            IFigure ownerFigure = layer.FindFigure(connectionId);

            if (category == (int)FigureCategory.StripSplitJoint)
            {
                foreach (IFigure fig in layer.Figures)
                {
                    // Only compound set figures are searched; other figures in the layer are
                    // skipped before the cast.
                    if (fig.Category != (int)FigureCategory.StripSplitJointSet)
                        continue;

                    CompoundFigure sjFig = fig as CompoundFigure;
                    if (sjFig == null)
                        continue;

                    if (sjFig.Figures == null)
                        continue;

                    foreach (IFigure tempFig in sjFig.Figures)
                    {
                        if (tempFig.UniqueName == connectionId)
                            return tempFig;
                    }
                }
            }

            return ownerFigure;
        }


        /// <summary>
        /// Decides by the generic type's simple name. Only a type named "Node" gives the Node
        /// category, and any other TopologyItem subtype gives Segment.
        /// </summary>
        public static int GetTopologyType<T>() where T : TopologyItem
        {
            Type t = typeof(T);
            if (t.Name.Equals("Node"))
            {
                return (int)ItemCategory.Node;
            }
            return (int)ItemCategory.Segment;
        }

        /// <summary>
        /// Angle of the line from its start point to its end point, folded so the result lies in
        /// [0, 90] or (270, 360). The 0.0001 margins absorb floating-point noise at the quadrant
        /// limits.
        /// </summary>
        public static double GetRotationAngleOnSegment(ILineSegment lineSegment)
        {
            double x1 = lineSegment.X1;
            double y1 = lineSegment.Y1;
            double x2 = lineSegment.X2;
            double y2 = lineSegment.Y2;

            double distance = GeometryUtil.GetDistance(x1, y1, x2, y2);
            double angle = GeometryUtil.GetCircularRotateAngle(x1, y1, distance, x2, y2);

            // A second-quadrant angle is turned half a circle and wrapped. For example, 135
            // becomes 315, and 180 becomes 360, which wraps to 0. A third-quadrant angle such as
            // 200 becomes 20.
            if (angle > 90.0001 && angle < 180.0001)
            {
                double refAngle = angle + 180.0d;

                if (refAngle + .0001 > 360)
                    return refAngle - 360;
                else
                    return angle + 180.0d;
            }
            else if (angle > 180.0001 && angle < 270.0001) // 리버스
                return angle - 180;
            else
                return angle;
        }

        /// <summary>
        /// Returns null for null or empty text, so callers must check before adding the figure to a
        /// layer.
        /// </summary>
        public static TextFigure CreateOptionFigure(IHarnessDesign design, PointD inPt, string optionText)
        {
            if (!string.IsNullOrEmpty(optionText))
            {
                TextFigure optFig = AnnoTextCreator.Option(design, inPt, optionText);
                return optFig;
            }
            return null;
        }

        /// <summary>
        /// Only an FBD design with a non-empty type gets the restyling. Grommet and Protector turn
        /// blue, but any non-empty type gets the larger height and the font change.
        /// </summary>
        public static TextFigure CreatePartNumberFigure(IHarnessDesign design, PointD inPt, string partNumberText, string type)
        {
            if (!string.IsNullOrEmpty(partNumberText))
            {
                TextFigure pnFig = AnnoTextCreator.PartNumber(design, inPt, partNumberText);
                if (design.Category == "FBD")
                {
                    if (!string.IsNullOrEmpty(type))
                    {
                        if (type == "Grommet")
                        {
                            pnFig.FillColor = System.Drawing.Color.DodgerBlue;
                        }
                        else if (type == "Protector")
                        {
                            pnFig.FillColor = System.Drawing.Color.DodgerBlue;
                        }
                        // Height 0.56 of the grid step, for example 56 on a 100 grid.
                        // SetBoundBoxes then recomputes the bounds for the new size.
                        pnFig.Height = design.SheetInformation.GridStepX * 0.56;
                        pnFig.FontFamilyName = "굴림체";
                        pnFig.SetBoundBoxes();
                    }
                }
                return pnFig;
            }
            return null;
        }

        /// <summary>
        /// Builds the text directly at 0.35 of the grid step and tags it as a part number. FBD
        /// designs with a type get the 0.56 height as in CreatePartNumberFigure, and all other
        /// designs get green fill.
        /// </summary>
        public static TextFigure CreateDescriptionFigure(IHarnessDesign design, PointD inPt, string DescriptionText, string type)
        {
            if (!string.IsNullOrEmpty(DescriptionText))
            {
                double desFigHeight = design.SheetInformation.GridStepX * 0.35;
                TextFigure desFig = new TextFigure(DescriptionText, "굴림체", inPt, desFigHeight)
                {
                    Category = (int)FigureCategory.Annotation,
                    Tag = HarnessTags.PartNumber
                };
                if (design.Category == "FBD")
                {
                    if (!string.IsNullOrEmpty(type))
                    {
                        if (type == "Grommet")
                        {
                            desFig.FillColor = System.Drawing.Color.DodgerBlue;
                        }
                        else if (type == "Protector")
                        {
                            desFig.FillColor = System.Drawing.Color.DodgerBlue;
                        }
                        desFig.Height = design.SheetInformation.GridStepX * 0.56;
                        desFig.SetBoundBoxes();
                    }
                }
                else
                {
                    desFig.FillColor = System.Drawing.Color.Green;
                }
                desFig.Category = (int)FigureCategory.Annotation;
                // Bounds are measured through the view's handler, so the design must have a live
                // view when this runs. The measured box is applied first and SetBoundBoxes is then
                // called again with no argument.
                Rectangle2D bouningRect = FigureItemUtil.GetTextBoundBox(desFig, design.Presentor.View.ViewHandler);
                desFig.SetBoundBoxes(bouningRect);
                desFig.SetBoundBoxes();
                return desFig;
            }
            return null;
        }

        /// <summary>
        /// Same 0.35-of-grid text as the description, filled fuchsia and tagged as a part number.
        /// The bounds are measured from the view before the fill is set.
        /// </summary>
        public static TextFigure CreateSubPartNumberFigure(IHarnessDesign design, PointD inPt, string subpartNumberText)
        {
            if (!string.IsNullOrEmpty(subpartNumberText))
            {
                double pnFigHeight = design.SheetInformation.GridStepX * 0.35;
                TextFigure tmpFig = new TextFigure(subpartNumberText, "굴림체", inPt, pnFigHeight) { Category = (int)FigureCategory.Annotation, Tag = HarnessTags.PartNumber };
                TextFigure pnFig = tmpFig;
                Rectangle2D bouningRect = FigureItemUtil.GetTextBoundBox(pnFig, design.Presentor.View.ViewHandler);
                pnFig.SetBoundBoxes(bouningRect);
                pnFig.FillColor = Color.Fuchsia;
                pnFig.Category = (int)FigureCategory.Annotation;
                return pnFig;
            }

            return null;
        }

        /// <summary>
        /// Like the sub part number figure but tagged OilInternalNumber, with the fill set before
        /// the bounds are measured.
        /// </summary>
        public static TextFigure CreateOilPartNumberFigure(IHarnessDesign design, PointD inPt, string oilpartNumberText)
        {
            if (!string.IsNullOrEmpty(oilpartNumberText))
            {
                double pnFigHeight = design.SheetInformation.GridStepX * 0.35;
                TextFigure tmpFig = new TextFigure(oilpartNumberText, "굴림체", inPt, pnFigHeight) { Category = (int)FigureCategory.Annotation, Tag = HarnessTags.OilInternalNumber };
                tmpFig.FillColor = Color.Fuchsia;
                TextFigure pnFig = tmpFig;
                pnFig.Category = (int)FigureCategory.Annotation;
                Rectangle2D bouningRect = FigureItemUtil.GetTextBoundBox(pnFig, design.Presentor.View.ViewHandler);
                pnFig.SetBoundBoxes(bouningRect);
                return pnFig;
            }
            return null;
        }
        /// <summary>
        /// Quantity label: 0.35-of-grid text, orange fill, Qty tag, and bounds measured from the
        /// view.
        /// </summary>
        public static TextFigure CreateQtyFigure(IHarnessDesign design, PointD inPt, string qtyText)
        {
            if (!string.IsNullOrEmpty(qtyText))
            {
                double pnFigHeight = design.SheetInformation.GridStepX * 0.35;
                TextFigure tmpFig = new TextFigure(qtyText, "굴림체", inPt, pnFigHeight) { Category = (int)FigureCategory.Annotation, Tag = HarnessTags.Qty };
                tmpFig.FillColor = Color.Orange;
                TextFigure pnFig = tmpFig;
                pnFig.Category = (int)FigureCategory.Annotation;
                Rectangle2D bouningRect = FigureItemUtil.GetTextBoundBox(pnFig, design.Presentor.View.ViewHandler);
                pnFig.SetBoundBoxes(bouningRect);
                return pnFig;
            }
            return null;
        }

        /// <summary>
        /// True when every figure's category value is one of the FigureCategory values, and also
        /// true for an empty sequence. It builds a new value map on each call, unlike
        /// IsPrimitiveFigure, which caches its map.
        /// </summary>
        public static bool IsPrimitiveFigures(IEnumerable<IFigure> figures)
        {
            Array figureEnumArray = Enum.GetValues(typeof(FigureCategory));
            Dictionary<int, int> primitiveTypeMap = figureEnumArray.Cast<object>().ToDictionary<object, int, int>(enumType => (int)enumType, enumType => (int)enumType);

            return figures.All(figure => primitiveTypeMap.ContainsKey(figure.Category));
        }

        public static bool IsPrimitiveFigure(IFigure figure)
        {
            // Builds the cache once. Enum.GetValues lists each defined value once, so Add does not
            // meet a duplicate key unless two enum names share a value.
            if (m_primitiveTypeMap == null)
            {
                Array figureEnumArray = Enum.GetValues(typeof(FigureCategory));
                m_primitiveTypeMap = new Dictionary<int, int>();
                foreach (var item in figureEnumArray)
                {
                    m_primitiveTypeMap.Add((int)item, (int)item);
                }
            }
            if (!m_primitiveTypeMap.ContainsKey(figure.Category))
                return false;
            return true;
        }


        /// <summary>
        /// Walks up the one-to-one relations. The circuit reference's parent is returned directly
        /// when it is a strip split joint assignment; otherwise the id one level further up is
        /// returned. Returns an empty string when the circuit reference is not found.
        /// </summary>
        public static string GetCircuitReferenceParentId(IHarnessDesign design, string circuitRefId)
        {
            var cktRef = design.Document.Connectivities.FindItem<CircuitReference>(circuitRefId);
            if (cktRef == null)
                return "";
            var relationContainer = design.RelationContainer;
            var relation = relationContainer.OneToOneRelations[cktRef.Id];
            var split = design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(relation.ParentRelationId);
            if (split != null)
                return split.Id;
            // The parent was not a split joint, so its own relation is looked up and that
            // relation's parent id is the result.
            var relation2 = relationContainer.OneToOneRelations[relation.ParentRelationId];
            return relation2.ParentRelationId;
        }

        /// <summary>
        /// Linear search by figure unique name; returns true on the first match.
        /// </summary>
        public static bool ConnectorListChk(IHarnessDesign design, string parentId, IList<IFigure> connList)
        {
            foreach (var item in connList)
            {
                if (item.UniqueName.Equals(parentId))
                    return true;
            }
            return false;
        }

        public static string GetParentNodeId(IHarnessDesign design, string partAssignmentId)
        {
            var relationContainer = design.RelationContainer;
            // One hop up the relation tree: the id of the item the part assignment belongs to.
            var oneToOneRelation = relationContainer.OneToOneRelations[partAssignmentId];
            return oneToOneRelation.ParentRelationId;
        }

        /// <summary>
        /// Puts both nodes in a map and asks FindHelper for the segments related to them. The
        /// method returns true when that map is empty or holds more than two entries.
        /// </summary>
        public static bool TwoNodesAreIsolated(this IHarnessDesign design, Node srcNode, Node dstNode)
        {
            Dictionary<string, Node> endPointNodes = new Dictionary<string, Node>();
            // Dictionary.Add throws on a duplicate key, so srcNode and dstNode must have different
            // ids.
            endPointNodes.Add(srcNode.Id, srcNode);
            endPointNodes.Add(dstNode.Id, dstNode);
            var segMap = FindHelper.GetSegmentModelMapByNodeModelMap_TEST(design, endPointNodes);
            return segMap.Count == 0 || segMap.Count > 2;
        }

        private static void FindNode(IHarnessDesign design, Dictionary<string, Node> visitNodes, Node currNode, Node dstNode)
        {
            if (visitNodes.ContainsKey(dstNode.Id))
                return;

            if (currNode.Id.Equals(dstNode.Id) == true)
            {
                if (!visitNodes.ContainsKey(currNode.Id))
                    visitNodes.Add(currNode.Id, currNode);
            }
            else
            {
                if (visitNodes.ContainsKey(currNode.Id))
                    return;
                visitNodes.Add(currNode.Id, currNode);
                foreach (var attachedSeg in currNode.ConnectedSegments)
                {
                    var segModel = design.Document.Topologies.FindItem<Segment>(attachedSeg.SegmentId);
                    var startNode = design.Document.Topologies.FindItem<Node>(segModel.StartNodeId);
                    var endNode = design.Document.Topologies.FindItem<Node>(segModel.EndNodeId);
                    FindNode(design, visitNodes, startNode, dstNode);
                    FindNode(design, visitNodes, endNode, dstNode);
                }
            }
        }

        /// <summary>
        /// Counts the drawn lines of a segment figure. A plain SegmentFigure gives 1, and a
        /// RichSegmentFigure gives its offset line count, plus 1 when the base line is shown. For
        /// example, 3 offsets with a visible base line give 4. Any other figure gives -1.
        /// </summary>
        public static int GetCurrentLineType(IFigure segmentFigure)
        {
            SegmentFigure singleSegment = segmentFigure as SegmentFigure;
            if (singleSegment != null)
            {
                return 1;
            }
            RichSegmentFigure richSegment = segmentFigure as RichSegmentFigure;
            if (richSegment != null)
            {
                if (richSegment.ShowBaseLine)
                    return richSegment.OffsetLines.Count + 1;
                else
                    return richSegment.OffsetLines.Count;
            }

            return -1;
        }

        /// <summary>
        /// Returns the figure itself when it is a line. Otherwise it returns the middle edge of its
        /// point list: 5 points give indices 1 and 2, and 4 points also give 1 and 2.
        /// </summary>
        public static ILineSegment GetLineSegment(IFigure f)
        {
            ILineSegment ls = f as ILineSegment;
            if (ls != null)
                return ls;

            IPolyPoint pp = GetPolyPoint(f);
            var pointCount = pp.NumOfPoints;

            int idx1 = (pointCount / 2) - 1;
            int idx2 = (pointCount / 2); ;
            // With fewer than 2 points, pointCount / 2 - 1 is negative, so indices 0 and 1 are
            // used.
            if(idx1 < 0)
            {
                idx1 = 0;
                idx2 = 1;
            }

            PointD pnt1 = pp.GetPointAt(idx1);
            PointD pnt2 = pp.GetPointAt(idx2);

            return new LineSegment(pnt1, pnt2);
        }

        /// <summary>
        /// Finds the polyline edge nearest the segment's virtual-length text, reports its point
        /// indices through the ref arguments, and returns it as a line.
        /// </summary>
        public static ILineSegment GetLineSegmentNearVirtualLengthTxt(this IHarnessDesign d, IFigure f, Segment s, ref int pntIdx1, ref int pntIdx2)
        {
            ILineSegment ls = f as ILineSegment;
            if (ls != null)
                return ls;

            ILayer annoLayer = AppHelper.GetLayer(d, HarnessLayerType.Annotation);

            PointD pnt = new PointD(0, 0);
            // Only the first property whose virtual-length annotation exists in the annotation
            // layer is used. If none is found, the reference point stays at (0, 0).
            foreach (SegmentProperty p in s.Properties)
            {
                IFigure temp = annoLayer.FindFigure(p.VirtualLength.AnnotationId);
                if (temp == null)
                    continue;

                pnt.X = temp.FitBox.CenterX;
                pnt.Y = temp.FitBox.CenterY;

                // When the text has a hit-test outline, the midpoint of its first two outline
                // points replaces the fit-box center.
                IHitTestBoundary ht = temp as IHitTestBoundary;
                if (ht != null)
                {
                    if (ht.PathPoints != null)
                        pnt = GeometryUtil.GetCenterPoint(ht.PathPoints[0], ht.PathPoints[1]);
                }

                break;
            }

            IPolyPoint pp = GetPolyPoint(f);
            var pointCount = pp.NumOfPoints;

            double minDist = Double.MaxValue;
            PointD minPnt1 = new PointD(0, 0);
            PointD minPnt2 = new PointD(0, 0);
            // Each edge is scored by the distance from its midpoint to the reference point. With
            // the strict comparison, the earliest of equally near edges wins. The ref indices are
            // only written when an edge is picked.
            for (int i = 0; i < pointCount - 1; ++i)
            {
                PointD p1 = pp.GetPointAt(i);
                PointD p2 = pp.GetPointAt(i + 1);

                PointD temp = GeometryUtil.GetCenterPoint(p1, p2);

                double dist = GeometryUtil.GetDistance(pnt, temp);

                if (dist < minDist)
                {
                    minDist = dist;
                    minPnt1 = p1;
                    minPnt2 = p2;
                    pntIdx1 = i;
                    pntIdx2 = i + 1;
                }
            }

            return new LineSegment(minPnt1, minPnt2);
        }

        /// <summary>
        /// Same edge search as the overload above, but the text figure is passed in directly
        /// instead of being found through the segment's properties.
        /// </summary>
        public static ILineSegment GetLineSegmentNearVirtualLengthTxt(IHarnessDesign d, IFigure segFigure, IFigure txtFigure, Segment s, ref int pntIdx1, ref int pntIdx2)
        {
            ILineSegment ls = segFigure as ILineSegment;
            if (ls != null)
                return ls;

            ILayer annoLayer = AppHelper.GetLayer(d, HarnessLayerType.Annotation);

            PointD pnt = new PointD(0, 0);
            pnt.X = txtFigure.FitBox.CenterX;
            pnt.Y = txtFigure.FitBox.CenterY;

            IHitTestBoundary ht = txtFigure as IHitTestBoundary;
            if (ht != null)
            {
                if (ht.PathPoints != null)
                    pnt = GeometryUtil.GetCenterPoint(ht.PathPoints[0], ht.PathPoints[1]);
            }

            IPolyPoint pp = GetPolyPoint(segFigure);
            var pointCount = pp.NumOfPoints;

            double minDist = Double.MaxValue;
            PointD minPnt1 = new PointD(0, 0);
            PointD minPnt2 = new PointD(0, 0);
            for (int i = 0; i < pointCount - 1; ++i)
            {
                PointD p1 = pp.GetPointAt(i);
                PointD p2 = pp.GetPointAt(i + 1);

                PointD temp = GeometryUtil.GetCenterPoint(p1, p2);

                double dist = GeometryUtil.GetDistance(pnt, temp);

                if (dist < minDist)
                {
                    minDist = dist;
                    minPnt1 = p1;
                    minPnt2 = p2;
                    pntIdx1 = i;
                    pntIdx2 = i + 1;
                }
            }

            return new LineSegment(minPnt1, minPnt2);
        }

        /// <summary>
        /// Uses the first point of the first polyline child of the joint's compound figure as the
        /// anchor, and (0, 0) if it has none. It then defers to GetLineSegmentNearPoint.
        /// </summary>
        public static ILineSegment GetLineSegmentNearJointFigure(IFigure segFigure, IFigure jntFigure)
        {
            ILineSegment ls = segFigure as ILineSegment;
            if (ls != null)
                return ls;

            PointD cp = new PointD(0, 0);
            CompoundFigure jntFig = jntFigure as CompoundFigure;
            foreach (IFigure tmp in jntFig.Figures)
            {
                PolylineFigure pf = tmp as PolylineFigure;
                if (pf == null)
                    continue;

                cp = pf.GetPointAt(0);
                break;
            }

            return AppHelper.GetLineSegmentNearPoint(segFigure, cp);
        }

        public static ILineSegment GetLineSegmentNearPoint(IFigure segFigure, PointD cp)
        {
            ILineSegment ls = segFigure as ILineSegment;
            if (ls != null)
                return ls;

            // Search band around each edge, in CAD units. A point farther than 70 from an edge's
            // line is never matched to that edge directly.
            int jntRadius = 70;
            
            IPolyPoint pp = GetPolyPoint(segFigure);
            var pointCount = pp.NumOfPoints;

            // minDist tracks direct hits (point within the band and its perpendicular foot inside
            // the edge). minPrioDist and prioIndex track the fallback search on the edges' offset
            // outlines.
            double minDist = Double.MaxValue;
            double minPrioDist = Double.MaxValue;
            int prioIndex = 0;
            PointD minPnt1 = new PointD(0, 0);
            PointD minPnt2 = new PointD(0, 0);
            for (int i = 0; i < pointCount - 1; ++i)
            {
                PointD p1 = pp.GetPointAt(i);
                PointD p2 = pp.GetPointAt(i + 1);

                // Edges that pass changeNearDist replace the current best. The others are tested
                // through their offset outline in the else branch.
                double dist = GetPerpendicularDistanceJNT(p1.X, p1.Y, p2.X, p2.Y, cp.X, cp.Y);
                if (changeNearDist(dist, minDist, p1.X, p1.Y, p2.X, p2.Y, cp.X, cp.Y, jntRadius))
                {
                    minDist = dist;
                    minPnt1 = p1;
                    minPnt2 = p2;
                }
                else
                {
                    PointD[] poly = new PointD[2];
                    poly[0].X = p1.X;
                    poly[0].Y = p1.Y;
                    poly[1].X = p2.X;
                    poly[1].Y = p2.Y;
                    // Expands the single edge into an outline offset by the band width, so a point
                    // near an edge's end can still be matched against the outline's sides.
                    PointD[] offPoly = GeometryUtil.CreateOffsettedPolygon(poly, jntRadius);

                    PolylineFigure tmpPoly = new PolylineFigure(offPoly, true);
                    IPolyPoint pp1 = GetPolyPoint(tmpPoly);
                    var p1Count = pp1.NumOfPoints;

                    for (int j = 0; j < p1Count - 1; ++j)
                    {
                        // Only the pairs starting at vertices 0 and 1 are tested, paired with
                        // vertices 3 and 2 of the outline.
                        if (j != 0 && j != 1)
                            continue;

                        int next = j == 0 ? 3 : 2;
                        PointD tmpP1 = pp1.GetPointAt(j);
                        PointD tmpP2 = pp1.GetPointAt(next);

                        double tmpDist = GetPerpendicularDistanceJNT(tmpP1.X, tmpP1.Y, tmpP2.X, tmpP2.Y, cp.X, cp.Y);
                        if (changeNearDist(tmpDist, minPrioDist, tmpP1.X, tmpP1.Y, tmpP2.X, tmpP2.Y, cp.X, cp.Y, jntRadius))
                        {
                            minPrioDist = tmpDist;
                            prioIndex = i;
                        }
                    }
                }
            }

            // The fallback is used only when no edge was a direct hit. If the fallback found
            // nothing either, prioIndex is still 0 and the first edge is returned.
            if (minDist == Double.MaxValue)
            {
                minPnt1 = pp.GetPointAt(prioIndex);
                minPnt2 = pp.GetPointAt(prioIndex + 1);
            }

            return new LineSegment(minPnt1, minPnt2);
        }        

        /// <summary>
        /// For a vertical or horizontal edge, the distance is the plain coordinate difference. For
        /// example, an edge on x = 100 and a point at x = 130 give 30. When both hold (a
        /// zero-length edge), the Y difference overwrites the X one. The result is always returned
        /// as an absolute value.
        /// </summary>
        private static double GetPerpendicularDistanceJNT(double sx, double sy, double ex, double ey, double jx, double jy)
        {
            double dist = 0;
            //수평, 수직 선에서 점이 인접하지 않을 경우 대비.
            //y값 비교 일부러 제거. y비교 할 경우, 꺽인 선이 잘못 잡힐 수 있음
            if (sx == ex || sy == ey)
            {
                if (sx == ex) // 수직
                    dist = jx - sx;
                if (sy == ey) // 수평
                    dist = jy - sy;
            }
            else
            {
                dist = GeometryUtil.GetPerpendicularDistance(sx, sy, ex, ey, jx, jy);
            }


            if (dist < 0)
                return dist * -1;
            else
                return dist;
        }

        /// <summary>
        /// Accepts a new candidate only when its distance is within the offset, the foot of the
        /// perpendicular from (x, y) lies within the edge's span, and it is nearer than the old
        /// best.
        /// </summary>
        public static bool changeNearDist(double newDist, double oldDist, double sx, double sy, double ex, double ey, double x, double y, int offset)
        {
            if ((newDist > 0 && newDist > offset) || (newDist < 0 && newDist < offset))
                return false;

            // Coefficients of the line a*x + b*y + c = 0 through the start and end points.
            // Substituting either endpoint gives 0.
            double a = sy - ey;
            double b = ex - sx;
            double c = sx * ey - ex * sy;

            PointD pnt = GeometryUtil.PointPerpendicular(a, b, c, x, y);

            // b is 0 only for a vertical edge, where the X span is a single value, so the foot is
            // checked against the Y span instead.
            if (b == 0)
            {
                if (!GeometryUtil.isWithIn(sy, ey, pnt.Y))
                    return false;
            }
            else
            {
                if (!GeometryUtil.isWithIn(sx, ex, pnt.X))
                    return false;
            }

            // The first candidate that passes the band and span checks is always accepted.
            if (oldDist == Double.MaxValue)
                return true;

            double tmpNewDist = newDist > 0 ? newDist : newDist * -1;
            double tmpOldDist = oldDist > 0 ? oldDist : oldDist * -1;
            return tmpNewDist < tmpOldDist ? true : false;
        }
       

        /// <summary>
        /// Edge segIdx of the polyline, from point segIdx to point segIdx + 1. The caller must keep
        /// segIdx + 1 below the point count.
        /// </summary>
        public static ILineSegment GetLineSegment(IFigure f, int segIdx)
        {
            ILineSegment ls = f as ILineSegment;
            if (ls != null)
                return ls;

            IPolyPoint pp = GetPolyPoint(f);

            PointD pnt1 = pp.GetPointAt(segIdx);
            PointD pnt2 = pp.GetPointAt(segIdx + 1);

            return new LineSegment(pnt1, pnt2);
        }

        /// <summary>
        /// Builds a line through any two points of the figure. The indices need not be adjacent,
        /// and a line figure is returned unchanged.
        /// </summary>
        public static ILineSegment GetLineSegment(this IFigure f, int pntIdx1, int pntIdx2)
        {
            ILineSegment ls = f as ILineSegment;
            if (ls != null)
                return ls;

            IPolyPoint pp = GetPolyPoint(f);

            PointD pnt1 = pp.GetPointAt(pntIdx1);
            PointD pnt2 = pp.GetPointAt(pntIdx2);

            return new LineSegment(pnt1, pnt2);
        }

        /// <summary>
        /// Poly-point figures give all their points in order, a line gives its two endpoints, and
        /// any other figure gives an empty list.
        /// </summary>
        public static List<PointD> GetSegmentPoints(IFigure f)
        {
            IPolyPoint pp = GetPolyPoint(f);
            if (pp != null)
            {
                int pointCount = pp.NumOfPoints;
                List<PointD> points = new List<PointD>();
                for (int i = 0; i < pointCount; i++)
                {
                    points.Add(new PointD(pp.GetPointX(i), pp.GetPointY(i)));
                }

                return points;
            }

            ILineSegment ls = f as ILineSegment;
            if (ls != null)
                return new List<PointD>() { new PointD(ls.X1, ls.Y1), new PointD(ls.X2, ls.Y2) };

            return new List<PointD>();
        }

        /// <summary>
        /// Picks the edge nearest p. It also returns the length of the whole path, the length of
        /// the edges before the picked one, and the picked edge's index.
        /// </summary>
        public static ILineSegment GetClosestLineSegmentInfo(IFigure f, PointD p, out double totalLength, out double leftSideTotalLength, out int segmentIdx)
        {
            totalLength = 0;
            leftSideTotalLength = 0;
            segmentIdx = 0;

            ILineSegment ls = f as ILineSegment;
            if (ls != null)
            {
                // A line figure is a single edge, so the left-side length and the index stay 0.
                totalLength = ls.Length;
                return ls;
            }

            IPolyPoint pp = GetPolyPoint(f);
            var pointCount = pp.NumOfPoints;
            if (pointCount == 2)
            {
                LineSegment l = new LineSegment(pp.GetPointAt(0), pp.GetPointAt(1));
                totalLength = l.Length;
                return l;
            }

            double minDist = Double.MaxValue;
            int minSegIdx = -1;
            int minSegIdx2 = -1;

            int polyCount = pointCount - 1;

            List<double> eachLengthList = new List<double>();
            for (int idx = 0; idx < polyCount; ++idx)
            {
                PointD p1 = pp.GetPointAt(idx);
                PointD p2 = pp.GetPointAt(idx + 1);

                // Distance is measured to the closest point on the edge, not to its line, so p
                // beyond an edge's end is scored by the distance to that end.
                PointD closestPnt = GeometryUtil.ClosestPointOnLineSegment(p.X, p.Y, p1.X, p1.Y, p2.X, p2.Y, 1e-8);
                double dist = GeometryUtil.GetDistance(p, closestPnt);
                double eachLength = GeometryUtil.GetDistance(p1, p2);
                totalLength += eachLength;
                eachLengthList.Add(eachLength);

                if (dist < minDist)
                {
                    minDist = dist;
                    minSegIdx = idx;
                    minSegIdx2 = idx + 1;
                    segmentIdx = idx;
                }
            }

            // Example: points (0,0), (10,0), (10,10), (20,10) with p = (11,5). Edge 1 is nearest
            // at distance 1, so the total length is 30, the left-side length is 10, and segmentIdx
            // is 1.
            for (int i = 0; i < minSegIdx; ++i)
            {
                leftSideTotalLength += eachLengthList[i];
            }

            PointD pntSt = pp.GetPointAt(minSegIdx);
            PointD pntEd = pp.GetPointAt(minSegIdx2);

            return new LineSegment(pntSt, pntEd);
        }

        /// <summary>
        /// A rich polyline is not itself an IPolyPoint, so its base polyline stands in for it.
        /// Returns null for any other figure.
        /// </summary>
        public static IPolyPoint GetPolyPoint(IFigure f)
        {
            IPolyPoint pp = f as IPolyPoint;
            if (pp == null)
            {
                //RichPolyline
                RichPolylineFigure rf = f as RichPolylineFigure;
                if (rf != null)
                    pp = rf.BasePolyline;
            }

            return pp;
        }

        /// <summary>
        /// The first and last path points, taken as the segment's two node positions. A line figure
        /// gives its own endpoints.
        /// </summary>
        public static Pair<PointD, PointD> GetNodePoints(IFigure segment)
        {
            IPolyPoint pp = GetPolyPoint(segment);
            if (pp != null)
            {
                int lastIdx = pp.NumOfPoints - 1;
                return new Pair<PointD, PointD>(new PointD(pp.GetPointX(0), pp.GetPointY(0)), new PointD(pp.GetPointX(lastIdx), pp.GetPointY(lastIdx)));
            }

            ILineSegment l = GetLineSegment(segment);
            return new Pair<PointD, PointD>(new PointD(l.X1, l.Y1), new PointD(l.X2, l.Y2));
        }


        /// <summary>
        /// Compares each coordinate within 0.0001. The direction counts, so the same line with its
        /// ends swapped is not the same.
        /// </summary>
        public static bool AreSame(ILineSegment ols, ILineSegment gls)
        {
            if (GeometryUtil.AreEqual(ols.X1, gls.X1, 0.0001) &&
                GeometryUtil.AreEqual(ols.Y1, gls.Y1, 0.0001) &&
                GeometryUtil.AreEqual(ols.X2, gls.X2, 0.0001) &&
                GeometryUtil.AreEqual(ols.Y2, gls.Y2, 0.0001))
                return true;
            return false;
        }

        /// <summary>
        /// Reads the layers of fc, keeping the first layer of each name. It adds a new
        /// ExteriorMaterial layer when none exists, then adds the known layers to a new container
        /// in a fixed order: dot grid, exterior, segment, others, node, annotation. Layers with any
        /// other name are left out of the result.
        /// </summary>
        public static IList<ILayer> SwapLayer(IFigureContainer fc, CadControl cadControl)
        {
            BasicFigureContainer newFC = new BasicFigureContainer();

            Dictionary<string, ILayer> tempDic = new Dictionary<string, ILayer>();
            String DotGridLayer = "DotGridLayer";
            String Exterior = HarnessLayerType.ExteriorMaterial.ToString();
            String EWLayer = HarnessLayerType.Segment.ToString();
            String ANLayer = HarnessLayerType.Others.ToString();
            String NodeLayer = HarnessLayerType.Node.ToString();
            String annotationLayer = HarnessLayerType.Annotation.ToString();

            foreach (var layer in fc.Layers)
            {
                if (!tempDic.ContainsKey(layer.Name))
                    tempDic.Add(layer.Name, layer);
            }

            if (!tempDic.ContainsKey(Exterior))
                tempDic.Add(Exterior, new DefaultLayer(cadControl, Exterior, true));

            if (tempDic.ContainsKey(DotGridLayer))
                newFC.AddLayer(tempDic[DotGridLayer]);

            if (tempDic.ContainsKey(Exterior))
                newFC.AddLayer(tempDic[Exterior]);

            if (tempDic.ContainsKey(EWLayer))
                newFC.AddLayer(tempDic[EWLayer]);

            if (tempDic.ContainsKey(ANLayer))
                newFC.AddLayer(tempDic[ANLayer]);

            if (tempDic.ContainsKey(NodeLayer))
                newFC.AddLayer(tempDic[NodeLayer]);

            if (tempDic.ContainsKey(annotationLayer))
                newFC.AddLayer(tempDic[annotationLayer]);

            return newFC.Layers;
        }




        /// <summary>
        /// Counts, for each segment figure's unique name, how many times the model figure's outline
        /// edges cross that segment's edges. The model figure must be a CompoundFigure.
        /// </summary>
        public static Dictionary<string, int> GetReferenceSegments(this IFigure modelFigure, IEnumerable<IFigure> segFigures, bool isOptTape)
        {
            Dictionary<string, int> segDic = new Dictionary<string, int>();

            CompoundFigure modelCompFigure = modelFigure as CompoundFigure;

            getSegmentOnComFig(segFigures, segDic, modelCompFigure, isOptTape);

            return segDic;
        }


        /// <summary>
        /// Recurses into nested compound figures and turns each child into a point path. With
        /// isOptTape set, only polylines are used; the other shapes are skipped.
        /// </summary>
        private static void getSegmentOnComFig(IEnumerable<IFigure> segFigures, Dictionary<string, int> segDic, CompoundFigure comFig, bool isOptTape)
        {
            foreach (IFigure figure in comFig.Figures)
            {
                CompoundFigure cmpFig = figure as CompoundFigure;
                if (cmpFig != null)
                {
                    getSegmentOnComFig(segFigures, segDic, cmpFig, isOptTape);
                    continue;
                }

                #region Polyline
                // A new path is started for each child, so edges never join points from two
                // different children.
                List<PointD> pickPointList = new List<PointD>();

                PolylineFigure pf = figure as PolylineFigure;
                if (pf != null)
                {
                    pickPointList.AddRange(pf.Points);
                    getSegment(segFigures, segDic, pickPointList, isOptTape);
                    continue;
                }
                #endregion

                if (isOptTape)
                {
                    continue;
                }

                #region RichLine
                RichSegmentFigure rsf = figure as RichSegmentFigure;
                if (rsf != null)
                {
                    // Each line adds both endpoints to one path. getSegment therefore also tests
                    // the span from one line's end to the next line's start.
                    foreach (IFigure item in rsf.AllSegments)
                    {
                        LineSegment pLineSeg = item as LineSegment;
                         
                        pickPointList.Add(new PointD(pLineSeg.X1, pLineSeg.Y1));
                        pickPointList.Add(new PointD(pLineSeg.X2, pLineSeg.Y2));
                    }
                    getSegment(segFigures, segDic, pickPointList, isOptTape);

                    continue;
                }
                #endregion

                #region Line
                SegmentFigure lf = figure as SegmentFigure;
                if (lf != null)
                {
                    pickPointList.Add(new PointD(lf.X1, lf.Y1));
                    pickPointList.Add(new PointD(lf.X2, lf.Y2));
                    getSegment(segFigures, segDic, pickPointList, isOptTape);
                    continue;
                }
                #endregion

                #region Rectangle
                // The rectangle is listed as a closed loop of five points, ending back at the
                // first corner, so all four sides are tested.
                RectangleFigure rf = figure as RectangleFigure;

                if (rf != null)
                {
                    pickPointList.Add(new PointD(rf.X1, rf.Y1));
                    pickPointList.Add(new PointD(rf.X1, rf.Y2));
                    pickPointList.Add(new PointD(rf.X2, rf.Y2));
                    pickPointList.Add(new PointD(rf.X2, rf.Y1));
                    pickPointList.Add(new PointD(rf.X1, rf.Y1));
                    getSegment(segFigures, segDic, pickPointList, isOptTape);
                    continue;
                }
                #endregion
            }
        }

        /// <summary>
        /// For each consecutive pair in the path, every edge of every segment figure is intersected
        /// with it, and each hit adds one to that segment's count. A segment crossed by two edges
        /// therefore counts 2.
        /// </summary>
        private static void getSegment(IEnumerable<IFigure> segFigures, Dictionary<string, int> segDic, List<PointD> pickPointList, bool isOptTape)
        {
            for (int i = 0; i < pickPointList.Count - 1; ++i)
            {
                PointD originP = pickPointList[i];
                PointD endP = pickPointList[i + 1];

                // For option tapes, short pieces at exactly 45 degrees are skipped before any
                // intersection test.
                if (isOptTape)
                {
                    double originEndP_Dist = GeometryUtil.GetDistance(originP.X, originP.Y, endP.X, endP.Y);
                    double originEndP_Angl = GeometryUtil.GetAngle(originP, endP);

                    // 정확하게 일직선 이면 (4530 : 정사선) 넘어간다.
                    if (originEndP_Dist < 8 && originEndP_Angl == 45)
                    {
                        continue;
                    }
                }

                foreach (IFigure fig in segFigures)
                {
                    List<PointD> points = new List<PointD>();
                    // A rich segment is tested by its base line only, and a rich polyline by its
                    // base polyline. Figures of other types yield no points and are never counted.
                    if (fig is RichSegmentFigure)
                    {
                        RichSegmentFigure richSeg = fig as RichSegmentFigure;
                        SegmentFigure seg = richSeg.BaseLineSegment;
                        points.Add(new PointD(seg.X1, seg.Y1));
                        points.Add(new PointD(seg.X2, seg.Y2));
                    }
                    else if (fig is SegmentFigure)
                    {
                        SegmentFigure seg = fig as SegmentFigure;
                        points.Add(new PointD(seg.X1, seg.Y1));
                        points.Add(new PointD(seg.X2, seg.Y2));
                    }
                    else if (fig is PolylineFigure)
                    {
                        PolylineFigure seg = fig as PolylineFigure;
                        points.AddRange(seg.Points);
                    }
                    else if (fig is RichPolylineFigure)
                    {
                        RichPolylineFigure rpf = fig as RichPolylineFigure;
                        PolylineFigure seg = rpf.BasePolyline;
                        points.AddRange(seg.Points);
                    }

                   
                    for (int j = 0; j < points.Count - 1; ++j)
                    {
                        PointD startP = points[j];
                        PointD stopP = points[j + 1];
                        // An empty point means that the two edges do not intersect.
                        PointD interP = IntersectionAlgorithm.SegmentSegment(originP.X, originP.Y, endP.X, endP.Y, startP.X, startP.Y, stopP.X, stopP.Y);
                        if (!interP.IsEmpty)
                        {
                            if (segDic.ContainsKey(fig.UniqueName))
                            {
                                segDic[fig.UniqueName]++;
                            }
                            else
                            {
                                segDic.Add(fig.UniqueName, 1);
                            }
                        }
                    }
                }
            }
        }

        private static Dictionary<string, Type> m_typeCache = new Dictionary<string, Type>();
    }
}
