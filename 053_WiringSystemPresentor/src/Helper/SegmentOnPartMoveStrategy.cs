/*
 * Keeps the parts attached to a harness segment in step with the segment while it is dragged. Run
 * looks up the segment that the controller's figure stands for and walks its assignments, sending
 * each part figure on the Others layer to a tube, wire-seal or general-part handler. When both
 * control points move, the handlers hand figures to the controller's grid-move action. Otherwise
 * they rebuild a copy against the matching line of the ghost figure and queue the result in the
 * selection service's AfterMouseUpActions, so nothing changes until the mouse is released. The
 * m_angle field carries the ghost line's angle from the tube handler into the tube helper methods,
 * so it must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Controller;
using WiringSystem.Presentor.Symbol;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// Strategy run while a segment figure is being moved, driven by the segment controller given
    /// to the constructor.
    /// </summary>
    class SegmentOnPartMoveStrategy : IStrategy
    {
        private readonly IHarnessDesign m_design;
        private readonly ISegmentController m_segmentController;
        private readonly IFigureController m_controller;
        /// <summary>
        /// Rotation of the ghost line that the current tube is being fitted to; starts at 0 and is
        /// only written in ChangeSegmentAttachedTubeGeometry, just before the tube helpers read it.
        /// </summary>
        private double m_angle = 0.0;

        public SegmentOnPartMoveStrategy(IHarnessDesign design, ISegmentController segmentController)
        {
            m_design = design;
            m_segmentController = segmentController;
            // The same controller object seen as an IFigureController; Run and the handlers
            // dereference it, so the controller passed in is expected to implement both
            // interfaces.
            m_controller = segmentController as IFigureController;
        }

        public void Run()
        {
            ILayer lyr = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            IFigure figure = m_controller.Figure;
            // The segment model is found through the figure's UniqueName, so the figure and the
            // topology item share an id.
            Segment owner = m_design.Document.Topologies.FindItem<Segment>(figure.UniqueName);
            // Starts at -1 so the first tube gets index 0, the second 1, and so on.
            int tubeSeqOnSegment = -1;
            double tubeHeight = 0.0;
            foreach (var info in owner.Assignments)
            {
                IFigure assFigure = lyr.FindFigure(info.Id);
                if (info.Category == HarnessCategory.Tube)
                {
                    tubeSeqOnSegment++;
                }
                // From the second tube on, tubeHeight becomes the current figure's height times
                // the tube index, e.g. height 4 gives 4 at index 1 and 8 at index 2; it is also
                // set for later non-tube assignments whose figure exists.
                if (tubeSeqOnSegment > 0 && assFigure != null)
                {
                    tubeHeight = assFigure.FitBox.Height * tubeSeqOnSegment;
                }
                // Markings and sleeves get no geometry change here, but markings still reach
                // MoveAssociatedPart below.
                if (info.Category != HarnessCategory.Marking)
                {
                    IFigure partFigure = lyr.FindFigure(info.Id);
                    if (partFigure == null)
                    {
                        // A non-marking assignment without a figure is skipped entirely, including
                        // its associated parts.
                        continue;
                    }
                    if (info.Category != HarnessCategory.Sleeve)
                    {
                        // BeforeSheath parts are told apart by the assignment's Type text: "Tube"
                        // gets tube handling, anything else the wire-seal path.
                        if (info.Category == HarnessCategory.BeforeSheath)
                        {
                            DefaultAssignment partAssignment = m_design.Document.PartAssignments.FindItem<DefaultAssignment>(info.Id);
                            if (partAssignment != null)
                            {
                                if (partAssignment.Type.Equals("Tube"))
                                {
                                    this.ChangeSegmentAttachedTubeGeometry(info, partFigure, tubeHeight);
                                }
                                else
                                {
                                    this.ChangeWireProtectionGeometry(partFigure, info);
                                }
                            }
                        }
                        else if (info.Category == HarnessCategory.Tube)
                        {
                            this.ChangeSegmentAttachedTubeGeometry(info, partFigure, tubeHeight);
                        }
                        else
                        {
                            this.ChangeSegmentAttachedPartGeometry(info, partFigure);
                            this.ChangeWireProtectionGeometry(partFigure, info);
                        }
                    }
                }
                // Associated parts are moved for every assignment that gets this far, whatever its
                // category.
                this.MoveAssociatedPart(lyr, info);
            }
        }

        /// <summary>
        /// Only the three wire-seal categories are handled. Rather than moving the old seal, it
        /// draws a new seal symbol from the ghost shape.
        /// </summary>
        private void ChangeWireProtectionGeometry(IFigure partFigure, AssignmentInfo partAssignmentInfo)
        {
            if (!IsWireSealMaterial(partAssignmentInfo.Category)) return;

            // When both ends move, the seal is handed to the controller's grid-move action, as are
            // the other parts.
            if (m_segmentController.IsBothSideControlPointsMove)
            {
                BaseHarnessController controller = m_segmentController as BaseHarnessController;
                controller.AddGridMoveAction(partFigure);
            }
            else
            {
                IFigure ghost = m_controller.GhostFigure;

                ISymbolCreator symbolCreator = null;
                // A ghost that is a single line segment gets the single-segment creator; any other
                // ghost is read as a poly-point and gets the multi-segment creator.
                var segment = ghost as ILineSegment;
                if (segment != null)
                {
                    symbolCreator = new SegmentSealSymbolCreator(m_design, segment);
                }
                else
                {
                    var multiSegment = AppHelper.GetPolyPoint(ghost);
                    symbolCreator = new MultiSegmentSealSymbolCreator(m_design, multiSegment);
                }

                IFigure partNewFigure = symbolCreator.Create();

                var changeAction = new ChangeGeometryAction(partFigure, partNewFigure);
                // The swap is queued and applied after mouse-up, so the drag preview is left as it
                // is.
                m_design.Presentor.SelectionService.AfterMouseUpActions.Add(changeAction);
            }
        }

        /// <summary>
        /// Tube
        /// </summary>
        private IFigure TubeFigureMove(IFigure tubeFigure, ILineSegment lineSegment)
        {
            // Moves the tube so that the top centre of its fit box lands on the centre of the line
            // segment, e.g. segment centre (50,20) and box centre-x 10, top 5 give a move of
            // (40,15).
            double x1 = lineSegment.X1;
            double y1 = lineSegment.Y1;
            double x2 = lineSegment.X2;
            double y2 = lineSegment.Y2;
            PointD pointB = GeometryUtil.GetRotatePointByAngle(x1, y1, x2, y2, -m_angle);

            LineSegment lsB = new LineSegment(x1, y1, pointB.X, pointB.Y);

            PointD pointRotateAngle = new PointD(lsB.X1, lsB.Y1);

            PointD lsCenterPoint = GeometryUtil.GetCenterPoint(lsB);

            Vector2D vector = new Vector2D(lineSegment.CenterX - tubeFigure.FitBox.CenterX, lineSegment.CenterY - tubeFigure.FitBox.Top);

            tubeFigure.Move(vector);

            return tubeFigure;
        }

        /// <summary>
        /// Tube
        /// </summary>
        private IFigure TubeFigureAngle(IFigure tubeFigure)
        {
            // Rotates by m_angle about the top centre, the point that TubeFigureMove placed on the
            // segment centre.
            return tubeFigure.RotateAt(m_angle, new PointD(tubeFigure.FitBox.CenterX, tubeFigure.FitBox.Top));
        }

        /// <summary>
        /// Tube
        /// </summary>
        private IFigure TubeFigureMove2(IFigure tubeFigure, ILineSegment lineSegment)
        {
            // Moves by the fit-box centre minus the segment centre, e.g. box centre (52,24) and
            // segment centre (50,20) give a move of (2,4).
            Vector2D vector = new Vector2D(tubeFigure.FitBox.CenterX - lineSegment.CenterX, tubeFigure.FitBox.CenterY - lineSegment.CenterY);
            tubeFigure.Move(vector);
            return tubeFigure;
        }

        /// <summary>
        /// 세그먼트상의 테이프 위치이동 로직
        /// </summary>
        private void ChangeSegmentAttachedTubeGeometry(AssignmentInfo partAssignmentInfo, IFigure partFigure, double tubeHeight)
        {
            // A part that is itself selected is moved by its own selection, so it is skipped here.
            if (AppHelper.Selected(m_design.Presentor.SelectionService, partAssignmentInfo.Id)) return;

            ILineSegment ghostLineSegment = AppHelper.GetLineSegment(m_controller.GhostFigure);

            if (m_segmentController.IsBothSideControlPointsMove)
            {
                BaseHarnessController controller = m_segmentController as BaseHarnessController;
                controller.AddGridMoveAction(partFigure);
                // Leader lines and annotation texts tied to the part are moved with it;
                // GetGridMoveFiguresOnPart returns an empty list unless the part is a strip split
                // joint.
                IEnumerable<IFigure> relationedLeaderLines = this.GetGridMoveFiguresOnPart(partFigure.UniqueName);
                foreach (IFigure leaderLine in relationedLeaderLines)
                {
                    controller.AddGridMoveAction(leaderLine);
                }
            }
            else
            {
                PointD pivotOnPart = SegmentAttachPartPivot(partAssignmentInfo, partFigure);
                double distance = 0;
                double theta = 0;
                int lineSeq = 0;
                // The part's pivot picks the nearest piece of the current figure. The returned
                // lineSeq picks the same piece in the ghost, so on a poly-line only the piece the
                // part sits on counts.
                ILineSegment owner = AppHelper.GetClosestLineSegmentInfo(m_controller.Figure, pivotOnPart, out distance, out theta, out lineSeq);
                ghostLineSegment = AppHelper.GetLineSegment(m_controller.GhostFigure, lineSeq);

                // If that piece has not changed, the part stays where it is.
                if (GeometryUtil.AreEqual(owner, ghostLineSegment))
                {
                    return;
                }

                ISelectionService selectionService = m_design.Presentor.SelectionService;
                ILayer lyrAnnotation = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

                // Must come before TubeFigureMove and TubeFigureAngle, which both read m_angle.
                m_angle = AppHelper.GetRotationAngleOnSegment(ghostLineSegment);

                // Work is done on a copy; the original stays on the layer until the queued action
                // swaps it.
                IFigure partNewFigure = partFigure.Copy();

                partNewFigure = TubeFigureMove(partNewFigure, ghostLineSegment);
                // Order matters: move to the segment centre, rotate about the top centre, rotate
                // back by the same angle about the box centre, then apply the final move.
                partNewFigure = TubeFigureAngle(partNewFigure);
                partNewFigure = partNewFigure.RotateAt(-m_angle, new PointD(partNewFigure.FitBox.CenterX, partNewFigure.FitBox.CenterY));
                partNewFigure = TubeFigureMove2(partNewFigure, ghostLineSegment);
                var changeAction = new ChangeGeometryAction(partFigure, partNewFigure);
                selectionService.AfterMouseUpActions.Add(changeAction);

                // Annotation texts linked one-to-one with the tube are queued for moving as well,
                // after the tube's own action.
                if (m_design.RelationContainer.OneToOneRelations.ContainsKey(partFigure.UniqueName))
                {
                    IOneToOneRelation relation = m_design.RelationContainer.OneToOneRelations[partFigure.UniqueName];
                    foreach (var textAnnotationId in relation.AnnotationTextIds)
                    {
                        IFigure figure = lyrAnnotation.FindFigure(textAnnotationId);
                        if (figure == null) continue;

                        // The text box is measured through the view handler and written onto the
                        // original figure before copying, so the copy's FitBox reflects the
                        // rendered text.
                        Rectangle2D textBoundingBox = FigureItemUtil.GetTextBoundBox(figure as TextFigure, m_design.Presentor.View.ViewHandler);
                        figure.SetBoundBoxes(textBoundingBox);
                        IFigure textNewFigure = figure.Copy();
                        // Option-expression text is placed with its left edge at the part's right
                        // edge and its vertical centre on the part's top; other text is centred
                        // under the part, its top on the part's bottom.
                        Vector2D textMoveVector = (string)(figure.Tag) == HarnessTags.OptionExpression ? new Vector2D(partNewFigure.FitBox.Right - textNewFigure.FitBox.Left,
                                                         partNewFigure.FitBox.Top - textNewFigure.FitBox.CenterY) : new Vector2D(partNewFigure.FitBox.CenterX - textNewFigure.FitBox.CenterX,
                                                         partNewFigure.FitBox.Bottom - textNewFigure.FitBox.Top);
                        textNewFigure.Move(textMoveVector);
                        var textChangeAction = new ChangeGeometryAction(figure, textNewFigure);
                        selectionService.AfterMouseUpActions.Add(textChangeAction);
                    }
                }
            }
        }

        /// <summary>
        /// 세그먼트상의 커넥터 위치이동 로직
        /// </summary>
        private void ChangeSegmentAttachedPartGeometry(AssignmentInfo partAssignmentInfo, IFigure partFigure)
        {
            if (partFigure == null) return;

            if (AppHelper.Selected(m_design.Presentor.SelectionService, partAssignmentInfo.Id)) return;
            // Wire-seal categories are left to ChangeWireProtectionGeometry.
            if (IsWireSealMaterial(partAssignmentInfo.Category)) return;

            if (m_segmentController.IsBothSideControlPointsMove)
            {
                BaseHarnessController controller = m_segmentController as BaseHarnessController;
                controller.AddGridMoveAction(partFigure);
                IEnumerable<IFigure> relationedLeaderLines = this.GetGridMoveFiguresOnPart(partFigure.UniqueName);
                foreach (IFigure leaderLine in relationedLeaderLines)
                {
                    controller.AddGridMoveAction(leaderLine);
                }
            }
            else
            {
                PointD pivotOnPart = SegmentAttachPartPivot(partAssignmentInfo, partFigure);
                double distance = 0;
                double theta = 0;
                int lineSeq = 0;
                // The same pivot and piece matching as in the tube handler; returns when the
                // matching ghost piece is unchanged.
                ILineSegment owner = AppHelper.GetClosestLineSegmentInfo(m_controller.Figure, pivotOnPart, out distance, out theta, out lineSeq);
                ILineSegment moveLineSeg = AppHelper.GetLineSegment(m_controller.GhostFigure, lineSeq);

                if (GeometryUtil.AreEqual(owner, moveLineSeg))
                {
                    return;
                }

                ISelectionService selectionService = m_design.Presentor.SelectionService;

                // Builds a figure for the part on the moved piece from the old piece, the old
                // compound figure and a symbol for the part's category.
                var partCreator = new SegmentOnPartFigureCreator(m_design, owner, moveLineSeg, partFigure as CompoundFigure, HarnessSymbolFactory.Create(partFigure.Category));
                double angle = SegmentOnTextCreator.GetTextRotationAngleOnSegment(owner);
                IFigure partNewFigure = partCreator.Create();

                StripSplitJointAssignment sjAssignemnt = m_design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(partFigure.UniqueName);
                // Only strip split joints continue; any other part returns here with nothing
                // queued in this branch.
                if (sjAssignemnt == null) return;

                // A fresh assignment copies the old one's data so that a new joint can be created
                // once the old connector is deleted.
                var sjNewAssignment = new StripSplitJointAssignment
                {
                    MainCircuit = sjAssignemnt.MainCircuit,
                    IsUltraSonicMelting = sjAssignemnt.IsUltraSonicMelting,
                    Name = sjAssignemnt.Name,
                    OptionExpression = sjAssignemnt.OptionExpression,
                    ShrinkTubeCode = sjAssignemnt.ShrinkTubeCode,
                    MaterialList = sjAssignemnt.MaterialList,
                    LeftJointInfo = sjAssignemnt.LeftJointInfo,
                    RightJointInfo = sjAssignemnt.RightJointInfo
                };

                // If the moved piece flips direction, the left and right joint data are swapped so
                // each side keeps its circuits.
                if (this.isJointSwitching(owner, moveLineSeg))
                {
                    sjNewAssignment.LeftJointInfo = sjAssignemnt.RightJointInfo;
                    sjNewAssignment.RightJointInfo = sjAssignemnt.LeftJointInfo;
                }

                var connectorDeletion = new ConnectorDeletion(m_design, partFigure.UniqueName, null);
                foreach (var actionToExecute in connectorDeletion.ExecutionItems)
                {
                    selectionService.AfterMouseUpActions.Add(actionToExecute);//아래 로직에서 마우스 업이후 액션에 의해서 찍힌 스립스 타입 조인트가 사라지기 때문에 뒤에서 찍어야 한다.
                }

                //반드시 지워지는것보다 더 뒤에서 이루어 져야 해서 뒤에서 실행
                var leftCircuitNames = new List<string>();
                leftCircuitNames.AddRange(sjAssignemnt.LeftJointInfo.CircuitNames);
                leftCircuitNames.AddRange(sjAssignemnt.RightJointInfo.CircuitNames);
                // The circuits are read now, while the old assignment still exists; its deletion
                // is only queued and has not run yet.
                var circuits = FindHelper.GetCircuitModelMapByConnectorModel(m_design, sjAssignemnt).Values.ToList();

                var roteInfo = partCreator.GetRotateInfo();

                // The joint centre is roteInfo.FirstItem projected orthogonally onto the line
                // through the moved piece's two ends.
                PointD jointCenterPoint = GeometryUtil.GetOrthogonalPoint(new PointD(moveLineSeg.X1, moveLineSeg.Y1), new PointD(moveLineSeg.X2, moveLineSeg.Y2), roteInfo.FirstItem);
                // The symbol's scale is the sheet's grid step in x and y.
                PointD scale = new PointD(m_design.SheetInformation.GridStepX, m_design.SheetInformation.GridStepY);

                var c = new CenterStripJointSymbol(new SymbolCreationInfo(jointCenterPoint, scale, Direction.None));

                // The new joint is attached to the moved segment, found by its figure's
                // UniqueName.
                var partInfo = new PartAdditionInfo(m_controller.Figure.UniqueName, sjNewAssignment, null);

                var mcCreator = new CenterStripJointCreator<Segment>(m_design, partInfo, c, circuits, moveLineSeg, jointCenterPoint);

                // Creation actions are queued after the deletion actions above, so they run in
                // that order after mouse-up.
                foreach (var actionToExecute in mcCreator.ExecutionItems)
                {
                    selectionService.AfterMouseUpActions.Add(actionToExecute);
                }
            }
        }

        /// <summary>
        /// Takes the end the two segments share as the fixed point: the start points if they match,
        /// otherwise the old end and the ghost start. It then compares the fixed point with the
        /// other end of each segment, by X and then by Y. A different result means the far end
        /// crossed over, e.g. old (0,0)-(10,0) and ghost (0,0)-(-10,0) give false then true, so
        /// this returns true.
        /// </summary>
        private bool isJointSwitching(ILineSegment ols, ILineSegment gls)
        {
            PointD fspoint = default(PointD);
            PointD sepoint = default(PointD);
            PointD trpoint = default(PointD);
            bool fsResult = false;
            bool seResult = false;

            if (ols.X1 == gls.X1 && ols.Y1 == gls.Y1)
            {
                fspoint = new PointD(ols.X1, ols.Y1);
                sepoint = new PointD(ols.X2, ols.Y2);
                trpoint = new PointD(gls.X2, gls.Y2);
            }
            else
            {
                fspoint = new PointD(ols.X2, ols.Y2);
                sepoint = new PointD(ols.X1, ols.Y1);
                trpoint = new PointD(gls.X1, gls.Y1);
            }

            fsResult = (fspoint.X > sepoint.X || (fspoint.X == sepoint.X && fspoint.Y > sepoint.Y)) ? true : false;
            seResult = (fspoint.X > trpoint.X || (fspoint.X == trpoint.X && fspoint.Y > trpoint.Y)) ? true : false;

            return !fsResult.Equals(seResult);
        }

        /// <summary>
        /// For connectors the pivot is the first point of the first poly-point child of the
        /// compound figure; every other part, or a connector without one, uses its fit-box centre.
        /// </summary>
        private PointD SegmentAttachPartPivot(AssignmentInfo partAssignmentInfo, IFigure partFigure)
        {
            if (partAssignmentInfo.Category == HarnessCategory.Connector)
            {
                CompoundFigure compFigure = partFigure as CompoundFigure;
                if (compFigure != null)
                {
                    foreach (IFigure figure in compFigure.Figures)
                    {
                        IPolyPoint connectorLine = figure as IPolyPoint;
                        if (connectorLine != null)
                        {
                            return new PointD(connectorLine.GetPointAt(0));
                        }
                    }
                }
            }
            return new PointD(partFigure.FitBox.CenterX, partFigure.FitBox.CenterY);
        }

        private void MoveAssociatedPart(ILayer otherLyr, AssignmentInfo partAssignmentInfo)
        {
            // The container is chosen by the part's category; a missing container, id or
            // non-PartAssignment item means there is nothing to move.
            IDictionary<string, BaseItem> items = m_design.Document.PartAssignments.GetItemContainer(partAssignmentInfo.Category);
            if (items == null) return;
            if (!items.ContainsKey(partAssignmentInfo.Id)) return;
            PartAssignment partAssignment = items[partAssignmentInfo.Id] as PartAssignment;
            if (partAssignment == null) return;

            // Associated parts that are selected are skipped, since the selection moves them. The
            // rest are looked up on the given layer and handed to the controller's grid-move
            // action.
            var figures = partAssignment
                .AssociatedPartAssignments
                .Select(associatePartItem => associatePartItem.Key)
                .Where(assoId => AppHelper.NotSelected(m_design.Presentor.SelectionService, assoId))
                .Select(assoId => otherLyr.FindFigure(assoId))
                .Select(partFigure =>
                    {
                        var controller = m_segmentController as BaseHarnessController;
                        controller.AddGridMoveAction(partFigure);
                        return partFigure;
                    });

            // The query above is lazy, so this empty loop is what runs it; without it no grid-move
            // action would be added.
            foreach (var figure in figures) ;
        }

        /// <summary>
        /// Only strip split joints have figures to return. These are the connector's child figures
        /// plus its unselected annotation texts, read through the one-to-one relation stored under
        /// the joint's id.
        /// </summary>
        private IEnumerable<IFigure> GetGridMoveFiguresOnPart(string partId)
        {
            StripSplitJointAssignment partAssignment = m_design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(partId);
            if (partAssignment == null) return new List<IFigure>();
            var attachedPartFigures = HarnessControllerHelper.FindConnectorChilds(m_design, partAssignment);
            IOneToOneRelation relation = m_design.RelationContainer.OneToOneRelations[partAssignment.Id];
            ILayer lyrAnnotation = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            foreach (var leaderId in relation.AnnotationTextIds)
            {
                IFigure textFigure = lyrAnnotation.FindFigure(leaderId);
                if (textFigure != null && AppHelper.NotSelected(m_design.Presentor.SelectionService, textFigure.UniqueName))
                {
                    attachedPartFigures.Add(textFigure);
                }
            }
            return attachedPartFigures;
        }

        /// <summary>
        /// Heat-shrinkable markers, waterproof plugs and material start points are treated as
        /// wire-seal material.
        /// </summary>
        private bool IsWireSealMaterial(int category)
        {
            return (category == HarnessCategory.HeatShrinkableMarker ||
                category == HarnessCategory.WaterProofPlug ||
                category == HarnessCategory.MaterialStartPoint);
        }
    }
}
