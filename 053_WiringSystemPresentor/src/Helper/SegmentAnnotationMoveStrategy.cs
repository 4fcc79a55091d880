/*
 * Moves the annotation texts attached to a segment while the segment is dragged. For each segment
 * property, it finds the virtual-length text and four info texts on the annotation layer. When the
 * controller reports that both control points are moving, each text is translated by the move
 * vector through the controller. Otherwise each text is rebuilt along a line segment near the
 * virtual-length text, and a geometry change is queued to run after mouse up. Rows of texts are
 * stacked by a vertical offset that grows per property, and tube assignment texts get grid moves
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Model;
// using WiringSystem.Model.ExtensionFactoryMethods; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Controller;
using ZenbeNex.Command;

namespace WiringSystem.Presentor.Helper
{
    internal class SegmentAnnotationMoveStrategy : IStrategy
    {
        private readonly IHarnessDesign m_design;
        private readonly ISegmentController m_segmentController;
        private readonly ZenbeNex.Controller.IFigureController m_controller;

        /// <summary>
        /// Line along which rebuilt texts are laid out. When it is null at Run, it is computed from
        /// the controller's ghost figure and then kept for later runs.
        /// </summary>
        private ILineSegment m_nearVirtualTxtSegment;
        /// <summary>
        /// Move vector; each translate action receives its own copy of it.
        /// </summary>
        private readonly Vector2D m_mv;

        private IFigure m_segmentFigure;

        public SegmentAnnotationMoveStrategy(IHarnessDesign design, ISegmentController segmentController, Vector2D mv)
        {
            m_design = design;
            m_segmentController = segmentController;
            m_controller = segmentController as ZenbeNex.Controller.IFigureController;
            m_mv = mv;
        }

        public SegmentAnnotationMoveStrategy(IHarnessDesign design, ISegmentController segmentController, Vector2D mv, ILineSegment nearVirtualTxtSegment)
        {
            m_design = design;
            m_segmentController = segmentController;
            m_controller = segmentController as ZenbeNex.Controller.IFigureController;
            m_mv = mv;
            m_nearVirtualTxtSegment = nearVirtualTxtSegment;
        }

        /// <summary>
        /// This constructor takes no controller, so both controller fields stay null. Run then uses
        /// the given figure, never translates, always rebuilds, and skips the tube texts. The near
        /// segment is passed in because computing it needs the controller's ghost figure.
        /// </summary>
        public SegmentAnnotationMoveStrategy(IHarnessDesign design, Vector2D mv, IFigure segmentFigure, ILineSegment nearVirtualTxtSegment)
        {
            m_design = design;
            m_mv = mv;
            m_segmentFigure = segmentFigure;
            m_nearVirtualTxtSegment = nearVirtualTxtSegment;
        }

        public void Run()
        {
            // A controller's figure replaces the stored one, so the figure passed to a constructor
            // only matters when there is no controller.
            if (m_controller != null)
                m_segmentFigure = m_controller.Figure;

            var annotationLyr = m_design.GetLayer(HarnessLayerType.Annotation);
            var segment = m_design.Document.Topologies.FindItem<Segment>(m_segmentFigure.UniqueName);

            // Vertical offset of the current property's text row, starting at 1. Example: a
            // virtual-length text of height 4 moves the next row from 1 to 4.6.
            var txtVirtualLength = 1d;

            var textFigureCount = 0;

            if (m_nearVirtualTxtSegment == null)
            {
                int startOrEnd = 0;
                int length = 0;
                // Uses the controller's ghost figure rather than its committed figure; the
                // startOrEnd and length outputs are not used.
                m_nearVirtualTxtSegment = m_design.GetLineSegmentNearVirtualLengthTxt(m_controller.GhostFigure, segment, ref startOrEnd, ref length);
            }

            foreach (var property in segment.Properties)
            {
                // The order matters: TappingMethod comes before OptionExpression and
                // AdditionalWidth, so its half width is known when their offsets are computed.
                var infoTxtIds = new List<string>
                {
                    property.TappingMaterial.AnnotationId,
                    property.TappingMethod.AnnotationId,
                    property.OptionExpression.AnnotationId,
                    property.AdditionalWidth.AnnotationId
                };

                var virtualTxtFigure = annotationLyr.FindFigure(property.VirtualLength.AnnotationId);

                // A property without a virtual-length figure gets no text moves and does not
                // advance the row offset.
                if (virtualTxtFigure == null) continue;
                var textBoundBox = virtualTxtFigure.FitBox;

                var infoTxtIdCount = infoTxtIds.Count;

                double halfTxtWidth = 0;
                double textBoundaryHalfSize = 0;
                var roundOffset = new PointD(0, 0);

                var vtxtFigure = virtualTxtFigure as IText;
                if (vtxtFigure != null)
                {
                    roundOffset = new PointD(0, txtVirtualLength);
                    virtualTxtFigure = annotationLyr.FindFigure(property.VirtualLength.AnnotationId);
                    // When both control points move, the whole segment translates, so the text
                    // keeps its layout and only shifts by the move vector.
                    if (m_segmentController != null && m_segmentController.IsBothSideControlPointsMove)
                    {
                        var controller = m_segmentController as BaseHarnessController;
                        controller.AddMoveAction(virtualTxtFigure, new Vector2D(m_mv));
                    }
                    else
                    {
                        var vtxt = virtualTxtFigure as IText;
                        var tag = virtualTxtFigure.Tag as string;
                        // Rebuilds the text at offset (0, row offset) from the near line, keeping
                        // its original text and tag.
                        var virTxtCreator = new SegmentOnTextCreator(m_design, m_nearVirtualTxtSegment, vtxt.Text, tag, roundOffset);
                        var vtextFigure = virTxtCreator.Create(tag);
                        var boundBox = vtextFigure.GetTextBoundBox(m_design.Presentor.View.ViewHandler);
                        vtextFigure.SetBoundBoxes(boundBox);
                        var service = m_design.Presentor.SelectionService;
                        var action = new ChangeGeometryAction(virtualTxtFigure, vtextFigure);
                        // The geometry change is deferred until mouse up instead of being applied
                        // immediately.
                        service.AfterMouseUpActions.Add(action);

                        // The larger half extent of the virtual-length text sets how far the side
                        // texts are pushed out.
                        textBoundaryHalfSize = boundBox.HalfWidth > boundBox.HalfHeight ? boundBox.HalfWidth : boundBox.HalfHeight;
                    }
                }


                for (var i = 0; i < infoTxtIdCount; i++)
                {
                    var infoTxtId = infoTxtIds[i];
                    if (string.IsNullOrEmpty(infoTxtId))
                        continue;

                    var infoTxtFigure = annotationLyr.FindFigure(infoTxtId);
                    if (infoTxtFigure == null) continue;

                    if (m_segmentController != null && m_segmentController.IsBothSideControlPointsMove)
                    {
                        var controller = m_segmentController as BaseHarnessController;
                        controller.AddMoveAction(infoTxtFigure, new Vector2D(m_mv));
                    }
                    else
                    {
                        var txtFigure = infoTxtFigure as IText;
                        if (txtFigure != null)
                        {
                            var tag = infoTxtFigure.Tag as string;

                            // Example: with a half size of 5 and a TappingMethod half width of 3,
                            // TappingMaterial sits at x -7 and TappingMethod at x 7.
                            // OptionExpression and AdjLength sit at x 10.2, with OptionExpression
                            // 6 units further on y. A tag that matches none of these reuses the
                            // previous offset.
                            if (tag == HarnessTags.TappingMaterial)
                            {
                                roundOffset = new PointD(-(textBoundaryHalfSize + 2), txtVirtualLength);
                            }
                            else if (tag == HarnessTags.TappingMethod)
                            {
                                roundOffset = new PointD(textBoundaryHalfSize + 2, txtVirtualLength);
                            }
                            else if (tag == HarnessTags.OptionExpression)
                            {
                                roundOffset = new PointD(textBoundaryHalfSize + halfTxtWidth + 2.2, txtVirtualLength + 6);
                            }
                            else if (tag == HarnessTags.AdjLength)
                            {
                                roundOffset = new PointD(textBoundaryHalfSize + halfTxtWidth + 2.2, txtVirtualLength);
                            }
                            var txtCreator = new SegmentOnTextCreator(m_design, m_nearVirtualTxtSegment, txtFigure.Text, tag, roundOffset);
                            var newInfoTxtFigure = txtCreator.Create(tag);
                            
                            // Recorded only after creation so that later texts of this property
                            // can clear the TappingMethod text; it resets to 0 for each property.
                            if (tag == HarnessTags.TappingMethod)
                                halfTxtWidth = txtCreator.TextBoundary.HalfWidth;
                            
                            if (tag == HarnessTags.OptionExpression || tag == HarnessTags.AdjLength)
                                newInfoTxtFigure.Height = m_design.GetNodeRadius() * 1.2f;

                            var boundBox = newInfoTxtFigure.GetTextBoundBox(m_design.Presentor.View.ViewHandler);

                            newInfoTxtFigure.SetBoundBoxes(boundBox);
                            var service = m_design.Presentor.SelectionService;
                            var action = new ChangeGeometryAction(infoTxtFigure, newInfoTxtFigure);
                            service.AfterMouseUpActions.Add(action);
                        }
                    }
                }
                // The offset only grows when the virtual length figure is text.
                if (vtxtFigure != null)
                    txtVirtualLength += vtxtFigure.Height * 0.9;
                textFigureCount += 1;
            }
            if (m_segmentController != null)
            {
                // Tube texts move only during a both-side move, because the query's filter
                // includes that flag; texts that are already selected are excluded.
                foreach (var segAssignItem in segment.Assignments)
                {
                    // Assignments that are not tubes are skipped.
                    var tube = m_design.Document.PartAssignments.FindItem<TubeAssignment>(segAssignItem.Id);
                    if (tube == null) continue;

                    var controller = m_segmentController as BaseHarnessController;
                    var textItems = (from annoId in m_design.RelationContainer.OneToOneRelations[tube.Id].AnnotationTextIds
                                    let annoFigure = annotationLyr.FindFigure(annoId)
                                    where m_design.Presentor.SelectionService.NotSelected(annoId)
                                          && m_segmentController.IsBothSideControlPointsMove
                                    select annoFigure);

                    foreach (var annoFigure in textItems)
                    {
                        controller.AddGridMoveAction(annoFigure);
                    }
                }
            }
        }
    }
}
